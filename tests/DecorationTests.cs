/*
 * Checks the decoration and final screens through the Play helper. Each test starts a Play on a
 * level, optionally with an action that sets GameManager fields, and feeds it typed commands with
 * Do. It then reads sprites, positions and printed lines. Sprite names are asserted in
 * CurrentSprite's collection/sprite form, while Said and Count look at the printed sound and level
 * lines.
 */
using System.Linq;
using Xunit;

public class DecorationTests
{
    /// <summary>
    /// Repeats one click command: Clicks("LightBtn", 3) gives three of them, and each click runs
    /// two frames.
    /// </summary>
    static string[] Clicks(string button, int times) { return Enumerable.Repeat("click " + button, times).ToArray(); }

    [Fact]
    public void DecorationsAreChosenDraggedAndShownInTheFinal()
    {
        var play = new Play(7).Do(Clicks("LightBtn", 3)).Do(Clicks("AddonBtn", 2)).Do("click TyreBtn", "wait 0.5");
        Assert.NotEqual(0f, Play.Get("TyreBack").transform.localEulerAngles.z);
        Assert.True(Play.Get("TyreFrontParticle").particleSystem.isPlaying);
        play.Do("click StickerBtn", "down Addons", "move 1 1", "up");
        Assert.Equal("Light/Light (3)", Play.Sprite("Light").CurrentSprite);
        Assert.Equal(1f, Play.Sprite("Light").color.a);
        // Six select sounds are counted, one for each light, addon and sticker click: 3 + 2 + 1.
        Assert.Equal(6, play.Count("sound SelectSound"));
        Assert.Equal(1, play.Count("sound TyreSound"));
        // The wait lets the pending load reach its frame end, where LoadPending prints level 8
        // before building it.
        play.Do("click NextBtn", "wait 1");
        Assert.Contains("level 8", play.Said);
        // The choices made before Next carry over, and the dragged addon keeps its (1, 1) drop
        // point.
        Assert.Equal("Light/Light (3)", Play.Sprite("Light").CurrentSprite);
        Assert.Equal("Addons/Addon (2)", Play.Sprite("Addons").CurrentSprite);
        Assert.Equal(1f, Play.At("Addons").x, 4);
        Assert.Equal(1f, Play.At("Addons").y, 4);
        Assert.Equal("TyreBack/Tyre_2", Play.Sprite("TyreBack").CurrentSprite);
        Assert.Equal("TyreFront/Tyre_2", Play.Sprite("TyreFront").CurrentSprite);
        Assert.Equal("Sticker/Sticker (1)", Play.Sprite("Sticker").CurrentSprite);
        Assert.Equal(-1f, Play.At("Sticker").x, 4);
        Assert.Equal(-0.3f, Play.At("Sticker").y, 4);
        Assert.Equal(0f, Play.Sprite("Smiley").color.a);
        Assert.Equal("GamePlayCars/car_1_1", Play.Sprite("Car").CurrentSprite);
    }

    [Fact]
    public void EachSelectionWrapsAfterTen()
    {
        // Eleven light clicks wrap back to the first light. For smiley and tyre, the stored index
        // is back at 0 while the sprite shows the tenth.
        new Play(7).Do(Clicks("LightBtn", 11)).Do(Clicks("SmileyBtn", 10)).Do(Clicks("TyreBtn", 9));
        Assert.Equal("Light/Light (1)", Play.Sprite("Light").CurrentSprite);
        Assert.Equal("Smiley/Smily (10)", Play.Sprite("Smiley").CurrentSprite);
        Assert.Equal(0, GameManager.Instance.i_SelectedSmiley);
        Assert.Equal("TyreBack/Tyre_10", Play.Sprite("TyreBack").CurrentSprite);
        Assert.Equal(0, GameManager.Instance.i_SelectedTyre);
    }

    [Fact]
    public void WhatIsNotChosenStaysHiddenInTheFinal()
    {
        new Play(7).Do("click SmileyBtn", "click NextBtn", "wait 0.1");
        Assert.Equal(1f, Play.Sprite("Smiley").color.a);
        Assert.All(new[] { "Light", "Addons", "Sticker" }, name => Assert.Equal(0f, Play.Sprite(name).color.a));
    }

    [Fact]
    public void CarsThreeAndFourTakeTheSecondCollection()
    {
        // Cars 3 and 4 draw from GamePlayCar1 and car 2 from GamePlayCars, and the decorations'
        // positions change with the car.
        new Play(7, gm => gm.i_SelectedCar = 4).Do("wait 0.1");
        Assert.Equal("GamePlayCar1/car_4_1", Play.Sprite("Car").CurrentSprite);
        Assert.Equal(-1.736933f, Play.At("TyreBack").x, 4);
        new Play(8, gm => gm.i_SelectedCar = 3).Do("wait 0.1");
        Assert.Equal("GamePlayCar1/car_3_1", Play.Sprite("Car").CurrentSprite);
        Assert.Equal(0.45f, Play.At("Light").x, 4);
        new Play(8, gm => gm.i_SelectedCar = 2).Do("wait 0.1");
        Assert.Equal("GamePlayCars/car_2_1", Play.Sprite("Car").CurrentSprite);
    }

    [Fact]
    public void BackGoesToTheEngineOrAfterAWashToTheWash()
    {
        Assert.Contains("level 6", new Play(7).Do("click BackBtn").Said);
        Assert.Contains("level 4", new Play(7, gm => gm.b_IsWashScene = true).Do("click BackBtn").Said);
        Assert.Contains("level 4", new Play(7, gm => gm.b_IsWashScene = true).Do("platform Android", "key Escape").Said);
        // Escape only counts with the platform set to Android. Engine.Reset leaves LinuxPlayer, so
        // a plain Escape does not load level 6.
        Assert.DoesNotContain("level 6", new Play(7).Do("key Escape").Said);
    }

    [Fact]
    public void WallpapersStepThroughTwoCollectionsAndWrap()
    {
        // Five clicks stay in the first collection, the sixth moves to the second, and five more
        // wrap to wall_1.
        new Play(8).Do(Clicks("WallpaperBtn", 5));
        Assert.Equal("Wallpapers1/wall_5", Play.Sprite("Bg").CurrentSprite);
        var play = new Play(8).Do(Clicks("WallpaperBtn", 6));
        Assert.Equal("Wallpapers2/wall_6", Play.Sprite("Bg").CurrentSprite);
        play.Do(Clicks("WallpaperBtn", 5));
        Assert.Equal("Wallpapers1/wall_1", Play.Sprite("Bg").CurrentSprite);
    }

    [Fact]
    public void FinalButtonsDoWhatTheCodeSays()
    {
        Assert.Contains("ads: rate us", new Play(8).Do("click RateBtn").Said);
        Assert.Contains("level 4", new Play(8).Do("click BackBtn").Said);
        Assert.Contains("level 0", new Play(8).Do("click HomeBtn").Said);
        Assert.Contains("level 1", new Play(8).Do("click ReplayBtn").Said);
        Assert.Contains("level 4", new Play(8).Do("platform Android", "key Escape").Said);
    }
}
