using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Starts the game as the engine would: loads scene 0, then runs a player's commands from standard
/// input until it ends.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "falling-blob");
        Directory.CreateDirectory(Application.persistentDataPath);
        Scenes.Register();
        SceneManager.LoadSceneAsync(0);
        PlayerLoop.RunFrame();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string answer = Commands.Run(line);
            if (answer != null)
            {
                Console.WriteLine(answer);
            }
        }
    }
}
