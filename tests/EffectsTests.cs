/*
 * Places ten objects with effect scripts through object lines and samples their state once a frame
 * for thirty frames. It then checks each effect's range or end value.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class EffectsTests
{
    [Fact]
    public void EachEffectAnimatesItsObject()
    {
        // ExitDialog must come first, because each object line sets its fields right after that
        // object is built, so the name is looked up then.
        var play = new Play(3).Do(
            "Cloud -4 2 CloudEffect initialx=-4 initialy=2 finalx=4 finaly=2 time=2",
            "ExitDialog 0 0 ExitDialog",
            "Lid 0 0 DhakanEffect angle=60 speed=30 time=1 targetObject=ExitDialog postActionName=NoBtnUp",
            "Star 1 1 tk2dSprite BlinkEffect", "Wheel 2 2 LoopRotate", "Fan 3 3 Rotation", "Btn2 0 1 ButtonEffect",
            "Tip 0 -1 ArrowEffect", "Down 1 -1 DownArrowEffect", "Pulse 2 -1 ScaleBtnEffect");
        var alphas = new HashSet<float>();
        var turns = new List<float>();
        var drops = new List<float>();
        var tips = new List<float>();
        var pulses = new List<float>();
        for (int frame = 0; frame < 30; frame++)
        {
            // 0.0333 seconds rounds to exactly one frame.
            play.Do("wait 0.0333");
            alphas.Add(Play.Sprite("Star").color.a);
            turns.Add(Play.Get("Btn2").transform.localEulerAngles.z);
            drops.Add(Play.At("Down").y);
            tips.Add(Play.Get("Tip").transform.localScale.x);
            pulses.Add(Play.Get("Pulse").transform.localScale.x);
        }
        Assert.Equal(new HashSet<float> { 0f, 1f }, alphas);
        Assert.True(turns.Min() < -4 && turns.Max() > 4 && turns.All(z => z >= -5 && z <= 5));
        Assert.True(drops.Min() < -1.15f && drops.All(y => y >= -1.2f && y <= -1f));
        Assert.True(tips.Min() < 0.99f && tips.All(x => x >= 0.98f && x <= 1f));
        Assert.True(pulses.Max() > 1.03f && pulses.All(x => x >= 1f && x <= 1.05f));
        // The cloud moves linearly from -4 to 4 over 60 frames; after 29 of them, x is -4 +
        // 8·29/60 ≈ -0.13.
        Assert.Equal(-4f + 8f * 29 / 60, Play.At("Cloud").x, 1);
        Assert.Equal(-43.5f, Play.Get("Wheel").transform.localEulerAngles.z, 0);
        Assert.Equal(-720f, Play.Get("Fan").transform.localEulerAngles.z, 0);
        Assert.Equal(29f, Play.Get("Lid").transform.localEulerAngles.z, 0);
        Assert.Equal(0f, Play.At("ExitDialog").x);
        play.Do("wait 1.1");
        Assert.True(Play.At("Cloud").x < -3.5f);
        Assert.Equal(60f, Play.Get("Lid").transform.localEulerAngles.z, 3);
        // Once the lid reaches 60 degrees, ExitDialog, its target with NoBtnUp as the post action,
        // sits at x -10.
        Assert.Equal(-10f, Play.At("ExitDialog").x, 3);
    }
}
