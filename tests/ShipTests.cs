/*
 * Exercises the ship through keys, static button flags and pickup contacts, timing each power-up
 * against Play's frame loop. Play.Hit fires one shot and reports its contact with a pickup made by
 * Play.Thing, so each power-up starts about 0.74 s after the call. The assertions are placed just
 * before and just after each expected expiry.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShipTests
{
    [Fact]
    public void ShipMovesWithTheKeysAndTheButtons()
    {
        Play.Load(Scenes.Stage);
        var ship = Play.Find("Player");
        float x = ship.transform.position.x;
        Input.SetKey("a", true);
        Play.Run(0.2f);
        Input.SetKey("a", false);
        Assert.True(ship.transform.position.x < x);
        // The on-screen button is a static flag, so it is cleared again to keep later tests from
        // inheriting it.
        Player.Button_moveRight = true;
        Play.Run(0.2f);
        Player.Button_moveRight = false;
        Assert.True(ship.GetComponent<Rigidbody2D>().velocity.x > 0f);
    }

    [Fact]
    public void ShipFiresWithItsCooldownAndHidesTheReadyBulletMeanwhile()
    {
        Play.Load(Scenes.Stage);
        var player = Play.Find("Player").GetComponent<Player>();
        var shot = Play.Shoot().Single();
        Assert.True(shot.GetComponent<Rigidbody2D>().velocity.y > 0f);
        Assert.False(player.DisplayBullet.activeSelf);
        // Holding space for 0.2 s right after a shot must not fire again, so the first bullet
        // stays the only one.
        Input.SetKey("space", true);
        Play.Run(0.2f);
        Input.SetKey("space", false);
        Assert.Single(Play.All("Bullet"));
        // About 0.72 s after the shot the 0.65 s cooldown has passed, and the ready bullet must
        // show again.
        Play.Run(0.5f);
        Assert.True(player.DisplayBullet.activeSelf);
        Assert.Single(Play.Shoot());
    }

    [Theory]
    [InlineData("PU_MultiFire", 3)]
    [InlineData("PU_QuadFire", 5)]
    public void MultiAndQuadFireAddShotsForFourAndAHalfSeconds(string pickup, int shots)
    {
        Play.Load(Scenes.Stage);
        // Counted from the pickup, shots land at 0.74 s and 4.46 s, and both are multiplied. After
        // 0.1 s more, the next shot lands at 5.28 s, past the 4.5 s window, and must be single. A
        // new pickup restores the spread.
        Play.Hit(Play.Thing(pickup));
        Assert.Equal(shots, Play.Shoot().Length);
        Play.Run(3f);
        Assert.Equal(shots, Play.Shoot().Length);
        Play.Run(0.1f);
        Assert.Single(Play.Shoot());
        Play.Hit(Play.Thing(pickup));
        Assert.Equal(shots, Play.Shoot().Length);
    }

    [Fact]
    public void UnlimitedFireCutsTheCooldownForFourAndAHalfSeconds()
    {
        Play.Load(Scenes.Stage);
        Play.Hit(Play.Thing("PU_UnlimitedFire"));
        // At 0.02 s and 4.42 s after the pickup the rate must be 0.1, and at 4.62 s it must be
        // back to 0.65.
        Assert.Equal(0.1f, Player.fireRate);
        Play.Run(4.4f);
        Assert.Equal(0.1f, Player.fireRate);
        Play.Run(0.2f);
        Assert.Equal(0.65f, Player.fireRate);
    }

    [Fact]
    public void PowerBulletIsSpentByOneShotOrLapsesAfterSixSeconds()
    {
        Play.Load(Scenes.Stage);
        Play.Hit(Play.Thing("PU_PowerBullet"));
        // The first shot after the pickup spends the power bullet, so the next one must be plain.
        Assert.True(Play.Shoot().Single().GetComponent<BulletCollider_Player>().isPowerBullet);
        Assert.False(Play.Shoot().Single().GetComponent<BulletCollider_Player>().isPowerBullet);
        // A fresh pickup arms it again, and 4 s is still inside its six seconds.
        Play.Hit(Play.Thing("PU_PowerBullet"));
        Play.Run(4f);
        Assert.True(Player.PowerBulletIsActive);

        // Reloading lets the lapse be timed from a single pickup: the power bullet must be active
        // at 5.92 s and gone at 6.12 s.
        Play.Load(Scenes.Stage);
        Play.Hit(Play.Thing("PU_PowerBullet"));
        Play.Run(5.9f);
        Assert.True(Player.PowerBulletIsActive);
        Play.Run(0.2f);
        Assert.False(Player.PowerBulletIsActive);
    }

    [Fact]
    public void ShieldFadesInForSevenSecondsThenFadesOut()
    {
        Play.Load(Scenes.Stage);
        var shield = Play.Find("Player").GetComponent<Player>().shield;
        Assert.False(shield.activeSelf);
        Play.Hit(Play.Thing("PU_Shield"));
        // At 6.92 s the shield must be fully opaque, and at 7.72 s it must be off with zero alpha.
        Play.Run(6.9f);
        Assert.True(shield.activeSelf);
        Assert.Equal(1f, shield.GetComponent<SpriteRenderer>().color.a);
        Play.Run(0.8f);
        Assert.False(shield.activeSelf);
        Assert.Equal(0f, shield.GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void UltraFirePackFiresPowerBulletsUntilRapidFireEnds()
    {
        Play.Load(Scenes.Stage);
        var pack = Play.Thing("UltraFire");
        // Here the ship itself touches the pack, not a shot.
        Host.Contact(Play.Find("Player"), pack);
        Play.Run(2f);
        Assert.False(Play.Alive(pack));
        Assert.True(Play.All("Bullet").Length >= 2);
        Assert.All(Play.All("Bullet"), shot => Assert.True(shot.GetComponent<BulletCollider_Player>().isPowerBullet));
        // By 5.1 s rapid fire must have ended, and 3.1 s later every power bullet must have left
        // the scene.
        Play.Run(3.1f);
        Assert.False(UltraFireManager.RapidFireIsActive);
        Play.Run(3.1f);
        Assert.Empty(Play.All("Bullet"));
    }
}
