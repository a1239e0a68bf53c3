/*
 * Plays the main stage and checks scoring, pickups, shot collisions, the invader wave's march and
 * speed-ups, invader fire, the march sound and stage clearing. Invaders come from Play.Invaders,
 * sorted left to right, and gains are read as differences of TextManager.currentScore. Statics
 * survive between tests, so tests that change a stored value put it back afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StageTests
{
    [Fact]
    public void InvadersScoreOneTwoThreeThenFiveTimesOnceTheMeterIsFull()
    {
        Play.Load(Scenes.Stage);
        var gains = new List<int>();
        // Hitting the six invaders in order must give 1, 2, 3, then 5, 10, 15, so the last three
        // gains are five times the first three.
        foreach (var invader in Play.Invaders())
        {
            int before = TextManager.currentScore;
            Play.Hit(invader);
            gains.Add(TextManager.currentScore - before);
        }
        Assert.Equal(new[] { 1, 2, 3, 5, 10, 15 }, gains);
    }

    [Fact]
    public void UfoScoresFifteenOrSeventyFiveWithTheMultiplier()
    {
        Play.Load(Scenes.Stage);
        int before = TextManager.currentScore;
        // With multi-fire every shot of the spread touches the UFO, yet the score must rise by 15
        // only once.
        Player.multiFireIsActive = true;
        var ufo = Play.Thing("UFO");
        foreach (var shot in Play.Shoot()) Host.Contact(shot, ufo);
        Assert.Equal(before + 15, TextManager.currentScore);
        // With the multiplier on, the UFO pays 75, so the total gain is 15 + 75 = 90.
        MultiplerManager.multIsActive = true;
        Play.Hit(Play.Thing("UFO"));
        Assert.Equal(before + 90, TextManager.currentScore);
    }

    [Fact]
    public void PointsBonusDropsAtAHitInvaderWhenReadyAndPaysItsPoints()
    {
        Play.Load(Scenes.Stage);
        var invaders = Play.Invaders();
        // The first hit drops no bonus. After 4.3 s more, the next hit must drop one exactly where
        // the invader was when it was touched.
        Play.Hit(invaders[0]);
        Assert.Empty(Bonuses());
        Play.Run(4.3f);
        var shot = Play.Shoot()[0];
        var at = invaders[1].transform.position;
        Host.Contact(shot, invaders[1]);
        Host.RunFrame(Play.Frame);
        var bonus = Bonuses().Single();
        Assert.Equal(at, bonus.transform.position);

        int before = TextManager.currentScore;
        Play.Hit(bonus);
        // The bonus tag is PtsBonus followed by its points, so the payout is parsed from the tag.
        // Under the multiplier a PtsBonus20 pays 100.
        Assert.Equal(before + int.Parse(bonus.tag.Substring("PtsBonus".Length)), TextManager.currentScore);
        MultiplerManager.multIsActive = true;
        Play.Hit(Play.Thing("PtsBonus20"));
        Assert.Equal(before + int.Parse(bonus.tag.Substring("PtsBonus".Length)) + 100, TextManager.currentScore);
    }

    static GameObject[] Bonuses() => new[] { 5, 8, 10, 12, 15, 20, 25 }.SelectMany(points => Play.All("PtsBonus" + points)).ToArray();

    [Fact]
    public void ExtraLifePickupGivesOneMoreLife()
    {
        Play.Load(Scenes.Stage);
        int lives = GameManager.lifeCounter;
        Play.Hit(Play.Thing("ExtraLife"));
        Play.Run(0.1f);
        Assert.Equal(lives + 1, GameManager.lifeCounter);
    }

    [Fact]
    public void SkyBombMakesItsWaveAndScoresFiftyOrTwoHundredFifty()
    {
        Play.Load(Scenes.Stage);
        int before = TextManager.currentScore;
        // A non-trigger SkyBomb pays 50, and its wave must grow past scale 2 within 0.22 s and be
        // gone 0.1 s later. Under the multiplier it pays 250, for 300 in all.
        Play.Hit(Play.Thing("SkyBomb", trigger: false));
        Assert.Equal(before + 50, TextManager.currentScore);
        var wave = Play.Find("SkyBombWave");
        Play.Run(0.22f);
        Assert.True(wave.transform.localScale.x > 2f);
        Play.Run(0.1f);
        Assert.False(Play.Alive(wave));
        MultiplerManager.multIsActive = true;
        Play.Hit(Play.Thing("SkyBomb", trigger: false));
        Assert.Equal(before + 300, TextManager.currentScore);
    }

    [Fact]
    public void ShotsDestroyBaseBlocksAndInvaderBulletsAndEndAtTheTopTab()
    {
        Play.Load(Scenes.Stage);
        // Base blocks and invader bullets must be destroyed together with the shot. The top tab
        // ends the shot but survives.
        foreach (var tag in new[] { "Base", "BulletAlien" })
        {
            var target = Play.Thing(tag);
            var shot = Play.Hit(target);
            Assert.False(Play.Alive(target));
            Assert.False(Play.Alive(shot));
        }
        var tab = Play.Thing("TopTab");
        Assert.False(Play.Alive(Play.Hit(tab)));
        Assert.True(Play.Alive(tab));
    }

    [Fact]
    public void OnlyAPlainBulletIsUsedUpByAnInvader()
    {
        Play.Load(Scenes.Stage);
        var invaders = Play.Invaders();
        Assert.False(Play.Alive(Play.Hit(invaders[0])));
        // With the power bullet flag set, the shot must pass through the invader and stay alive.
        Player.PowerBulletIsActive = true;
        Assert.True(Play.Alive(Play.Hit(invaders[1])));
    }

    [Fact]
    public void AHitInvaderTakesNoSecondHitInTheSameFrame()
    {
        Play.Load(Scenes.Stage);
        var invader = Play.Invaders()[0];
        Player.multiFireIsActive = true;
        var shots = Play.Shoot();
        int before = TextManager.currentScore;
        // Both contacts arrive with no frame between them, so the second one must not score.
        Host.Contact(shots[0], invader);
        Host.Contact(shots[1], invader);
        Assert.Equal(before + 1, TextManager.currentScore);
    }

    [Fact]
    public void WaveMarchesReversesAndDropsAtABoundRecountsAndSpeedsUpAsItThins()
    {
        Play.Load(Scenes.Stage);
        var wave = Play.Find("AlienWave");
        var invaders = Play.Invaders();
        float step = March(wave);
        Assert.True(step > 0f);
        float y = wave.transform.position.y;
        // The rightmost invader touching the right bound must drop the wave by 0.2 and reverse its
        // march.
        Host.Contact(invaders[5], Play.All("Bound").Single(b => b.transform.position.x > 0f));
        Host.RunFrame(Play.Frame);
        Assert.Equal(y - 0.2f, wave.transform.position.y, 4);
        Assert.Equal(-step, March(wave), 4);

        Play.Hit(invaders[0]);
        // Two frames pass before the count is read. At 5 invaders the step is unchanged. At 4 it
        // grows by 25/15, about 1.67 times, the sprite interval becomes 0.8 and the fire rate
        // becomes 2.5.
        Play.Run(0.04f);
        Assert.Equal(5, AlienWave.currentAlienCount);
        Assert.Equal(-step, March(wave), 4);
        Play.Hit(invaders[1]);
        Play.Run(0.04f);
        Assert.Equal(4, AlienWave.currentAlienCount);
        Assert.Equal(-step * 25f / 15f, March(wave), 4);
        Assert.Equal(0.8f, AlienManager.sprChangeInterval, 4);
        Assert.Equal(2.5f, AlienWave.AlienFireRate);
    }

    // How far the wave moves in a frame.
    static float March(GameObject wave)
    {
        // The march is the x change of the wave across one frame.
        float x = wave.transform.position.x;
        Host.RunFrame(Play.Frame);
        return wave.transform.position.x - x;
    }

    [Fact]
    public void SpeedUpIsSkippedWhenTheCountJumpsPastItsThreshold()
    {
        Play.Load(Scenes.Stage);
        var shot = Play.Shoot()[0];
        // One shot touching three invaders drops the count from 6 straight to 3, skipping 4. So
        // the interval must stay at 1 and the fire rate at 3.
        foreach (var invader in Play.Invaders().Take(3)) Host.Contact(shot, invader);
        Play.Run(0.06f);
        Assert.Equal(3, AlienWave.currentAlienCount);
        Assert.Equal(1f, AlienManager.sprChangeInterval);
        Assert.Equal(3f, AlienWave.AlienFireRate);
    }

    [Fact]
    public void InvadersFlipSpritesFireAndEndTheGameAtTheShip()
    {
        Play.Load(Scenes.Stage);
        var invader = Play.Invaders()[0];
        var manager = invader.GetComponent<AlienManager>();
        var renderer = invader.GetComponent<SpriteRenderer>();
        // At 0.5 s there is no invader fire and the first sprite shows. By 1.5 s the alternate
        // sprite shows, and by 3.5 s invader bullets must be falling downward.
        Play.Run(0.5f);
        Assert.Empty(Play.All("BulletAlien"));
        Assert.Same(manager.startingImage, renderer.sprite);
        Play.Run(1f);
        Assert.Same(manager.altImage, renderer.sprite);
        Play.Run(2f);
        Assert.NotEmpty(Play.All("BulletAlien"));
        Assert.All(Play.All("BulletAlien"), bullet => Assert.True(bullet.GetComponent<Rigidbody2D>().velocity.y < 0f));

        // An invader reaching the ship ends the game outright: lives go to zero and the ship is
        // removed.
        Host.Contact(invader, Play.Find("Player"));
        Host.RunFrame(Play.Frame);
        Assert.True(GameManager.gameOver);
        Assert.False(GameManager.stageInPlay);
        Assert.Equal(0, GameManager.lifeCounter);
        Assert.Null(Play.Find("Player"));
    }

    [Fact]
    public void MarchSoundAlternatesAndStopsWhenTheWaveIsGone()
    {
        Play.Load(Scenes.Stage);
        var heard = new List<(int, int)>();
        for (int second = 0; second < 3; second++)
        {
            // Sampled at 0.5, 1.5 and 2.5 s, the live sound objects must count (1,0), (1,1),
            // (2,1), so the two sounds alternate each second. Once the wave is cleared the counts
            // must stop growing.
            Play.Run(second == 0 ? 0.5f : 1f);
            heard.Add((Play.All("AUD_Alien1").Length, Play.All("AUD_Alien2").Length));
        }
        Assert.Equal(new[] { (1, 0), (1, 1), (2, 1) }, heard);
        foreach (var invader in Play.Invaders()) Play.Hit(invader);
        Play.Run(0.1f);
        int sounds = Play.All("AUD_Alien1").Length + Play.All("AUD_Alien2").Length;
        Play.Run(2f);
        Assert.Equal(sounds, Play.All("AUD_Alien1").Length + Play.All("AUD_Alien2").Length);
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 0)]
    public void ClearedStageShowsAnAdUnlessRemovedThenLoadsTheNextStageOnce(int removeAds, int ads)
    {
        Play.Load(Scenes.Stage);
        // The stage counter is set to 2 before clearing, and clearing must raise it to 3 and
        // speedChecker by one.
        GameManager.stageCounter = 2;
        int speed = GameManager.speedChecker;
        PlayerPrefs.SetInt("RemoveAds", removeAds);
        string output;
        try
        {
            output = Play.Output(() =>
            {
                foreach (var invader in Play.Invaders()) Play.Hit(invader);
                // The ad message is counted in the captured output by splitting on it, and
                // RemoveAds set to 1 must suppress it. The finally block puts RemoveAds back at 0
                // so later tests start with ads on.
                Play.Run(3.3f);
            });
        }
        finally { PlayerPrefs.SetInt("RemoveAds", 0); }
        Assert.Equal(ads, output.Split("Advertisement shown").Length - 1);
        Assert.True(GameManager.stageIsClear);
        // 3.3 s after the last hit the stage is clear but still active. 0.8 s later the bonus
        // stage must be loaded.
        Assert.Equal(Scenes.Stage, SceneManager.GetActiveScene().name);
        Play.Run(0.8f);
        Assert.Equal(Scenes.BonusStage, SceneManager.GetActiveScene().name);
        Assert.Equal(3, GameManager.stageCounter);
        Assert.Equal(speed + 1, GameManager.speedChecker);
    }

    [Fact]
    public void BestScoreIsKeptAtTheHighestAndShown()
    {
        Play.Load(Scenes.Stage);
        // Seeding the best score with the current one makes any hit a new best.
        PlayerPrefs.SetInt("BestScore", TextManager.currentScore);
        Play.Hit(Play.Invaders()[0]);
        int best = TextManager.currentScore;
        Assert.Equal(best, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal("" + best, Play.Find("Score").GetComponent<Text>().text);
        // A lower current score must leave the stored best alone, and the display reads "Best : "
        // followed by the best. The last line restores the static score for later tests.
        TextManager.currentScore = 0;
        var display = new GameObject("Best", typeof(BestScoreDisplay), typeof(Text));
        Host.RunFrame(Play.Frame);
        Assert.Equal(best, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal("Best : " + best, display.GetComponent<Text>().text);
        TextManager.currentScore = best;
    }
}
