/*
 * Plays the engine repair on level six with Play, using four command arrays for its stages, which
 * tests chain whole or sliced. The assertions read tool positions, sprite alphas, components and
 * the printed sound and level lines after each stage.
 */
using Xunit;

public class EngineTests
{
    /// <summary>
    /// A stage presses a tool, drags it in three one-frame steps and releases it, with waits for
    /// what follows.
    /// </summary>
    static readonly string[] Weld = { "click Btn", "wait 1.2", "down Welding", "move 0.14 -0.11 3", "wait 7", "up", "wait 2.5" };
    static readonly string[] DrillAndFilter = { "down Drill", "move -0.7 -0.3 3", "up", "wait 6.5", "click FilterBox", "wait 0.5", "click FilterBad", "wait 5.5" };
    static readonly string[] OilAndWater = { "down OilBottle", "move 1.4 2.0 3", "up", "wait 6.5", "down WaterBottle", "move -1.2 -1.2 3", "up", "wait 3" };
    static readonly string[] Wires = { "down WireBlue", "move -2.36 2.23 3", "up", "wait 1.2", "down WireRed", "move -1.58 0.94 3", "up" };

    [Fact]
    public void TheEngineIsRepairedStepByStepAndStarts()
    {
        var play = new Play(6).Do("click Btn", "wait 1.2");
        Assert.Equal(3.4f, Play.At("Welding").x, 3);
        Assert.NotNull(Play.Get("Welding").GetComponent<ScaleBtnEffect>());
        float pulse = Play.Get("Welding").transform.localScale.x;
        play.Do("wait 0.3");
        Assert.NotEqual(pulse, Play.Get("Welding").transform.localScale.x);
        // Weld[2..] skips the click and the wait already run above.
        play.Do(Weld[2..]);
        Assert.True(Play.Sprite("Crack").color.a <= 0);
        Assert.Equal(2.637395f, Play.At("Drill").x, 3);
        play.Do(DrillAndFilter);
        Assert.Equal(10.61f, Play.At("Drill").x, 3);
        Assert.Equal(-7.06f, Play.At("FilterBad").x, 3);
        Assert.Equal(-2.242568f, Play.At("FilterNew").x, 3);
        Assert.Equal(-2.407404f, Play.At("FilterBox").x, 3);
        Assert.Equal(-2.100033f, Play.At("OilBottle").x, 3);
        // OilAndWater[..3] is only the oil drag; the water half runs after the extra waits.
        play.Do(OilAndWater[..3]).Do("wait 1.5");
        Assert.True(Play.Get("OilLayer").activeSelf);
        Assert.Equal(-90f, Play.Get("OilBottle").transform.localEulerAngles.z, 3);
        play.Do("wait 5").Do(OilAndWater[3..]);
        Assert.Null(Play.Get("Cup"));
        Assert.Equal("WaterBottle/Water1", Play.Sprite("WaterBottle").CurrentSprite);
        play.Do(Wires);
        Assert.Equal(1f, Play.Sprite("WireBlueOpen").color.a);
        Assert.Equal(1f, Play.Sprite("WireRedOpen").color.a);
        // Seven TaskSound lines in total across the stages so far.
        Assert.Equal(7, play.Count("sound TaskSound"));
        play.Do("wait 3.2");
        Assert.Contains("sound EngineStart", play.Said);
        // The camera is off its rest point while the engine starts, and back at x 0 afterwards.
        Assert.NotEqual(0f, Play.At("tk2dCamera").x);
        play.Do("wait 4.5");
        Assert.Equal(0f, Play.At("tk2dCamera").x);
        Assert.Contains("sound EngineStarted", play.Said);
        Assert.Equal(4.22f, Play.At("BtnNext").x, 3);
        Assert.Equal(-0.23f, Play.At("BtnNext").y, 3);
        play.Do("click BtnNext");
        Assert.Contains("level 7", play.Said);
    }

    [Fact]
    public void AToolReleasedShortOfItsPlaceGoesBackHome()
    {
        // A drill dropped at (0, 0) ends back at its start point and still has DragEngine.
        new Play(6).Do(Weld).Do("down Drill", "move 0 0 3", "up");
        Assert.Equal(2.637395f, Play.At("Drill").x, 4);
        Assert.Equal(0.4794986f, Play.At("Drill").y, 4);
        Assert.NotNull(Play.Get("Drill").GetComponent<DragEngine>());
        // The welder released at (2, 2) settles at x 2.71, and the crack keeps alpha 1.
        new Play(6).Do("click Btn", "wait 1.2", "down Welding", "move 2 2 3", "up");
        Assert.Equal(2.71f, Play.At("Welding").x, 4);
        Assert.Equal(1f, Play.Sprite("Crack").color.a);
    }

    [Fact]
    public void TheBlueWireDoesNotFollowPastTheEngine()
    {
        // Dragging past the engine leaves the blue wire at 0.3, where the first move took it.
        new Play(6).Do(Weld).Do(DrillAndFilter).Do(OilAndWater).Do("down WireBlue", "move 0.3 2.3", "move 1 2.3", "wait 0.1");
        Assert.Equal(0.3f, Play.At("WireBlue").x, 3);
    }

    [Fact]
    public void EachStepRunsOnce()
    {
        // Pressing and dragging each tool a second time adds no sound, and the welder no longer
        // has DragEngine.
        var play = new Play(6).Do(Weld[..5]).Do("wait 2", "move 0.2 -0.1 3", "up", "wait 2.5", "down Drill", "move -0.7 -0.3 3", "wait 0.5", "move -0.6 -0.3 3", "up");
        Assert.Equal(1, play.Count("sound TaskSound"));
        Assert.Equal(1, play.Count("sound DrillSound"));
        Assert.Null(Play.Get("Welding").GetComponent<DragEngine>());
    }

    [Fact]
    public void BackAndEscapeLoadLevelFive()
    {
        Assert.Contains("level 5", new Play(6).Do("click BackBtn").Said);
        Assert.Contains("level 5", new Play(6).Do("key Escape").Said);
    }
}
