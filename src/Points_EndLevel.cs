/*
 * Counts points through AddPoints and shows them every LateUpdate. Once done is set, which Timer
 * does when its countdown reaches zero, the end-of-level steps run a single time, guarded by
 * completed. They stop Timer, swap the GUI for finishedGUI and store a per-level best score in
 * PlayerPrefs. They then unlock the next level if the score meets SharedSettings.LevelTarget.
 */
using System;
using UnityEngine;
[Serializable]
public class Points_EndLevel : MonoBehaviour
{
    public bool done;
    public bool completed;
    public GameObject finishedGUI;
    public GUIText guiPoints;
    private int m_CurLevel;
    private int m_Max;
    private int m_Cur;
    public int points;
    public virtual void Awake()
    {
        // LateUpdate writes to this every frame, so GUI/Points must exist when the scene wakes.
        guiPoints = (GUIText)GameObject.Find("GUI/Points").GetComponent(typeof(GUIText));
    }

    public virtual void AddPoints()
    {
        points++;
    }

    public virtual void LateUpdate()
    {
        guiPoints.text = "击毙: " + points.ToString();
        if ((done) && (!completed))
        {
            completed = true;
            ((Timer)GameObject.Find("MainScripts").GetComponent(typeof(Timer))).EndTimer();
            GameObject.Find("GUI").SetActiveRecursively(false);
            finishedGUI.SetActiveRecursively(true);
            //unlock next
            m_CurLevel = PlayerPrefs.GetInt("curLevel", 1);
            // Best score for the current level, stored under "maxLevel_" plus the level number.
            m_Max = PlayerPrefs.GetInt("maxLevel_" + m_CurLevel, 1);
            m_Cur = points;

            // Only a strictly higher score is saved, and m_Max keeps the earlier best, so the
            // label below shows the previous record.
            if (m_Cur > m_Max)
            {
                PlayerPrefs.SetInt("maxLevel_" + m_CurLevel, m_Cur);
            }

            ((GUIText)GameObject.Find("FinishedGUI/MaxPoints").GetComponent(typeof(GUIText))).text = "最好成绩：" + m_Max;
            ((GUIText)GameObject.Find("FinishedGUI/Points").GetComponent(typeof(GUIText))).text = "当前成绩：" + m_Cur;
            // Targets are indexed from zero: level 2 needs 10 points, and exactly 10 passes.
            if (m_Cur >= SharedSettings.LevelTarget[PlayerPrefs.GetInt("curLevel", 1) - 1])
            {
                ((GUIText)GameObject.Find("FinishedGUI/LevelComplete").GetComponent(typeof(GUIText))).text = "恭喜过关！";
                // activeNum only rises, so replaying an earlier level keeps later levels unlocked.
                PlayerPrefs.SetInt("activeNum", Math.Max(PlayerPrefs.GetInt("activeNum", 1), PlayerPrefs.GetInt("curLevel", 1) + 1));
            }
            else
                ((GUIText)GameObject.Find("FinishedGUI/LevelComplete").GetComponent(typeof(GUIText))).text = "继续努力！";

        }
    }
}
