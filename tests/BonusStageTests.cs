/*
 * Drives the bonus stage through Play's frame loop and checks it by tags and statics: the aliens'
 * entry, the score for each alien type, the countdown's ten-second warning, the payout into the
 * main score and the return to the main stage. A second test builds a generator by hand, sets its
 * spawn-point and prefab fields through reflection, and checks when it spawns and how it pushes
 * each alien.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BonusStageTests
{
    /// <summary>
    /// Collects every live object under the three bonus alien tags, so an empty result means that
    /// none remain.
    /// </summary>
    static GameObject[] Aliens() => new[] { "BS_Alien1", "BS_Alien2", "BS_Alien3" }.SelectMany(Play.All).ToArray();

    [Fact]
    public void BonusStageScoresHitsCountsDownAndAddsItsTotalToTheScore()
    {
        // As at launch: only the end of a bonus stage clears it.
        BonusAlienManager.inPlay = false;
        Play.Load(Scenes.BonusStage);
        Play.Run(1.5f);
        // Play.Load has already run two frames, so after 75 more frames (1.5 s) the timer must
        // read 45 and no alien has appeared yet.
        Assert.Equal(45f, BonusScoreManager.stageTimer);
        Assert.Empty(Aliens());
        Play.Run(1f);
        var first = Aliens().Single();
        Assert.False(first.GetComponent<CircleCollider2D>().enabled);
        Play.Run(0.6f);
        Assert.True(first.GetComponent<CircleCollider2D>().enabled);
        Assert.NotEqual(0f, first.GetComponent<Rigidbody2D>().velocity.y);

        var aliens = Play.Find("BonusAlienManager").GetComponent<BonusAlienManager>();
        var bonus = Play.Find("BonusScoreManager").GetComponent<BonusScoreManager>();
        int total = 0;
        foreach (var (prefab, points) in new[] { (aliens.pref_Alien1, 5), (aliens.pref_Alien2, 10), (aliens.pref_Alien3, 15) })
        {
            // Each Hit costs about 0.74 s of stage time: 35 frames of cooldown, the firing frame
            // and the frame after the contact. The timer keeps falling meanwhile, and the running
            // total goes 5, 15, 30.
            Play.Hit(Object.Instantiate(prefab, new Vector3(0f, 1f), Quaternion.identity));
            Assert.Equal(total += points, BonusScoreManager.BS_TotalScore);
        }
        Assert.Equal("30", bonus.TXT_Total.text);

        while (BonusScoreManager.stageTimer > 10.1f) Host.RunFrame(Play.Frame);
        Assert.Empty(Play.All("AUD_10sec"));
        Play.Run(0.2f);
        Assert.Single(Play.All("AUD_10sec"));
        Assert.Equal(bonus.throbColor, bonus.GO_TXT_Timer.GetComponent<Text>().color);

        int score = TextManager.currentScore;
        // 10.1 s more runs the timer out, so the aliens must be gone and each must leave a green
        // death effect.
        Play.Run(10.1f);
        Assert.Empty(Aliens());
        Assert.NotEmpty(Play.All("EXP_AlienDeathGreen"));
        Assert.Equal("Bonus Score : 30", bonus.TXT_FinalScore.text);
        Play.Run(2f);
        // Two seconds later the bonus of 30 has been added to the main score.
        Assert.Equal(score + 30, TextManager.currentScore);
        Play.Run(3f);
        Assert.Equal(Scenes.Stage, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GeneratorSpawnsAnAlienAtOneOfItsPointsEveryTwoSecondsAndPushesItSideways()
    {
        Play.Load(Scenes.BonusStage);
        // The ten spawn points sit at x = 0, 100, …, 900. They and the five prefabs are set
        // through reflection on the fields spawnPos0..9 and BS_Alien0..4.
        var generator = new GameObject("Generator", typeof(BS_AlienGenerator)).GetComponent<BS_AlienGenerator>();
        for (int i = 0; i < 10; i++)
        {
            var point = new GameObject("SpawnPos");
            point.transform.position = new Vector3(100f * i, 0f);
            typeof(BS_AlienGenerator).GetField("spawnPos" + i).SetValue(generator, point);
        }
        for (int i = 0; i < 5; i++)
        {
            var prefab = Host.Prefab("BS_Alien", typeof(Rigidbody2D));
            prefab.tag = "Generated";
            typeof(BS_AlienGenerator).GetField("BS_Alien" + i).SetValue(generator, prefab);
        }
        Play.Run(1.9f);
        Assert.Empty(Play.All("Generated"));
        // By 6.1 s spawns are expected at 2, 4 and 6 s, which gives three.
        Play.Run(4.2f);
        Assert.Equal(3, Play.All("Generated").Length);
        foreach (var alien in Play.All("Generated"))
        {
            // Dividing by 100 and rounding recovers the spawn point's index despite a few frames
            // of sideways drift. Points 0–4 must push right at 4 and points 5–9 must push left.
            int point = (int)System.Math.Round(alien.transform.position.x / 100f);
            Assert.Equal(point <= 4 ? 4f : -4f, alien.GetComponent<Rigidbody2D>().velocity.x);
        }
    }
}
