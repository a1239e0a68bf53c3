// Plays the scenes that example/ builds, with the stand-in engine's frames, keys and contacts.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public const float Frame = 0.02f;

    // Loads the scene as the game does, then runs the frame that starts its scripts.
    public static void Load(string scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Host.RunFrame(Frame);
        Host.RunFrame(Frame);
    }

    public static void Run(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds / Frame); frame++) Host.RunFrame(Frame);
    }

    public static GameObject Find(string tag) => GameObject.FindGameObjectWithTag(tag);

    public static GameObject[] All(string tag) => GameObject.FindGameObjectsWithTag(tag);

    public static bool Alive(GameObject gameObject) => All(gameObject.tag).Contains(gameObject);

    // The stage's invaders, from left to right.
    public static GameObject[] Invaders() => new[] { "Alien1", "Alien2", "Alien3" }.SelectMany(All).OrderBy(a => a.transform.position.x).ToArray();

    // Waits out the cooldown and presses space for a frame; returns the new shots.
    public static GameObject[] Shoot()
    {
        Run(0.7f);
        var before = All("Bullet");
        Input.SetKey("space", true);
        Host.RunFrame(Frame);
        Input.SetKey("space", false);
        return All("Bullet").Except(before).ToArray();
    }

    // Shoots, reports the shot's contact with the target, and runs the frame that follows.
    public static GameObject Hit(GameObject target)
    {
        var shot = Shoot()[0];
        Host.Contact(shot, target);
        Host.RunFrame(Frame);
        return shot;
    }

    // Something a scene holds, with a collider: a pickup, a block or a bound.
    public static GameObject Thing(string tag, bool trigger = true)
    {
        var thing = new GameObject(tag, typeof(BoxCollider2D)) { tag = tag };
        thing.GetComponent<Collider2D>().isTrigger = trigger;
        return thing;
    }

    public static string Output(Action action)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }
}
