using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Starts the game through the example's own scenes and plays it with the example's commands.
/// </summary>
static class Play
{
    public static string SaveFolder;

    public static string SaveFile
    {
        get { return Path.Combine(SaveFolder, "Dataaaaa.dat"); }
    }

    /// <summary>
    /// A fresh start of the program on the scene, with a new save folder unless it keeps the last.
    /// </summary>
    public static void Start(int scene = 1, string save = null, bool keepSave = false, int seed = 7)
    {
        PlayerLoop.Reset();
        UnityEngine.Random.InitState(seed);
        if (!keepSave)
        {
            SaveFolder = Path.Combine(Path.GetTempPath(), "falling-blob-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(SaveFolder);
        }
        Application.persistentDataPath = SaveFolder;
        if (save != null)
        {
            File.WriteAllText(SaveFile, save);
        }
        Scenes.Register();
        SceneManager.LoadSceneAsync(scene);
        PlayerLoop.RunFrame();
    }

    public static void Click(string button)
    {
        Assert.Null(Commands.Run("click " + button));
    }

    public static void Wait(float seconds)
    {
        Commands.Wait(seconds);
    }

    /// <summary>
    /// Play, past the tutorial if it shows, until the blob has landed and the run goes.
    /// </summary>
    public static void StartRun()
    {
        Click("Play");
        Wait(1.5f);
        if (GameControl.instance.isTutoring)
        {
            Click("TutorOK");
        }
        Wait(0.1f);
    }

    /// <summary>
    /// A run that StyleControl switches to the style, as a portal does; the style's spawns may be left
    /// out, so that nothing but the test touches the blob.
    /// </summary>
    public static void StartStyle(GameStyle style, bool spawns = true)
    {
        Start(save: RealRunTests.Seen);
        if (!spawns && style == GameStyle.Cartoon)
        {
            GameControl.instance.WaveSpawner.Cartoon = new ObstacleObject[0];
        }
        else if (!spawns)
        {
            GameControl.instance.WaveSpawner.Pixel = new ObstacleObject[0];
        }
        StartRun();
        GameControl.instance.StyleController.StyleChange(style);
        Wait(1.1f);
        Assert.Equal(style, GameControl.instance.ActiveStyle);
    }

    public static bool IsOpen(string screen)
    {
        foreach (GameObject obj in Scenes.Screens.Keys)
        {
            if (obj.name == screen)
            {
                return obj.activeInHierarchy;
            }
        }
        throw new ArgumentException(screen);
    }

    /// <summary>
    /// Removes the spawned obstacles, so that none reaches the blob during a check.
    /// </summary>
    public static void ClearObstacles()
    {
        foreach (GameObject obj in PlayerLoop.Objects)
        {
            if (obj.tag == "Obstacles" && obj.name.EndsWith("(Clone)"))
            {
                UnityEngine.Object.Destroy(obj);
            }
        }
    }

    public static GameObject Find(string name)
    {
        foreach (GameObject obj in PlayerLoop.Objects)
        {
            if (obj.name == name)
            {
                return obj;
            }
        }
        return null;
    }

    public static int Count(string prefab)
    {
        int count = 0;
        foreach (GameObject obj in PlayerLoop.Objects)
        {
            if (obj.name == prefab + "(Clone)" && obj.activeInHierarchy)
            {
                count++;
            }
        }
        return count;
    }

    /// <summary>
    /// Puts a clone of the scene's prefab on the blob, as if it had scrolled into it.
    /// </summary>
    public static GameObject Touch(string prefab, float dx = 0)
    {
        Vector3 at = PlayerController.instance.transform.position + new Vector3(dx, 0, 0);
        return UnityEngine.Object.Instantiate(Scenes.Prefabs[prefab], at, Quaternion.identity);
    }
}
