using UnityEngine;
using Xunit;

public class CartoonTests
{
    static PlayerController Blob
    {
        get { return PlayerController.instance; }
    }

    static GameObject TouchCloud(string cloud, float dx = 0)
    {
        Play.ClearObstacles();
        GameObject touched = Play.Touch(cloud, dx);
        // Two frames of 1/60 s cover at least one 0.02 s fixed step, so the touch's trigger has
        // been sent before the caller checks.
        Play.Wait(2 * PlayerLoop.FrameTime);
        return touched;
    }

    [Fact]
    public void CartoonCloudsBounceHealBurnFreezeAndBlowAndEachDropsACandy()
    {
        Play.StartStyle(GameStyle.Cartoon);
        float score = GameControl.instance.score;
        GameObject normal = TouchCloud("NormalCloud", 0.3f);
        Play.Wait(0.5f);
        Assert.InRange(Blob.transform.position.x, -1f, -0.85f);
        // The upper bound allows for the score gained over the time waited since the touch (two
        // frames plus 0.5 s, about 0.53 s), rounded up to 0.6 s.
        Assert.InRange(GameControl.instance.score, score + 100, score + 100 + 0.6f * 33);
        Assert.Equal(0.8f, normal.transform.localScale.x, 3);
        Assert.Equal(100f, Blob.Hug);

        Blob.Hp = 50;
        TouchCloud("RainCloud");
        Play.Wait(PlayerLoop.FrameTime);
        Assert.Equal(70f, Blob.Hp);
        Assert.Equal(200f, Blob.Hug);

        TouchCloud("SunCloud");
        Assert.Equal(20f, Blob.Hp);
        Assert.Equal(2f, GameControl.instance.scrollspeed);
        Play.Wait(0.6f);
        Assert.Equal(3f, GameControl.instance.scrollspeed);

        // With full tilt, any movement after the freeze ends shows up as a larger x.
        Commands.Run("tilt 1");
        TouchCloud("ThunderCloud");
        float x = Blob.transform.position.x;
        Play.Wait(0.4f);
        Assert.True(GameControl.instance.isFreeze);
        // While frozen, x must stay the same to two decimals even though the tilt is held.
        Assert.Equal(x, Blob.transform.position.x, 2);
        Play.Wait(0.3f);
        Assert.False(GameControl.instance.isFreeze);
        Assert.True(Blob.transform.position.x > x);

        Commands.Run("tilt 0.5");
        TouchCloud("WindCloud");
        Play.Wait(0.5f);
        x = Blob.transform.position.x;
        Play.Wait(0.2f);
        Assert.True(Blob.isDizzy);
        Assert.True(Blob.transform.position.x < x);
        Assert.True(Blob.transform.rotation != Quaternion.identity);
        Play.Wait(1.5f);
        Assert.False(Blob.isDizzy);
        Assert.Contains("[StyleMeter Hug 500/1000]", Commands.Status());

        // No tilt and full Hp, so the run is still going after 2 s and the spawned clouds can be
        // counted.
        Commands.Run("tilt 0");
        Blob.Hp = 100;
        Play.Wait(2);
        Assert.True(GameControl.instance.isGameStart);
        int clouds = Play.Count("NormalCloud") + Play.Count("RainCloud") + Play.Count("SunCloud") + Play.Count("ThunderCloud") + Play.Count("WindCloud");
        Assert.True(clouds > 0);
    }

    [Fact]
    public void ANewerBounceStopsTheOlderOneAndOnlyItGivesControlBack()
    {
        Play.StartStyle(GameStyle.Cartoon);
        TiltMove move = Blob.MoveController;
        Blob.StartCoroutine(move.BounceRight());
        Play.Wait(0.1f);
        float x = Blob.transform.position.x;
        Assert.True(x > 0.3f);
        // The left bounce starts while the right one is still running.
        Blob.StartCoroutine(move.BounceLeft());
        Play.Wait(0.2f);
        Assert.False(move.isCanControl);
        Play.Wait(0.5f);
        Assert.True(move.isCanControl);
        // Ending 0.85 to 1 left of x shows that the right bounce stopped rather than adding its
        // own push.
        Assert.InRange(Blob.transform.position.x, x - 1f, x - 0.85f);
    }

    [Fact]
    public void AFullHugMeterBringsSupermanThenACartoonPortal()
    {
        Play.StartStyle(GameStyle.Cartoon, spawns: false);
        // At 900, one Candy fills the meter, which then resets to 0.
        Blob.Hug = 900;
        Play.Touch("Candy");
        Play.Wait(PlayerLoop.FrameTime * 2);
        Assert.Equal(0f, Blob.Hug);
        // Out of the way of the clouds that Superman drops
        Blob.transform.position = new Vector2(-3.1f, 3.2f);
        Assert.True(GameControl.instance.isCartoonDone);
        Assert.Equal(1, Play.Count("Superman"));

        // Checked once a second: clouds dropped within the first second, Superman still in view at
        // second 8, and both Superman and the portal absent after 14 s.
        for (int second = 0; second < 14; second++)
        {
            Play.Wait(1);
            if (second == 0)
            {
                Assert.InRange(Play.Count("NormalCloud") + Play.Count("RainCloud") + Play.Count("SunCloud") + Play.Count("ThunderCloud") + Play.Count("WindCloud"), 3, 6);
            }
            if (second == 8)
            {
                Assert.InRange(Play.Find("Superman(Clone)").transform.position.x, -1.9f, 1.9f);
            }
        }
        Assert.Equal(0, Play.Count("Superman"));
        Assert.Equal(0, Play.Count("CartoonPortal"));
        Assert.Equal(0f, Blob.Hug);
        Play.Wait(1.1f);
        Assert.Equal(1, Play.Count("CartoonPortal"));

        float score = GameControl.instance.score;
        Play.Touch("CartoonPortal");
        Play.Wait(PlayerLoop.FrameTime);
        Assert.True(GameControl.instance.score >= score + 1000);
        Assert.False(GameControl.instance.isCartoonDone);
        Assert.NotEqual(GameStyle.Cartoon, GameControl.instance.ActiveStyle);
    }
}
