/*
 * Turns one typed line into an action on the running game and returns the text to print, or null
 * when there is nothing to say. Run splits the line into words and picks a command by its first
 * word. wait advances PlayerLoop frame by frame and then answers with Status. click looks up a
 * button that Scenes registered, checks that one of its screens is open, queues its press on
 * EventSystem.Pressed and runs one frame. tilt and tap write straight into Input, and Status
 * builds a text snapshot from Time, PlayerLoop, GameControl, PlayerController and the Scenes
 * registries.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a player does, typed one command a line: wait, click, tilt and tap.
/// </summary>
public static class Commands
{
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Splitting on spaces with empty entries dropped lets runs of spaces separate words. A
        // blank line, or one starting with #, gives null, so nothing is printed.
        if (words.Length == 0 || words[0].StartsWith("#"))
        {
            return null;
        }
        float value = 0;
        // hasValue is false when the second word is missing or is not a number in invariant format
        // (a dot as decimal point), so "wait abc" or a bare "tilt" falls to the default and
        // answers unknown command.
        bool hasValue = words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        switch (words[0])
        {
            // Each guard accepts its command only when its argument is usable. Of these commands,
            // only wait answers with the status, and it does so after its frames have run.
            case "wait" when hasValue:
                Wait(value);
                return Status();
            case "click" when words.Length > 1:
                return Click(words[1]);
            case "tilt" when hasValue:
                // Only x is set, clamped to -1..1, so "tilt 3" gives (1, 0, 0).
                Input.acceleration = new Vector3(Math.Clamp(value, -1, 1), 0, 0);
                return null;
            case "tap" when hasValue:
                // One Began touch replaces any current touches. Its x is the given pixel and its y
                // is half the screen height by integer division, so a height of 640 gives 320.
                Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(value, UnityEngine.Screen.height / 2) } };
                return null;
            default:
                return "unknown command: " + line.Trim();
        }
    }

    public static void Wait(float seconds)
    {
        // The frame count is seconds divided by the frame time, rounded to the nearest integer
        // with ties to even. A wait under half a frame, or a negative one, runs no frame.
        for (int frames = (int)Math.Round(seconds / PlayerLoop.FrameTime); frames > 0; frames--)
        {
            PlayerLoop.RunFrame();
        }
    }

    static string Click(string name)
    {
        Scenes.Button button;
        // Unknown names answer with a message instead of throwing. The dictionary holds only the
        // buttons wired by the scene built last.
        if (!Scenes.Buttons.TryGetValue(name, out button))
        {
            return "no button " + name;
        }
        // A button counts as on the screen when any of its screens is active in the hierarchy, so
        // TutorOK works from whichever tutorial panel is open.
        if (!button.On.Any(screen => screen.activeInHierarchy))
        {
            return "button " + name + " is not on the screen";
        }
        // The press is queued instead of run here, and the frame that follows lets EventSystem's
        // Update run it, as a tap would.
        EventSystem.Pressed.Enqueue(button.Press);
        PlayerLoop.RunFrame();
        return null;
    }

    public static string Status()
    {
        StringBuilder status = new StringBuilder();
        // Invariant culture keeps the decimal point a dot whatever the host locale.
        status.AppendFormat(CultureInfo.InvariantCulture, "time {0:0.00} s, scene {1}", Time.time, PlayerLoop.scene);
        GameControl game = GameControl.instance;
        // The style, and the game block below, appear only in scene 1 and only once a GameControl
        // instance exists.
        if (PlayerLoop.scene == 1 && game != null)
        {
            status.AppendFormat(", style {0}", game.ActiveStyle);
        }
        status.AppendLine();
        // Only open screens are listed, each with its labels' names and texts in the order Scenes
        // added them.
        foreach (GameObject screen in Scenes.Screens.Keys.Where(screen => screen.activeInHierarchy))
        {
            status.Append("screen ").Append(screen.name);
            foreach (Text text in Scenes.Screens[screen])
            {
                status.Append(" [").Append(text.name).Append(' ').Append(text.text).Append(']');
            }
            status.AppendLine();
        }
        if (PlayerLoop.scene == 1 && game != null)
        {
            PlayerController player = PlayerController.instance;
            // Values are rounded for the text: hp and mp to one decimal, hug and score to whole
            // numbers, speed to two decimals.
            status.AppendFormat(CultureInfo.InvariantCulture,
                "hp {0:0.0}, mp {1:0.0}, hug {2:0}, speed {3:0.00}, meters {4:0.0}, score {5:0}, best {6:0.0} m / {7:0}\n",
                player.Hp, player.Mp, player.Hug, game.scrollspeed, game.meters, game.score, game.BestMeters, game.BestScore);
            // isOnGrid is printed as the lane and the Animator's last trigger as the face. Buffs
            // are listed by their type names.
            status.AppendFormat(CultureInfo.InvariantCulture, "blob at {0}, lane {1}, face {2}, buffs [{3}], banner {4}\n",
                player.transform.position, player.isOnGrid, player.GetComponent<Animator>().lastTrigger,
                string.Join(" ", player.ActBuff.Select(buff => buff.GetType().Name)), AdManager.instance.isBannerShown ? "shown" : "hidden");
            if (Scenes.Demon.activeInHierarchy)
            {
                status.AppendFormat(CultureInfo.InvariantCulture, "demon at {0}, hp {1:0}\n", Scenes.Demon.transform.position, Scenes.Demon.GetComponent<DemonControl>().Hp);
            }
            status.Append("objects:");
            // Only active clones are counted, grouped by full name with (Clone) stripped, so three
            // active Candy(Clone) objects print " Candy x3".
            foreach (IGrouping<string, GameObject> group in PlayerLoop.Objects.Where(obj => obj.activeInHierarchy && obj.name.EndsWith("(Clone)")).GroupBy(obj => obj.name))
            {
                status.AppendFormat(" {0} x{1}", group.Key.Replace("(Clone)", ""), group.Count());
            }
            status.AppendLine();
        }
        // TrimEnd drops the final newline, so Program's WriteLine prints no blank line after the
        // status.
        return status.ToString().TrimEnd();
    }
}
