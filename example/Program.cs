// The program's start. It does the engine's part and no more: it loads the stage and plays it as a
// person would, holding a and d to move under an invader and pressing space to fire. There is no
// physics, so it reports each shot's contact with the invader in its path, and an invader's with a
// bound. It plays the bonus stage that follows the same way, and stops when the stage loads again.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

string[] invaders = { "Alien1", "Alien2", "Alien3" };
string[] targets = invaders.Concat(new[] { "BS_Alien1", "BS_Alien2", "BS_Alien3" }).ToArray();
var touching = new HashSet<(GameObject, GameObject)>();
string scene = null;
int loads = 0, score = 0, left = 0, bonus = 0;
bool clear = false;

Scenes.Register();
SceneManager.LoadScene(Scenes.Stage);
// Up to 400 s of play, in frames of 0.02 s.
for (int frame = 0; frame < 20000 && loads < 3; frame++)
{
    Steer();
    Host.RunFrame(0.02f);
    ReportContacts();
    if (SceneManager.GetActiveScene().name != scene)
    {
        scene = SceneManager.GetActiveScene().name;
        loads++;
        Console.WriteLine("Scene loaded: " + scene);
    }
    Report("Score", ref score, TextManager.currentScore);
    if (scene == Scenes.Stage) Report("Invaders left", ref left, AlienWave.currentAlienCount);
    if (scene == Scenes.BonusStage) Report("Bonus total", ref bonus, BonusScoreManager.BS_TotalScore);
    if (GameManager.stageIsClear && !clear) Console.WriteLine("Stage clear");
    clear = GameManager.stageIsClear;
}
Console.WriteLine($"Final score: {TextManager.currentScore}; lives {GameManager.lifeCounter}, stage {GameManager.stageCounter}, speed checker {GameManager.speedChecker}");

void Report(string what, ref int last, int now)
{
    if (now != last) Console.WriteLine(what + ": " + now);
    last = now;
}

IEnumerable<GameObject> Tagged(string[] tags) => tags.SelectMany(GameObject.FindGameObjectsWithTag);

// Moves under the nearest target on screen, aiming ahead of a moving body, and fires when under it.
void Steer()
{
    var ship = GameObject.FindGameObjectWithTag("Player");
    var target = ship == null ? null : Tagged(targets)
        .Where(t => t.GetComponent<Collider2D>().enabled && Math.Abs(t.transform.position.x) < 5f && Math.Abs(t.transform.position.y) < 5f)
        .OrderBy(t => Math.Abs(t.transform.position.x - ship.transform.position.x)).FirstOrDefault();
    float aim = 0f;
    if (target != null)
    {
        // Shots climb 12 units a second.
        float flight = (target.transform.position.y - ship.transform.position.y) / 12f;
        aim = target.transform.position.x + (target.GetComponent<Rigidbody2D>()?.velocity.x ?? 0f) * flight - ship.transform.position.x;
    }
    Input.SetKey("d", aim > 0.3f);
    Input.SetKey("a", aim < -0.3f);
    Input.SetKey("space", target != null && Math.Abs(aim) < 0.4f && !Input.GetKey("space"));
}

void ReportContacts()
{
    var now = new HashSet<(GameObject, GameObject)>();
    foreach (var shot in GameObject.FindGameObjectsWithTag("Bullet"))
    {
        foreach (var target in Tagged(targets))
        {
            float dx = shot.transform.position.x - target.transform.position.x, dy = shot.transform.position.y - target.transform.position.y;
            if (dx * dx + dy * dy < 0.16f) now.Add((shot, target));
        }
    }
    foreach (var bound in GameObject.FindGameObjectsWithTag("Bound"))
    {
        foreach (var invader in Tagged(invaders))
        {
            if (Math.Abs(invader.transform.position.x - bound.transform.position.x) < 0.3f) now.Add((invader, bound));
        }
    }
    foreach (var (a, b) in now.Except(touching)) Host.Contact(a, b);
    touching = now;
}
