/*
 * Xunit tests that load levels through Program.LoadLevel and advance them with Program.Frame. They
 * read GUI texts by path and check the Timer, Points_EndLevel, PlayerPrefs records, the HelpClass
 * layout helpers and 2D sound. PlayerPrefs, Time and the object list are static and carry over
 * from test to test. Each level load destroys the roots of the previous level before building new
 * ones.
 */
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time: the engine's state is static.
public class JobTests
{
    private static Timer TimerOf(Points_EndLevel points)
    {
        return (Timer)points.GetComponent(typeof(Timer));
    }

    /// <summary>
    /// Scores the kills up front, then runs ConfigTime * 2 frames of 0.5 seconds, which is exactly
    /// the configured time. The level must end on the last frame and not earlier.
    /// </summary>
    private static void PlayToEnd(Points_EndLevel points, int kills)
    {
        for (int i = 0; i < kills; i++)
            points.AddPoints();
        for (int frame = 1; frame <= SharedSettings.ConfigTime * 2; frame++)
        {
            Assert.False(points.completed);
            Program.Frame(points, 0.5f);
        }
        Assert.True(points.completed);
        // One more frame: the end of the level is handled once.
        Program.Frame(points, 0.5f);
        Assert.Equal("00:00:00", TimerOf(points).guiTimer.text);
        Assert.Null(GameObject.Find("GUI"));
    }

    [Fact]
    public void KillCounterShowsKills()
    {
        Points_EndLevel points = Program.LoadLevel(1);
        points.AddPoints();
        points.AddPoints();
        Program.Frame(points, 0.02f);
        // The counter text is read only after a frame has run.
        Assert.Equal("击毙: 2", Program.Text("GUI/Points"));
    }

    [Fact]
    public void ClockCountsUpHoldsWhilePausedAndKeepsFirstEnd()
    {
        Points_EndLevel points = Program.LoadLevel(1);
        Timer timer = TimerOf(points);
        timer.showTimeLeft = false;
        Program.Frame(points, 75.437f);
        // 75.437 seconds is expected to show as minutes 01, seconds 15 and hundredths 43.
        Assert.Equal("01:15:43", Program.Text("GUI/TimerData"));
        timer.PauseTimer(true);
        Program.Frame(points, 5f);
        timer.PauseTimer(false);
        timer.EndTimer();
        Program.Frame(points, 1f);
        timer.EndTimer();
        Program.Frame(points, 1f);
        // The 5 paused seconds and the frames after the first EndTimer must not be added. The
        // second EndTimer must not move the clock either.
        Assert.Equal("01:15:43", Program.Text("GUI/TimerData"));
    }

    [Fact]
    public void CountdownEndsLevelKeepsBestAndUnlocksNextOnTarget()
    {
        PlayerPrefs.SetInt("maxLevel_2", 4);
        PlayToEnd(Program.LoadLevel(2), 12);
        // The best score shown is the one stored before this run, 4, while the stored best becomes
        // 12. Reaching the target on level 2 sets activeNum to 3.
        Assert.Equal("最好成绩：4", Program.Text("FinishedGUI/MaxPoints"));
        Assert.Equal("当前成绩：12", Program.Text("FinishedGUI/Points"));
        Assert.Equal("恭喜过关！", Program.Text("FinishedGUI/LevelComplete"));
        Assert.Equal(12, PlayerPrefs.GetInt("maxLevel_2", 0));
        Assert.Equal(3, PlayerPrefs.GetInt("activeNum", 0));

        // Passing an earlier level again keeps the later levels unlocked.
        PlayToEnd(Program.LoadLevel(1), 3);
        Assert.Equal(3, PlayerPrefs.GetInt("activeNum", 0));

        PlayerPrefs.SetInt("activeNum", 1);
        // With 5 kills the target is missed, so the best of 12 and the reset activeNum of 1 stay
        // as they are.
        PlayToEnd(Program.LoadLevel(2), 5);
        Assert.Equal("最好成绩：12", Program.Text("FinishedGUI/MaxPoints"));
        Assert.Equal("继续努力！", Program.Text("FinishedGUI/LevelComplete"));
        Assert.Equal(12, PlayerPrefs.GetInt("maxLevel_2", 0));
        Assert.Equal(1, PlayerPrefs.GetInt("activeNum", 0));
    }

    [Fact]
    public void LayoutHelpersScaleToScreen()
    {
        Screen.width = 800;
        Screen.height = 400;
        Assert.Equal(new Rect(200, 200, 400, 100), HelpClass.ScrRect(0.25f, 0.5f, 0.5f, 0.25f));
        // The expected values fit a size scaled by the screen width: 0.125 * 800 = 100, times 2
        // for the width and times 1 for the height. With one size, the square is 100 by 100, and
        // ScrPos moves 50 in from its corner.
        Assert.Equal(new Rect(200, 200, 200, 100), HelpClass.ScrRect(0.25f, 0.5f, 0.125f, 2, 1));
        Assert.Equal(new Rect(200, 200, 100, 100), HelpClass.ScrRect(0.25f, 0.5f, 0.125f));
        Assert.Equal(new Vector2(250, 250), HelpClass.ScrPos(0.25f, 0.5f, 0.125f));
        Assert.Equal(new Rect(300, 100, 200, 200), HelpClass.ScrRectCenter(0.5f, 0.5f, 0.25f));
        // ScrRectCenter scales both sizes by the width (0.5 * 800 = 400 high), while
        // ScrRectCenter2 scales the height by the screen height (0.5 * 400 = 200). Both are
        // centred on (400, 200).
        Assert.Equal(new Rect(300, 0, 200, 400), HelpClass.ScrRectCenter(0.5f, 0.5f, 0.25f, 0.5f));
        Assert.Equal(new Rect(300, 100, 200, 200), HelpClass.ScrRectCenter2(0.5f, 0.5f, 0.25f, 0.5f));
    }

    [Fact]
    public void SoundPlaysAndIsGoneWhenTheClipEnds()
    {
        Points_EndLevel points = Program.LoadLevel(1);
        AudioClip clip = new AudioClip { length = 2f };
        AudioSource source = HelpClass.PlayAudioClip2D(clip, 0.5f, 0.75f);
        Assert.True(source.isPlaying);
        Assert.Same(clip, source.clip);
        Assert.Equal(0.5f, source.pitch);
        Assert.Equal(0.75f, source.volume);
        Program.Frame(points, 3.75f);
        // The expected values fit a lifetime of the clip's length divided by the pitch, 2 / 0.5 =
        // 4 seconds: the object is still there at 3.75 seconds and gone at 4.25.
        Assert.Same(source.gameObject, GameObject.Find("Fast Audio 2D"));
        Program.Frame(points, 0.5f);
        Assert.Null(GameObject.Find("Fast Audio 2D"));
    }
}
