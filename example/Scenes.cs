// The engine's scenes, built in code: the stage and the bonus stage, registered under the names that
// GameManager's and BonusScoreManager's next-stage fields hold. Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Register stores these two names, and the builders set them as each other's next stage at 114
    /// and 167, so play goes from Stage to BonusStage and back to Stage.
    /// </summary>
    public const string Stage = "Stage", BonusStage = "BonusStage";

    /// <summary>
    /// Holds the objects Make has put in the scene since the last Fill. Fill empties it, so each
    /// builder starts with an empty list as long as it ends with Fill. Prefabs never enter this
    /// list.
    /// </summary>
    private static readonly List<GameObject> made = new List<GameObject>();

    /// <summary>
    /// Must run before the first LoadScene: SceneManager.EndFrame calls builders[active], and the
    /// Dictionary indexer throws KeyNotFoundException for a name that was never registered.
    /// Registering a name again replaces its builder.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register(Stage, BuildStage);
        SceneManager.Register(BonusStage, BuildBonusStage);
    }

    static void BuildStage()
    {
        Make("MainCamera", 0, 0);
        // GameManager.Start copies this into the static nextStageIden.
        Make("GameManager", 0, 0, typeof(GameManager)).GetComponent<GameManager>().nextStage = BonusStage;
        Make("Score", -6, 4.5f, typeof(TextManager), typeof(Text));
        var multiplier = Make("MultiplerManager", 0, 0, typeof(MultiplerManager)).GetComponent<MultiplerManager>();
        multiplier.meterSize = 3;
        multiplier.multTime = 5f;
        var ptsBonus = Make("PtsBonusManager", 0, 0, typeof(PtsBonusManager)).GetComponent<PtsBonusManager>();
        ptsBonus.interval = 5f;
        // Seven trigger prefabs, tagged PtsBonus5 through PtsBonus25. PtsBonusManager picks one
        // with Random.Range(0, 7), which never returns 7, so every index is valid.
        ptsBonus.pref_PtsBonus = new[] { 5, 8, 10, 12, 15, 20, 25 }.Select(points => Trigger(Prefab("PtsBonus" + points, typeof(BoxCollider2D)))).ToArray();
        Make("UltraFireManager", 0, 0, typeof(UltraFireManager)).GetComponent<UltraFireManager>().rapidFireTime = 5f;
        Ship();

        var wave = Make("AlienWave", 0, 0, typeof(AlienWave)).GetComponent<AlienWave>();
        // The bounds sit at x = -5 and x = 5 and carry the tag Bound. Program reports an invader
        // as touching one when it is within 0.3 of it in x. Because the bound is a trigger,
        // Host.Contact sends OnTriggerEnter2D.
        wave.leftBound = Trigger(Make("Bound", -5, 0, typeof(BoxCollider2D)));
        wave.rightBound = Trigger(Make("Bound", 5, 0, typeof(BoxCollider2D)));
        wave.TopBound = Make("TopBound", 0, 4);
        wave.BottomBound = Make("BottomBound", 0, -4);
        wave.AliFireRate = 3f;
        wave.speedCheck1 = 4;
        wave.speedCheck2 = 2;
        wave.AlienFireRate1 = 2.5f;
        wave.AlienFireRate2 = 2f;
        // A single bullet prefab is shared by all six AlienManagers.
        var alienBullet = Trigger(Prefab("BulletAlien", typeof(Rigidbody2D), typeof(BoxCollider2D)));
        for (int i = 0; i < 6; i++)
        {
            // The tags cycle through Alien1, Alien2, Alien3, Alien1, Alien2, Alien3. The x values
            // run -2.5, -1.5, -0.5, 0.5, 1.5, 2.5, all at y = -0.5.
            var alien = Make("Alien" + (i % 3 + 1), i - 2.5f, -0.5f, typeof(AlienManager), typeof(SpriteRenderer), typeof(CircleCollider2D));
            // The parent setter keeps the alien's world position, so with the wave at (0, 0) the
            // offset equals the position and the alien follows the wave's moves.
            alien.transform.parent = wave.transform;
            Trigger(alien);
            var manager = alien.GetComponent<AlienManager>();
            manager.startingImage = new Sprite();
            manager.altImage = new Sprite();
            manager.Bullet_Alien = alienBullet;
        }
        // This matches the six aliens made by the loop.
        wave.initialAlienCount = 6;
        Make("AlienAudioManager", 0, 0, typeof(AlienAudioManager));
        // Fill must come after every field is set, because it only gives placeholders to fields
        // that are still null.
        Fill();
    }

    static void BuildBonusStage()
    {
        Make("MainCamera", 0, 0);
        var score = Make("Score", -6, 4.5f, typeof(TextManager), typeof(Text));
        Ship();

        var aliens = Make("BonusAlienManager", 0, 0, typeof(BonusAlienManager)).GetComponent<BonusAlienManager>();
        aliens.spawnPos1 = Make("SpawnPos", -6, 1);
        aliens.spawnPos2 = Make("SpawnPos", 6, 1);
        // pref_Alien4 and pref_Alien5 reuse the tags BS_Alien1 and BS_Alien2 but are separate
        // prefabs.
        aliens.pref_Alien1 = BonusAlien("BS_Alien1");
        aliens.pref_Alien2 = BonusAlien("BS_Alien2");
        aliens.pref_Alien3 = BonusAlien("BS_Alien3");
        aliens.pref_Alien4 = BonusAlien("BS_Alien1");
        aliens.pref_Alien5 = BonusAlien("BS_Alien2");

        var bonus = Make("BonusScoreManager", 0, 0, typeof(BonusScoreManager)).GetComponent<BonusScoreManager>();
        bonus.nextStage = Stage;
        bonus.GO_TXT_Timer = Make("Timer", 0, 4.5f, typeof(Text));
        bonus.TXT_Timer = bonus.GO_TXT_Timer.GetComponent<Text>();
        bonus.throbColor = new Color(1f, 0f, 0f);
        bonus.TXT_Total = Make("Total", 6, 4.5f, typeof(Text)).GetComponent<Text>();
        bonus.GO_TXT_currentScore = score;
        bonus.GO_Txt_FinalScore = Make("FinalScore", 0, 0, typeof(Text));
        bonus.TXT_FinalScore = bonus.GO_Txt_FinalScore.GetComponent<Text>();
        Fill();
    }

    // The ship, with its shield, bullet displays, quad-fire spawn points and bullets.
    static void Ship()
    {
        // The tag Player is what Steer looks up. With drag 10, a frame of 0.02 s multiplies the
        // velocity by 1 - 10 × 0.02 = 0.8.
        var ship = Make("Player", 0, -3, typeof(Player), typeof(Rigidbody2D), typeof(BoxCollider2D));
        ship.GetComponent<Rigidbody2D>().drag = 10f;
        var player = ship.GetComponent<Player>();
        player.speed = 50f;
        player.bulletSpeed = 300f;
        player.bulletSpnYoffset = 0.5f;
        // Each part is placed at a world position and then parented, which keeps that spot
        // relative to the ship at (0, -3). For example, QuadFireSpawnPos1 sits at offset (-0.6,
        // 0.2).
        player.shield = Child(ship, Make("Shield", 0, -3, typeof(SpriteRenderer)));
        player.DisplayBullet = Child(ship, Make("DisplayBullet", 0, -2.5f));
        player.DisplayPowerBullet = Child(ship, Make("DisplayPowerBullet", 0, -2.5f));
        player.DisplayQuadBullet = Child(ship, Make("DisplayQuadBullet", 0, -2.5f));
        player.QuadFireSpawnPos1 = Child(ship, Make("QuadFireSpawnPos", -0.6f, -2.8f));
        player.QuadFireSpawnPos2 = Child(ship, Make("QuadFireSpawnPos", -0.2f, -2.6f));
        player.QuadFireSpawnPos3 = Child(ship, Make("QuadFireSpawnPos", 0.2f, -2.6f));
        player.QuadFireSpawnPos4 = Child(ship, Make("QuadFireSpawnPos", 0.6f, -2.8f));
        // Each Shot call builds a new prefab, including its own SkyBombWave.
        player.pref_Bullet = Shot(true);
        player.pref_PowerBullet = Shot(false);
    }

    // A player shot: a plain bullet is used up by what it hits, a power bullet flies on.
    static GameObject Shot(bool plain)
    {
        // Copies made by Instantiate keep the tag Bullet, which ReportContacts searches for.
        var shot = Prefab("Bullet", typeof(BulletCollider_Player), typeof(Rigidbody2D), typeof(BoxCollider2D));
        var collider = shot.GetComponent<BulletCollider_Player>();
        collider.isBullet = plain;
        collider.isPowerBullet = !plain;
        collider.pref_SkyBombWave = Prefab("SkyBombWave", typeof(BulletCollider_Player), typeof(CircleCollider2D));
        var wave = collider.pref_SkyBombWave.GetComponent<BulletCollider_Player>();
        wave.isSkyBomb = true;
        wave.skyBombWaveScaleTo = 3f;
        return shot;
    }

    static GameObject BonusAlien(string tag)
    {
        // The Rigidbody2D gives the body a velocity, which Steer uses to aim ahead of it.
        var alien = Prefab(tag, typeof(BsAlienDestroy), typeof(AlienManager), typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D));
        alien.GetComponent<AlienManager>().isBonusStage = true;
        return alien;
    }

    static GameObject Make(string tag, float x, float y, params Type[] components)
    {
        // The constructor has already added the object to Host.scene, and the initializer then
        // sets the tag equal to the name.
        var gameObject = new GameObject(tag, components) { tag = tag };
        gameObject.transform.position = new Vector3(x, y);
        made.Add(gameObject);
        return gameObject;
    }

    static GameObject Prefab(string tag, params Type[] components)
    {
        // Host.Prefab takes the object out of the scene, so it neither starts nor updates until it
        // is copied.
        var prefab = Host.Prefab(tag, components);
        prefab.tag = tag;
        return prefab;
    }

    static GameObject Trigger(GameObject gameObject)
    {
        // The object must have a Collider2D, or this line throws; every caller here passes one.
        gameObject.GetComponent<Collider2D>().isTrigger = true;
        return gameObject;
    }

    static GameObject Child(GameObject parent, GameObject child)
    {
        child.transform.parent = parent.transform;
        return child;
    }

    static void Fill()
    {
        // One shared seen set means a prefab held by several fields, such as the alien bullet, is
        // walked only once.
        var seen = new HashSet<GameObject>();
        foreach (var gameObject in made) Fill(gameObject, seen);
        made.Clear();
    }

    // Gives every GameObject field that the scene leaves unset a blank placeholder prefab, tagged
    // with the field's name, and does the same in the prefabs that the fields hold.
    public static void Fill(GameObject gameObject, HashSet<GameObject> seen)
    {
        // Add returns false for an object already visited, which also stops loops between prefabs.
        if (!seen.Add(gameObject)) return;
        foreach (var behaviour in gameObject.GetComponents<MonoBehaviour>())
        {
            // GetFields() with no arguments returns public fields only, so private fields keep
            // whatever value they have.
            foreach (var field in behaviour.GetType().GetFields())
            {
                if (field.FieldType == typeof(GameObject))
                {
                    // For example, MultiplerManager's TXT_MultActive gets a blank prefab tagged
                    // TXT_MultActive. The recursive call then finds no behaviours on it and
                    // returns.
                    if (field.GetValue(behaviour) == null) field.SetValue(behaviour, Prefab(field.Name));
                    Fill((GameObject)field.GetValue(behaviour), seen);
                }
                else if (field.GetValue(behaviour) is GameObject[] prefabs)
                {
                    foreach (var prefab in prefabs) Fill(prefab, seen);
                }
            }
        }
    }
}
