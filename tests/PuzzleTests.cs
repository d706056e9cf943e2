/*
 * Tests level 5, where each tool is dragged onto the box. A drop on the box fades the tool out and
 * shows its matching picture. Once all eight are in, the level plays WellDone, starts the
 * particles and slides BtnNext into view. IntoTheBox turns tool names into the pointer commands
 * for each drag.
 */
using System.Linq;
using Xunit;

public class PuzzleTests
{
    /// <summary>
    /// Tools and Pictures pair up by index, so Hammer goes with HammerInb.
    /// </summary>
    static readonly string[] Tools = { "Hammer", "Rench", "OilBottle", "Filter", "Bottle", "Tube", "Drill", "Welder" };
    static readonly string[] Pictures = { "HammerInb", "RenchInb", "BottleOilInb", "FilterInb", "BottleEmptyInb", "TubeInb", "DrillInb", "WelderInb" };

    static string[] IntoTheBox(params string[] tools)
    {
        // Each tool becomes four commands: press on it, move to the box at 2.6, -2.3, wait, then
        // release. For example, IntoTheBox("Hammer", "Rench") gives 8 commands.
        return tools.SelectMany(t => new[] { "down " + t, "move 2.6 -2.3 3", "wait 0.2", "up" }).ToArray();
    }

    [Fact]
    public void EveryToolGoesIntoTheBoxThenNextShows()
    {
        // Clicking Btn removes the dark overlay and switches the light sprite on before any drag.
        var play = new Play(5).Do("click Btn");
        Assert.Null(Play.Get("BgDark"));
        Assert.Equal("LightOn/light on", Play.Sprite("LightOn").CurrentSprite);
        play.Do(IntoTheBox(Tools)).Do("wait 0.1");
        Assert.All(Tools, t => Assert.Equal(0f, Play.Sprite(t).color.a));
        Assert.All(Pictures, p => Assert.Equal(1f, Play.Sprite(p).color.a));
        Assert.Equal(1, play.Count("sound WellDone"));
        Assert.True(Play.Get("Par1").particleSystem.isPlaying && Play.Get("Par2").particleSystem.isPlaying);
        Assert.Equal(4.32f, Play.At("BtnNext").x, 3);
        play.Do("click BtnNext");
        Assert.Contains("level 6", play.Said);
    }

    [Fact]
    public void AToolDroppedOutsideTheBoxGoesHomeAndStaysDraggable()
    {
        // Dropping at 0, 0 misses the box, so the hammer returns to its starting point and its
        // picture stays hidden.
        new Play(5).Do("click Btn", "down Hammer", "move 0 0 3", "wait 0.2", "up");
        Assert.Equal(-0.2803532f, Play.At("Hammer").x, 4);
        Assert.Equal(1.508568f, Play.At("Hammer").y, 4);
        Assert.Equal(0f, Play.Sprite("HammerInb").color.a);
        // Releasing with no wait after a missed drop must still let the same tool be dragged into
        // the box.
        new Play(5).Do("click Btn", "down Hammer", "move 0 0 3", "up").Do(IntoTheBox("Hammer"));
        Assert.Equal(1f, Play.Sprite("HammerInb").color.a);
    }

    [Fact]
    public void NextShowsOnlyWhenEveryFlagIsSet()
    {
        // Take(7) leaves out only Welder, so no WellDone plays and BtnNext stays at x 10.
        var play = new Play(5).Do("click Btn").Do(IntoTheBox(Tools.Take(7).ToArray())).Do("wait 0.5");
        Assert.Equal(0, play.Count("sound WellDone"));
        Assert.Equal(10f, Play.At("BtnNext").x);
        play.Do(IntoTheBox("Welder")).Do("wait 0.1");
        Assert.Equal(1, play.Count("sound WellDone"));
    }

    [Fact]
    public void BackAndEscapeLoadLevelThree()
    {
        Assert.Contains("level 3", new Play(5).Do("click BackBtn").Said);
        Assert.Contains("level 3", new Play(5).Do("key Escape").Said);
    }
}
