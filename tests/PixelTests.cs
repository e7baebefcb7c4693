/*
 * Drives the pixel style through the Play helpers and the Commands text interface, then reads
 * state back from the blob, GameControl and the demon to check the style's rules. Each test begins
 * with Play.StartStyle, which restarts the engine from a save whose tutorials are marked seen. Two
 * tests pass spawns: false so that only objects the test places can reach the blob. Tap sends a
 * screen x through the command layer and waits two frames. Place puts a prefab in the blob's
 * column at a chosen height.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PixelTests
{
    static PlayerController Blob
    {
        get { return PlayerController.instance; }
    }

    static void Tap(float x)
    {
        Commands.Run("tap " + x);
        // Waiting two frame times lets the tapped lane show up in isOnGrid and the position before
        // the caller asserts on them.
        Play.Wait(2 * PlayerLoop.FrameTime);
    }

    static GameObject Place(string prefab, float y)
    {
        // The x is copied from the blob so the clone shares its lane; only the height comes from
        // the caller.
        return Object.Instantiate(Scenes.Prefabs[prefab], new Vector3(Blob.transform.position.x, y, 0), Quaternion.identity);
    }

    [Fact]
    public void APixelStageShootsDrainsMpTakesPickupsAndFightsTheDemon()
    {
        Play.StartStyle(GameStyle.Pixel);
        Assert.Equal(3, Blob.isOnGrid);
        // A tap at x 300 moves the blob one lane right, from lane 3 at x 0 to lane 4 at 1.124.
        Tap(300);
        Assert.Equal(4, Blob.isOnGrid);
        Assert.Equal(1.124f, Blob.transform.position.x);
        Assert.Contains("[StyleMeter MP 94]", Commands.Status());

        float mp = Blob.Mp;
        int bullets = Play.Count("WaterBullet");
        Play.Wait(1);
        // Between 4 and 6 new bullets in one second leaves room for frame timing.
        Assert.InRange(Play.Count("WaterBullet") - bullets, 4, 6);
        Play.Wait(1);
        // Over the two waited seconds MP must fall by exactly 2 × 6.25 = 12.5.
        Assert.Equal(mp - 2 * 6.25f, Blob.Mp);

        // Obstacles are removed and Hp or Mp is set to 50 so that each pickup's effect is seen
        // alone: the pool raises Hp from 50 to 75 and the potion raises Mp from 50 to 75.
        Play.ClearObstacles();
        Blob.Hp = 50;
        Play.Touch("WaterPool");
        Play.Wait(0.1f);
        Assert.Equal(75f, Blob.Hp);
        Blob.Mp = 50;
        Play.Touch("Potion");
        Play.Wait(0.1f);
        Assert.Equal(75f, Blob.Mp);
        float score = GameControl.instance.score;
        Play.Touch("Flower");
        Play.Wait(0.1f);
        // The flower adds 100, with up to 4 points of slack for the 0.1 s wait.
        Assert.InRange(GameControl.instance.score, score + 100, score + 104);

        // A tap at x 60 moves the blob one lane left, back to lane 3.
        Tap(60);
        Assert.Equal(3, Blob.isOnGrid);
        Play.Wait(2);
        Assert.True(Scenes.Demon.activeInHierarchy);
        DemonControl demon = Scenes.Demon.GetComponent<DemonControl>();
        Play.Wait(1.5f);
        // After 1.5 s the demon has lost Hp, and its Hp stays a multiple of 10; the slider must
        // equal Hp divided by 1000.
        Assert.True(demon.Hp < 1000 && demon.Hp % 10 == 0);
        Assert.Equal(demon.Hp / 1000, demon.slide.GetComponent<UnityEngine.UI.Slider>().value);
        Assert.True(Play.Count("Fire") > 0);

        // A water pool dropped on the demon is destroyed within 0.1 s, and at least one lava pool
        // exists afterward.
        GameObject water = Object.Instantiate(Scenes.Prefabs["WaterPool"], Scenes.Demon.transform.position, Quaternion.identity);
        Play.Wait(0.1f);
        Assert.True(water == null);
        Assert.True(Play.Count("LavaPool") > 0);

        // With MP at zero and 0.3 s to settle, no bullet created during the next second may exist;
        // the snapshot excludes bullets that were already there.
        Blob.Mp = 0;
        Play.Wait(0.3f);
        HashSet<GameObject> before = new HashSet<GameObject>(PlayerLoop.Objects);
        Play.Wait(1);
        Assert.DoesNotContain(PlayerLoop.Objects, obj => obj.name == "WaterBullet(Clone)" && !before.Contains(obj));

        Blob.Hp = 100;
        Play.Touch("Fire");
        Play.Wait(2 * PlayerLoop.FrameTime);
        // Touching fire costs 6.25 Hp within two frames.
        Assert.Equal(100 - 6.25f, Blob.Hp);

        // Touching lava ends the run.
        Play.Touch("LavaPool");
        Play.Wait(0.1f);
        Assert.False(GameControl.instance.isGameStart);
    }

    [Fact]
    public void LaneTapsStopAtTheEdges()
    {
        Play.StartStyle(GameStyle.Pixel, spawns: false);
        // Three right taps from lane 3 would reach lane 6, but the blob stops at lane 5, at x
        // 2.248; five left taps from there stop at lane 1.
        for (int tap = 0; tap < 3; tap++)
        {
            Tap(359);
        }
        Assert.Equal(5, Blob.isOnGrid);
        Assert.Equal(2.248f, Blob.transform.position.x);
        for (int tap = 0; tap < 5; tap++)
        {
            Tap(0);
        }
        Assert.Equal(1, Blob.isOnGrid);
        Assert.Equal(-2.248f, Blob.transform.position.x);
    }

    [Fact]
    public void TheDemonDropsItsTreasureAndPortalOnce()
    {
        Play.StartStyle(GameStyle.Pixel, spawns: false);
        // Four seconds in the pixel style bring the demon in, even with no spawns.
        Play.Wait(4);
        DemonControl demon = Scenes.Demon.GetComponent<DemonControl>();
        Assert.True(Scenes.Demon.activeInHierarchy);
        // Setting Hp to 0 directly must leave exactly one treasure and one portal.
        demon.Hp = 0;
        Play.Wait(0.5f);
        Assert.False(Scenes.Demon.activeInHierarchy);
        Assert.Equal(1, Play.Count("Treasure"));
        Assert.Equal(1, Play.Count("PixelPortal"));

        float score = GameControl.instance.score;
        Play.Touch("Treasure");
        Play.Wait(0.1f);
        // The treasure is worth 10000 and the portal another 1000, each with 10 points of slack;
        // taking the portal also leaves the pixel style.
        Assert.InRange(GameControl.instance.score, score + 10000, score + 10010);
        Play.Touch("PixelPortal");
        Play.Wait(0.1f);
        Assert.InRange(GameControl.instance.score, score + 11000, score + 11010);
        Assert.NotEqual(GameStyle.Pixel, GameControl.instance.ActiveStyle);
    }

    [Fact]
    public void AFlowerGrowsAfterFiveBulletsAndFireBurnsIt()
    {
        Play.StartStyle(GameStyle.Pixel, spawns: false);
        FlowerControl flower = Place("Flower", -4).GetComponent<FlowerControl>();
        SpriteRenderer sprite = flower.GetComponent<SpriteRenderer>();
        // Placed at y −4, the flower is hit by the blob's bullets. By 1.5 s it shows the grown
        // sprite, and one second later it is gone and has scored 1000, with 40 points of slack.
        Assert.Equal("FlowerLittle", sprite.sprite.name);
        Play.Wait(1.5f);
        Assert.Equal("FlowerMany", sprite.sprite.name);
        float score = GameControl.instance.score;
        Play.Wait(1);
        Assert.True(flower == null);
        Assert.InRange(GameControl.instance.score, score + 1000, score + 1040);

        GameObject burnt = Place("Flower", -4);
        // Fire in the same spot destroys the flower within 0.1 s.
        Place("Fire", -4);
        Play.Wait(0.1f);
        Assert.True(burnt == null);
    }
}
