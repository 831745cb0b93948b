/*
 * Measures level time from Time.time. RunTimer starts it, pausing moves startTime forward, and
 * EndTimer freezes the value. Update formats the time as minutes:seconds:hundredths into
 * GUI/TimerData. With showTimeLeft it counts down from timeAvailable, and at zero it sets done on
 * the Points_EndLevel on this object.
 */
using System;
using UnityEngine;

[Serializable]
public class Timer : MonoBehaviour
{
    public bool run;
    /// <summary>
    /// Starts true, so EndTimer before RunTimer does nothing.
    /// </summary>
    public bool end = true;
    public bool showTimeLeft;
    public float timeAvailable = 120f;
    public bool timeEnd;
    public float startTime;
    public float endTime;
    public float curTime;
    public string curStrTime;
    public bool pause;
    public GUIText guiTimer;
    public virtual void Awake()
    {
        guiTimer = (GUIText)GameObject.Find("GUI/TimerData").GetComponent(typeof(GUIText));
    }

    public virtual void PauseTimer(bool paused)
    {
        pause = paused;
    }

    public virtual void EndTimer()
    {
        // Repeat calls keep the first endTime.
        if (end) return;
        run = false;
        end = true;
        endTime = Time.time;
        curTime = endTime - startTime;
        int m = (int)(curTime / 60);
        int s = (int)(curTime % 60);
        // Hundredths of a second: 75.456 gives 01:15:45.
        int ms = (int)((curTime * 100) % 100);
        curStrTime = string.Format("{0:00}:{1:00}:{2:00}", m, s, ms);

    }

    public virtual void RunTimer()
    {
        run = true;
        end = false;
        startTime = Time.time;
    }

    public virtual void Update()
    {
        if (pause)
        {
            // Moving startTime by each paused frame leaves paused time out of the count.
            startTime += Time.deltaTime;
        }
        else
        {
            if (run)
                curTime = Time.time - startTime;
            else
                curTime = endTime - startTime;
            float shownTime = curTime;
            if (showTimeLeft)
            {
                //invert the curTime
                shownTime = timeAvailable - curTime;
                // Clamps at zero and sets done on every frame from then on;
                // Points_EndLevel.completed keeps its end steps to one run.
                if (!(shownTime > 0))
                {
                    timeEnd = true;
                    shownTime = 0;
                    ((Points_EndLevel)GetComponent(typeof(Points_EndLevel))).done = true;
                }

            }
            int m = (int)(shownTime / 60);
            int s = (int)(shownTime % 60);
            int ms = (int)((shownTime * 100) % 100);
            curStrTime = string.Format("{0:00}:{1:00}:{2:00}", m, s, ms);
            guiTimer.text = string.Empty + curStrTime;
        }
    }
}
