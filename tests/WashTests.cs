/*
 * Tests the wash level, level 4. Its steps run in a fixed order: dust shower over six dirt spots,
 * tyre brush, soap strokes, the brush button, shower, towel and shiner. A step's tool gets its
 * ToolsDrag only after the previous step is finished. The static command arrays are joined in that
 * order, so a later array assumes the earlier ones have already run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WashTests
{
    /// <summary>
    /// These are pointer positions over the dirt; sweeping all six clears every Dirt sprite.
    /// </summary>
    static readonly string[] Spots = { "-1.25 2.67", "0.06 2.66", "1.21 2.51", "0.55 2.28", "2.74 2.76", "0.94 3.43" };
    static readonly string[] Dirt = { "DirtFirst", "DirtSecond", "DirtThird", "DirtFourth", "DirtFifth", "DirtSixth" };

    static string[] Scrub(int spots)
    {
        // Waits 1 second and presses DustShower, then moves to each of the first n spots and waits
        // 1 second on each. It never releases, so callers add "up". For example, Scrub(2) gives 6
        // commands.
        return new[] { "wait 1", "down DustShower" }.Concat(Spots.Take(spots).SelectMany(s => new[] { "move " + s + " 3", "wait 1" })).ToArray();
    }

    /// <summary>
    /// Begins with "up" to release the dust shower, then brushes the back tyre and the front tyre
    /// in turn.
    /// </summary>
    static readonly string[] Tyres = { "up", "wait 4", "down TyreBrush", "move -1.55 -1.15 3", "wait 7.5", "move 1.8 -1.15 3", "wait 7.5", "up" };
    /// <summary>
    /// Fourteen left-right pairs make 28 strokes; with the wait, the press and the release that
    /// comes to 31 commands.
    /// </summary>
    static readonly string[] Soap = new[] { "wait 4", "down Soap" }.Concat(Enumerable.Repeat(new[] { "move -2 0 3", "move 2 0 3" }, 14).SelectMany(m => m)).Concat(new[] { "up" }).ToArray();
    static readonly string[] Rest =
    {
        "wait 4", "click BrushBtn", "wait 9",
        "down Shower", "move 3 4.9 60", "move -3 4.9 120", "move 3 4.9 120", "move 0 4.9 60", "wait 1", "up",
        "wait 4", "down Towel", "move 0 0 10", "wait 7.5", "up",
        "wait 4", "down Shiner", "move 1 2 10", "wait 12.5", "up", "wait 4",
    };

    [Fact]
    public void TheWholeWashRunsStepByStep()
    {
        var play = new Play(4).Do(Scrub(6)).Do(Tyres);
        Assert.All(Dirt, d => Assert.True(Play.Sprite(d).color.a <= 0));
        Assert.True(Play.Sprite("TyreBackDust").color.a <= 0 && Play.Sprite("TyreFrontDust").color.a <= 0);
        play.Do(Soap);
        Assert.True(Engine.Objects.Count(o => o.name == "SoapPrefab(Clone)") > 60);
        Assert.Null(Play.Get("Soap"));
        play.Do(Rest);
        Assert.Null(Play.Get("SoapObjects"));
        Assert.True(Play.Sprite("WaterOnCar").color.a <= 0);
        Assert.Equal(6, play.Count("sound YeeeSound"));
        Assert.Equal(1, play.Count("sound GreatWorkSound"));
        Assert.Equal(50, Play.Get("Particle_1").particleSystem.emitted);
        Assert.Equal(3.99f, Play.At("Next").x, 2);
        Assert.Equal(-1.04f, Play.At("Next").y, 2);
        Assert.Equal("GamePlayCars/car_1_1", Play.Sprite("SelectedCar").CurrentSprite);
        play.Do("click Next");
        Assert.Equal(1, play.Count("level 7"));
    }

    [Fact]
    public void CarsThreeAndFourTakeTheSecondCollection()
    {
        // The before hook sets car 3, colour 2, so the sprite comes from the second collection and
        // the back tyre sits at a different x.
        new Play(4, gm => { gm.i_SelectedCar = 3; gm.i_SelectedColor = 2; }).Do("wait 0.1");
        Assert.Equal("GamePlayCar1/car_3_2", Play.Sprite("SelectedCar").CurrentSprite);
        Assert.Equal(-1.77513f, Play.At("TyreBack").x, 4);
    }

    [Fact]
    public void ScrubbingOffTheSpotsChangesNothing()
    {
        // Moves that miss the spots clear no dirt and leave BackLoading unmoved.
        new Play(4).Do("wait 1", "down DustShower", "move -3 0 3", "wait 2", "move 2 1 30", "up");
        Assert.All(Dirt, d => Assert.Equal(1f, Play.Sprite(d).color.a));
        Assert.Equal(-4.7f, Play.At("BackLoading").x, 4);
    }

    [Fact]
    public void AStepIsDoneOnlyWithItsLastSpotTyreOrStroke()
    {
        // Five of six spots do not finish the step: no YeeeSound plays and the tyre brush stays
        // without ToolsDrag.
        var play = new Play(4).Do(Scrub(5)).Do("up", "wait 4");
        Assert.Equal(0, play.Count("sound YeeeSound"));
        Assert.Null(Play.Get("TyreBrush").GetComponent<ToolsDrag>());
        // Skip(1) drops the first wait, so the shower is pressed again and swept over all six
        // spots.
        play.Do(Scrub(6).Skip(1).ToArray()).Do("up", "wait 4");
        Assert.Equal(1, play.Count("sound YeeeSound"));
        Assert.NotNull(Play.Get("TyreBrush").GetComponent<ToolsDrag>());
        Assert.Equal(6.632805f, Play.At("DustShower").x, 3);
        // Brushing only the back tyre adds no sound and leaves Soap without ToolsDrag.
        play.Do("down TyreBrush", "move -1.55 -1.15 3", "wait 7.5", "up", "wait 4");
        Assert.Equal(1, play.Count("sound YeeeSound"));
        Assert.Null(Play.Get("Soap").GetComponent<ToolsDrag>());
        // Tyres[2..] skips the leading "up" and wait. Soap[..22] covers the wait, the press and 20
        // moves (10 strokes), so the second sound is the tyres' and Soap remains.
        play.Do(Tyres[2..]).Do(Soap[..22]);
        Assert.Equal(2, play.Count("sound YeeeSound"));
        Assert.NotNull(Play.Get("Soap"));
        // The remaining 8 moves and the release finish the soap step and give the third sound.
        play.Do(Soap[22..]);
        Assert.Equal(3, play.Count("sound YeeeSound"));
    }

    [Fact]
    public void BackNextAndEscapeLoadTheLevelsTheCodeNames()
    {
        var play = new Play(4).Do("click BackBtn");
        Assert.Contains("level 3 is not part", play.Said);
        play = new Play(4).Do("platform Android", "key Escape");
        Assert.Contains("level 3 is not part", play.Said);
        play = new Play(4).Do("click Next");
        Assert.Contains("level 7", play.Said);
    }
}
