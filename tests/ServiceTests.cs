/*
 * Checks three small services: the rate button's launch counter, its pulse and its store link; the
 * lifetimes of short-lived effects; and which response statuses count as success. The rate test
 * works through PlayerPrefs and captures console output with Play.Output. The effect test creates
 * bare tagged objects and times them against frame counts.
 */
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void AppRateCountsLaunchesPulsesFromTheThirdAndOpensTheStorePage()
    {
        // A stored count of 1 makes the next button the second launch. That launch must raise the
        // count to 2 and leave the button unscaled, and the third launch must pulse it above scale
        // 1.
        PlayerPrefs.SetInt("UserPlayedAppCounter", 1);
        var second = RateButton();
        Play.Run(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("UserPlayedAppCounter"));
        Assert.Equal(1f, second.transform.localScale.x);
        var third = RateButton();
        Play.Run(0.1f);
        Assert.True(third.transform.localScale.x > 1f);

        var rate = third.GetComponent<AppRate>();
        int presses = Play.All("Audio_Press").Length;
        // Rate must write the store link to the console and spawn one press sound. With isChinese
        // set it writes nothing and plays no sound.
        Assert.Contains("play.google.com/store/apps/details?id=", Play.Output(rate.Rate));
        Assert.Equal(presses + 1, Play.All("Audio_Press").Length);
        rate.isChinese = true;
        Assert.Equal("", Play.Output(rate.Rate));
        Assert.Equal(presses + 1, Play.All("Audio_Press").Length);
    }

    static GameObject RateButton()
    {
        var button = new GameObject("Rate", typeof(AppRate));
        Scenes.Fill(button, new HashSet<GameObject>());
        return button;
    }

    [Fact]
    public void EffectsEndOnTime()
    {
        Play.Load(Scenes.Stage);
        var plain = Effect(typeof(AutoDestroy));
        var trail = Effect(typeof(AutoDestroy));
        trail.GetComponent<AutoDestroy>().isTrail = true;
        var top = Effect(typeof(AutoDestroy), typeof(BoxCollider2D));
        Host.Contact(top, Play.Thing("TopCollider", trigger: false));
        var circle = Effect(typeof(AlienCircleEffect));
        circle.GetComponent<AlienCircleEffect>().scaleTo = 2f;
        circle.GetComponent<AlienCircleEffect>().time = 0.5f;
        var shield = Effect(typeof(PlayerShield), typeof(SpriteRenderer));
        // One frame is enough for the effect that touched a non-trigger TopCollider to be
        // destroyed.
        Host.RunFrame(Play.Frame);
        Assert.False(Play.Alive(top));

        // Times are counted from creation, including the first frame. At 0.42 s the circle is
        // between 1.5 and its target of 2, and by 0.56 s it is gone. The trail is gone by 0.86 s.
        // The shield still shows at 2.46 s and is hidden at zero alpha by 2.66 s. The plain effect
        // is alive at 4.96 s and gone by 5.16 s.
        Play.Run(0.4f);
        Assert.InRange(circle.transform.localScale.x, 1.5f, 2f);
        Play.Run(0.14f);
        Assert.False(Play.Alive(circle));
        Play.Run(0.3f);
        Assert.False(Play.Alive(trail));
        Play.Run(1.6f);
        Assert.True(shield.activeSelf);
        Play.Run(0.2f);
        Assert.False(shield.activeSelf);
        Assert.Equal(0f, shield.GetComponent<SpriteRenderer>().color.a);
        Play.Run(2.3f);
        Assert.True(Play.Alive(plain));
        Play.Run(0.2f);
        Assert.False(Play.Alive(plain));
    }

    static GameObject Effect(params System.Type[] components) => new GameObject("Effect", components) { tag = "Effect" };

    [Fact]
    public void StatusIsSuccessOnlyAboveZero()
    {
        Assert.True(CommonTypesUtil.StatusIsSuccess(ResponseStatus.Success));
        Assert.True(CommonTypesUtil.StatusIsSuccess(ResponseStatus.SuccessWithStale));
        Assert.False(CommonTypesUtil.StatusIsSuccess((ResponseStatus)0));
        Assert.False(CommonTypesUtil.StatusIsSuccess(ResponseStatus.Timeout));
    }
}
