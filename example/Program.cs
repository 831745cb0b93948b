// Plays the Unity engine's part for a level: builds the objects of the scene that the scripts
// find by name, calls Awake, then Update and LateUpdate every frame; other game scripts' part
// is starting the timer and a kill for each of the player's shots.
using System;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Roots of the level loaded last. LoadLevel destroys them with a delay of 0, so their destroy
    /// time equals Time.time. Find needs Time.time below that time, so it stops seeing the old
    /// objects at once and finds the new ones that share their names.
    /// </summary>
    private static GameObject[] roots = new GameObject[0];

    public static Points_EndLevel LoadLevel(int level)
    {
        foreach (GameObject root in roots)
            UnityEngine.Object.Destroy(root, 0);
        PlayerPrefs.SetInt("curLevel", level);
        GameObject gui = new GameObject("GUI");
        AddText(gui, "Points");
        AddText(gui, "TimerData");
        GameObject finishedGUI = new GameObject("FinishedGUI");
        AddText(finishedGUI, "MaxPoints");
        AddText(finishedGUI, "Points");
        AddText(finishedGUI, "LevelComplete");
        // Deactivated, so Find skips FinishedGUI and its texts until something reactivates them.
        finishedGUI.SetActiveRecursively(false);
        GameObject mainScripts = new GameObject("MainScripts");
        roots = new[] { gui, finishedGUI, mainScripts };
        Timer timer = (Timer)mainScripts.AddComponent(typeof(Timer));
        Points_EndLevel points = (Points_EndLevel)mainScripts.AddComponent(typeof(Points_EndLevel));
        // The fields are set before Awake is called, as the engine would have them from the scene,
        // and RunTimer comes after both Awake calls.
        points.finishedGUI = finishedGUI;
        timer.showTimeLeft = true;
        timer.timeAvailable = SharedSettings.ConfigTime;
        timer.Awake();
        points.Awake();
        timer.RunTimer();
        return points;
    }

    private static void AddText(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.AddComponent(typeof(GUIText));
    }

    public static string Text(string path)
    {
        // If nothing matches the path, Find gives null, and this line throws a
        // NullReferenceException.
        return ((GUIText)GameObject.Find(path).GetComponent(typeof(GUIText))).text;
    }

    public static void Frame(Points_EndLevel points, float deltaTime)
    {
        // Time.time only grows, so a Destroy delay runs out after that much summed frame time.
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        ((Timer)points.GetComponent(typeof(Timer))).Update();
        // LateUpdate follows the Timer's Update, the same order as in an engine frame.
        points.LateUpdate();
    }

    public static void Main(string[] args)
    {
        if (args.Length == 0)
            args = new[] { "1", "2", "5" };
        int level = int.Parse(args[0]);
        AudioClip shot = new AudioClip { length = 0.5f };
        for (int i = 1; i < args.Length; i++)
        {
            int kills = int.Parse(args[i]);
            Console.WriteLine("Level " + level + ", " + kills + " kills:");
            Points_EndLevel points = LoadLevel(level);
            Timer timer = (Timer)points.GetComponent(typeof(Timer));
            // The number of 0.02-second frames in the configured time, rounded down.
            int frames = (int)(SharedSettings.ConfigTime / 0.02f);
            for (int frame = 1; !points.completed; frame++)
            {
                // The kills are spread over the level, the last one before the time runs out.
                if (points.points < Math.Min(kills, (kills + 1) * frame / frames))
                {
                    // As a worked example, take 2 kills and 3000 frames. The integer 3 * frame /
                    // 3000 reaches 1 at frame 1000 and 2 at frame 2000, and Min holds the target
                    // at 2 afterwards, so each kill lands before the end.
                    points.AddPoints();
                    // A half-second shot sound for each kill.
                    HelpClass.PlayAudioClip2D(shot, 1f, 1f);
                }
                Frame(points, 0.02f);
                // Every 500 frames of 0.02 seconds, which is once per 10 seconds of game time.
                if (frame % 500 == 0)
                    Console.WriteLine("  " + timer.guiTimer.text + "  " + points.guiPoints.text);
            }
            Console.WriteLine("  " + Text("FinishedGUI/MaxPoints") + "  " + Text("FinishedGUI/Points") + "  " + Text("FinishedGUI/LevelComplete"));
            // A key that was never set reads as 1 here.
            Console.WriteLine("  maxLevel_" + level + " = " + PlayerPrefs.GetInt("maxLevel_" + level, 1) + ", activeNum = " + PlayerPrefs.GetInt("activeNum", 1));
        }
    }
}
