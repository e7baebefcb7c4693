/*
 * Checks how distance and buffs set the scroll speed, how the classic spawn table gives chances
 * and times, and that a spawn landing on an obstacle is removed. SetMeters writes the distance and
 * waits one frame so the speed is recomputed before the caller asserts. Emptying
 * WaveSpawner.Classic before StartRun keeps spawned obstacles out of the speed checks.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SpawnAndBuffRuleTests
{
    static void SetMeters(float meters)
    {
        GameControl.instance.meters = meters;
        Play.Wait(PlayerLoop.FrameTime);
    }

    [Fact]
    public void SpeedRampsByHundredMetersUpToFiveThenFiveAndAHalfPastAThousandWithoutBuffs()
    {
        Play.Start(save: RealRunTests.Seen);
        GameControl.instance.WaveSpawner.Classic = new ObstacleObject[0];
        Play.StartRun();
        Assert.Equal(3f, GameControl.instance.scrollspeed);
        // Meters of 150, 260, 370, 480 and 590 give speeds from 3.5 to 5. The speed rises 0.5 for
        // each 100 m and holds at 5 below 1000 m.
        float[] expected = { 3.5f, 4f, 4.5f, 5f, 5f };
        for (int step = 0; step < expected.Length; step++)
        {
            SetMeters(150 + 110 * step);
            Assert.Equal(expected[step], GameControl.instance.scrollspeed);
        }

        new BlackOilBuff().Activate();
        SetMeters(1001);
        // With oil active at 1001 m the speed is 7; once oil expires after 2.1 s it is 5.5.
        Assert.Equal(7f, GameControl.instance.scrollspeed);
        Play.Wait(2.1f);
        Assert.Equal(5.5f, GameControl.instance.scrollspeed);

        // A new run steps up again from 100 m, not from where the last run stopped.
        PlayerController.instance.Hp = 0;
        Play.Wait(0.1f);
        // Hp 0 ends the run, and Restart starts a fresh one so the ramp can be checked from its
        // beginning.
        Play.Click("Restart");
        Play.Wait(1.5f);
        SetMeters(150);
        Assert.Equal(3.5f, GameControl.instance.scrollspeed);
    }

    [Fact]
    public void ClassicChancesFollowDistanceAndSpawnTimesFollowSpeed()
    {
        Play.Start();
        ObstacleObject[] classic = GameControl.instance.WaveSpawner.Classic;
        // Rows are the classic assets in order, and columns are the chances at 99, 100 and 1000 m;
        // for example, the first asset drops from 90 to 80 at 100 m.
        int[][] chances = { new[] { 90, 80, 70 }, new[] { 20, 30, 40 }, new[] { 2, 3, 4 }, new[] { 5, 5, 5 } };
        float[] meters = { 99, 100, 1000 };
        for (int asset = 0; asset < classic.Length; asset++)
        {
            for (int distance = 0; distance < meters.Length; distance++)
            {
                GameControl.instance.meters = meters[distance];
                Assert.Equal(chances[asset][distance], classic[asset].PercentControl());
            }
        }

        GameControl.instance.scrollspeed = 4;
        // At speed 4 the spawn times are 0.2, 0.23, 0.25 and 0.25. At speed 0 the first turns
        // negative and the second grows, so the times depend on the speed.
        Assert.Equal(new[] { 0.2f, 0.23f, 0.25f, 0.25f }, System.Array.ConvertAll(classic, asset => asset.SpawnTime()));
        GameControl.instance.scrollspeed = 0;
        Assert.Equal(new[] { -0.05f, 0.2657143f, 0f, 0f }, System.Array.ConvertAll(classic, asset => asset.SpawnTime()));
    }

    [Fact]
    public void ABuffTakenAgainRenewsInsteadOfStackingAndGivesItsSpeedBack()
    {
        Play.Start(save: RealRunTests.Seen);
        GameControl.instance.WaveSpawner.Classic = new ObstacleObject[0];
        Play.StartRun();
        // Oil taken twice, 1.5 s apart, leaves one buff with its time reset to 2 s and the speed
        // at 5, not higher; at 3.4 s it is still active.
        new BlackOilBuff().Activate();
        Play.Wait(1.5f);
        new BlackOilBuff().Activate();
        Assert.Equal(5f, GameControl.instance.scrollspeed);
        Assert.Single(PlayerController.instance.ActBuff);
        Assert.Equal(2f, PlayerController.instance.ActBuff[0].TimeLeft);
        Play.Wait(1.9f);
        Assert.True(PlayerController.instance.isOiled);

        new InvincBuff().Activate();
        new InvincBuff().Activate();
        // Invincibility taken twice adds 1.5 once on top of oil's 5. When oil ends 0.2 s later,
        // 4.5 remains, and after 5 s both buffs are gone and the speed is 3.
        Assert.Equal(6.5f, GameControl.instance.scrollspeed);
        Play.Wait(0.2f);
        Assert.False(PlayerController.instance.isOiled);
        Assert.Equal(4.5f, GameControl.instance.scrollspeed);
        // HP is refilled so the run lasts through the 5 s wait.
        PlayerController.instance.Hp = 100;
        Play.Wait(5);
        Assert.Empty(PlayerController.instance.ActBuff);
        Assert.Equal(3f, GameControl.instance.scrollspeed);
    }

    [Fact]
    public void ASpawnLandingOnAnObstacleIsRemoved()
    {
        Play.Start(save: RealRunTests.Seen);
        Play.StartRun();
        Play.ClearObstacles();
        HashSet<GameObject> before = new HashSet<GameObject>(PlayerLoop.Objects);
        // Scaled 20× at y −8.5, the oil covers the area below the blob, and no new bubble survives
        // that second; once it is destroyed, new bubbles appear.
        GameObject blocker = Object.Instantiate(Scenes.Prefabs["Oil"], new Vector3(0, -8.5f, 0), Quaternion.identity);
        blocker.transform.localScale = new Vector3(20, 20, 1);
        Play.Wait(1);
        Assert.DoesNotContain(PlayerLoop.Objects, obj => obj.name == "Bubble(Clone)" && !before.Contains(obj));

        Object.Destroy(blocker);
        Play.Wait(1);
        Assert.Contains(PlayerLoop.Objects, obj => obj.name == "Bubble(Clone)" && !before.Contains(obj));
    }
}
