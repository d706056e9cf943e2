/*
 * Exercises the menu level through the Play driver: each test starts a fresh game at level 0 and
 * feeds it timed waits, clicks, key presses and level loads. It then checks positions, scales,
 * attached components and the lines the game wrote to its output. Each assertion follows a
 * specific total of waited time, so the values it checks are snapshots taken partway through or
 * after an animation.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LogoPlaysThenTheMenuComesInWithItsEffects()
    {
        // After 0.6 seconds the three logo pieces are at different stages (full, partway, not
        // started), which shows they scale in one after another.
        var play = new Play(0).Do("wait 0.6");
        Assert.Equal(1f, Play.Get("Kids").transform.localScale.x, 2);
        Assert.InRange(Play.Get("Fun").transform.localScale.x, 0.01f, 0.99f);
        Assert.Equal(0f, Play.Get("Studio").transform.localScale.x, 2);
        play.Do("wait 1");
        Assert.True(Play.Get("HatAnim").GetComponent<tk2dSpriteAnimator>().IsPlaying("anim_hat"));
        // At 1.6 seconds the menu is still off screen at x 10; by 7.6 seconds it has slid to 0.
        Assert.Equal(10f, Play.At("MainMenu").x);
        play.Do("wait 6");
        Assert.Equal(0f, Play.At("MainMenu").x, 3);
        Assert.Equal(-0.9114971f, Play.At("Car").x, 3);
        Assert.Equal(1.179584f, Play.At("Title").y, 3);
        Assert.NotNull(Play.Get("MoreFunBtn").GetComponent<ArrowEffect>());
        Assert.NotNull(Play.Get("RateUsBtn").GetComponent<ScaleBtnEffect>());
        Assert.NotNull(Play.Get("PlayBtn").GetComponent<tk2dButton>());
        Assert.Contains("sound BgSound", play.Said);
    }

    [Fact]
    public void ALaterVisitSkipsTheLogo()
    {
        // Loading level 0 again inside the same Play does not reset GameManager, because only the
        // constructor clears it; after 0.1 seconds the menu is already in place and the logo piece
        // is unscaled.
        var play = new Play(0).Do("wait 8", "load 0", "wait 0.1");
        Assert.Equal(0f, Play.At("MainMenu").x);
        Assert.Equal(0f, Play.Get("Kids").transform.localScale.x);
    }

    [Fact]
    public void MenuButtonsDoWhatTheySay()
    {
        var play = new Play(0).Do("wait 8", "click RateUsBtn", "click MoreFunBtn", "click Shower");
        Assert.Contains("open market://details?id=com.jalvanex.carwash.salon", play.Said);
        Assert.Contains("ads: more fun", play.Said);
        Assert.Contains("sound WaterSound", play.Said);
        Assert.True(Play.Get("Shower").GetComponent<tk2dSpriteAnimator>().IsPlaying("anim_shower"));
        // After 0.9 seconds the Play button is still enlarged and no level has been requested; the
        // level 1 load shows up only after another 1.2 seconds, about 2.1 seconds in all.
        play.Do("click PlayBtn", "wait 0.9");
        Assert.Contains("sound PlaySound", play.Said);
        Assert.InRange(Play.Get("PlayBtn").transform.localScale.y, 1.2f, 1.3f);
        Assert.DoesNotContain("level 1", play.Said);
        play.Do("wait 1.2");
        Assert.Contains("level 1 is not part of this project", play.Said);
    }

    [Fact]
    public void EscapeBringsTheExitDialogOnAndroidOnly()
    {
        // Without an Android platform command, Escape leaves the dialog parked at x -10.
        var play = new Play(0).Do("wait 8", "key Escape", "wait 2");
        Assert.Equal(-10f, Play.At("ExitDialog").x);
        play.Do("platform Android", "key Escape", "wait 2");
        Assert.Equal(0f, Play.At("ExitDialog").x, 3);
        play.Do("click NoBtn", "wait 2");
        Assert.Equal(-10f, Play.At("ExitDialog").x, 3);
        // Opening and closing the dialog must leave exactly one tk2dButton on PlayBtn.
        Assert.Single(Play.Get("PlayBtn").GetComponents<tk2dButton>());
        play.Do("key Escape", "wait 2", "click YesBtn");
        Assert.EndsWith("quit", play.Said.Trim());
    }

    [Fact]
    public void TheMusicSurvivesLevelLoadsAndStaysOne()
    {
        // Going to level 5 and back must leave a single BgSound object that is still playing, and
        // its sound line must appear once, so the music was started only once.
        var play = new Play(0).Do("wait 8", "load 5", "load 0", "wait 4");
        var music = Engine.Objects.Where(o => o.name == "BgSound").ToList();
        Assert.Single(music);
        Assert.True(music[0].audio.isPlaying);
        Assert.Equal(1, play.Count("sound BgSound"));
    }
}
