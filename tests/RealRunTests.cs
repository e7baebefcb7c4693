/*
 * Plays the Real style with tilt input and pickups, and follows a portal from that style into
 * another one. Each test restarts through Play.Start. Each test then reads HP, score, buffs and
 * open screens after waiting whole frames or seconds.
 */
using UnityEngine;
using Xunit;

public class RealRunTests
{
    /// <summary>
    /// Seen sets every FirstTime flag to false, so runs skip the tutorials; the pixel and spawn
    /// tests start from it too.
    /// </summary>
    public const string Seen = "{\"BestMeter\":0,\"FirstTimeCartoon\":false,\"FirstTimePixel\":false,\"FirstTimeClassic\":false,\"BestScore\":0}";

    static PlayerController Blob
    {
        get { return PlayerController.instance; }
    }

    [Fact]
    public void ARealRunSteersDrainsAndTakesEachPickup()
    {
        Play.Start(save: Seen);
        Play.StartRun();
        float hp = Blob.Hp;
        Play.Wait(0.5f);
        // HP drains during the half second; the check expects 30 × 0.2 = 6 lost, to one decimal
        // place.
        Assert.Equal(hp - 30 * 0.2f, Blob.Hp, 1);
        Assert.True(Play.Count("Trail") > 0);

        float score = GameControl.instance.score;
        Play.Touch("Bubble");
        Play.Wait(PlayerLoop.FrameTime);
        Assert.InRange(GameControl.instance.score, score + 100, score + 101);
        // One frame later the bubble has added 100 score and 15 HP, while the drain has taken one
        // more 0.2, so HP is hp − 31 × 0.2 + 15.
        Assert.Equal(hp - 31 * 0.2f + 15, Blob.Hp, 1);
        Assert.Equal(1, Play.Count("PopUp"));

        hp = Blob.Hp;
        Play.Touch("Oil");
        Play.Wait(PlayerLoop.FrameTime);
        // Oil costs 10 HP plus that frame's 0.2 drain, sets isOiled and raises the speed to 5; a
        // bubble taken while oiled adds no score.
        Assert.Equal(hp - 10.2f, Blob.Hp, 1);
        Assert.True(Blob.isOiled);
        Assert.Equal(5f, GameControl.instance.scrollspeed);
        score = GameControl.instance.score;
        Play.Touch("Bubble");
        Play.Wait(PlayerLoop.FrameTime);
        Assert.InRange(GameControl.instance.score, score, score + 1);
        // After 2 s the oil has worn off and the speed is back to 3.
        Play.Wait(2);
        Assert.False(Blob.isOiled);
        Assert.Equal(3f, GameControl.instance.scrollspeed);

        // The star sets invincibility and brings HP near 100. The shield shows fully opaque,
        // starts fading by 3.2 s, and disappears with the buff 2 s later.
        Play.Touch("Star");
        Play.Wait(PlayerLoop.FrameTime);
        Assert.True(Blob.isInvinc);
        Assert.InRange(Blob.Hp, 99, 100);
        Play.Wait(PlayerLoop.FrameTime);
        SpriteRenderer shield = Blob.FaceController.shield.GetComponent<SpriteRenderer>();
        Assert.True(shield.gameObject.activeInHierarchy);
        Assert.Equal(1f, shield.color.a);
        Play.Wait(3.2f);
        Assert.True(shield.color.a < 1f);
        Play.Wait(2);
        Assert.False(Blob.isInvinc);
        Assert.False(shield.gameObject.activeInHierarchy);

        // Tilting right for 90 frames must carry the blob off the right side. Its x never exceeds
        // 3.4, and at least once it jumps from above 2.8 to below −3, which means it wrapped to
        // the left.
        Commands.Run("tilt 1");
        bool wrapped = false;
        for (int frame = 0; frame < 90; frame++)
        {
            float x = Blob.transform.position.x;
            Play.Wait(PlayerLoop.FrameTime);
            Assert.True(Blob.transform.position.x <= 3.4f);
            wrapped |= x > 2.8f && Blob.transform.position.x < -3f;
        }
        Assert.True(wrapped);

        // A crack ends the run and opens GameOver.
        Play.Touch("Crack");
        Play.Wait(0.1f);
        Assert.False(GameControl.instance.isGameStart);
        Assert.True(Play.IsOpen("GameOver"));
    }

    [Fact]
    public void APortalTakenAt100MetersChangesTheStyleAndShowsItsFirstTutorial()
    {
        // This save leaves only the cartoon and pixel tutorials unseen, so whichever style the
        // portal picks shows its first tutorial.
        Play.Start(save: "{\"FirstTimeCartoon\":true,\"FirstTimePixel\":true,\"FirstTimeClassic\":false}");
        Play.StartRun();
        // Meters set just past 100 make exactly one portal appear within a frame.
        GameControl.instance.meters = 100.5f;
        Play.Wait(PlayerLoop.FrameTime);
        Assert.Equal(1, Play.Count("RealPortal"));

        float score = GameControl.instance.score;
        Blob.Hp = 40;
        // HP and position are changed before the portal so the reset can be seen: x goes back to
        // 0, and after the style screen closes HP, MP and Hug are 100, 100 and 0.
        Blob.transform.position = new Vector2(1, 3.2f);
        Play.Touch("RealPortal");
        Play.Wait(PlayerLoop.FrameTime);
        GameStyle style = GameControl.instance.ActiveStyle;
        Assert.NotEqual(GameStyle.Real, style);
        // The portal gives at least 1000 score, opens the style screen and fires the new style's
        // idle trigger.
        Assert.True(score + 1000 <= GameControl.instance.score);
        Assert.True(Play.IsOpen("StyleScreen"));
        Assert.True(GameControl.instance.isChangingStyle);
        Assert.Equal(0f, Blob.transform.position.x);
        Assert.Equal(style == GameStyle.Cartoon ? "CarIdle" : "PixIdle", Blob.GetComponent<Animator>().lastTrigger);
        Play.Wait(0.5f);
        // Half a second in, the old style's bubbles and trails are gone.
        Assert.Equal(0, Play.Count("Bubble") + Play.Count("Trail"));

        Play.Wait(0.6f);
        Assert.False(Play.IsOpen("StyleScreen"));
        Assert.False(GameControl.instance.isFreeze);
        Assert.Equal(100f, Blob.Hp);
        Assert.Equal(100f, Blob.Mp);
        Assert.Equal(0f, Blob.Hug);
        Assert.True(Play.IsOpen(style == GameStyle.Cartoon ? "CartoonTutorial" : "PixelTutorial"));
        Assert.True(Play.Find(style == GameStyle.Cartoon ? "Cartoon1" : "Pixel").activeSelf);
        Assert.False(Play.Find("Real1").activeSelf);
        // The collider width follows the new style: 0.75 for cartoon, 1.25 for pixel.
        Assert.Equal(style == GameStyle.Cartoon ? 0.75f : 1.25f, Blob.GetComponent<BoxCollider2D>().size.x);

        Play.Click("TutorOK");
        Play.Wait(3);
        // After the tutorial the speed is 3, and the new style's own obstacles spawn.
        Assert.Equal(3f, GameControl.instance.scrollspeed);
        int spawned = style == GameStyle.Cartoon
            ? Play.Count("RainCloud") + Play.Count("NormalCloud") + Play.Count("SunCloud") + Play.Count("ThunderCloud") + Play.Count("WindCloud")
            : Play.Count("Flower") + Play.Count("WaterPool") + Play.Count("LavaPool") + Play.Count("Potion");
        Assert.True(spawned > 0);
    }
}
