/*
 * Static game constants: a time value and per-level score targets.
 */
using System;
using UnityEngine;

[Serializable]
public class SharedSettings : MonoBehaviour
{
    [NonSerialized]
    static public int ConfigTime = 60;    
    [NonSerialized]
    static public int[] LevelTarget = {3, 10, 20, 30, 50, 600 };
}
