/*
 * Static helpers turn fractions of the screen into pixel rects and points for GUI layout, and play
 * an audio clip once on a temporary object. Most size arguments scale by Screen.width on both
 * axes, so squares stay square on any aspect ratio. ScrRectCenter2 and the first ScrRect scale
 * height by Screen.height instead.
 */
using System;
using UnityEngine;
[Serializable]
public class HelpClass : MonoBehaviour
{
    /// <summary>
    /// Each axis scales by its own screen side, so the shape stretches with the aspect ratio: (0.5,
    /// 0.5, 0.25, 0.1) on 800x600 gives (400, 300, 200, 60).
    /// </summary>
    public static Rect ScrRect(float x, float y, float wd, float ht)
    {
        return new Rect(x * Screen.width, y * Screen.height, wd * Screen.width, ht * Screen.height);
    }

    /// <summary>
    /// Both sides come from Screen.width times a ratio: size 0.1, xratio 2, yratio 1 on an 800-wide
    /// screen gives 160x80.
    /// </summary>
    public static Rect ScrRect(float x, float y, float size, float xratio, float yratio)
    {
        return new Rect(x * Screen.width, y * Screen.height, size * Screen.width * xratio, size * Screen.width * yratio);
    }

    /// <summary>
    /// Returns the centre of the square that ScrRect(x, y, size) yields, by adding half its
    /// width-based side to both coordinates.
    /// </summary>
    public static Vector2 ScrPos(float x, float y, float size)
    {
        return new Vector2(x * Screen.width + size * Screen.width * 0.5f, y * Screen.height + size * Screen.width * 0.5f);
    }

    public static Rect ScrRect(float x, float y, float size)
    {
        return new Rect(x * Screen.width, y * Screen.height, size * Screen.width, size * Screen.width);
    }

    public static Rect ScrRectCenter(float x, float y, float size)
    {
        // Height and y offset scale by Screen.width, so the square rect is centred on any screen.
        return new Rect(x * Screen.width - size * Screen.width * 0.5f, y * Screen.height - size * Screen.width * 0.5f, size * Screen.width, size * Screen.width);
    }

    /// <summary>
    /// Separate width and height, both scaled by Screen.width.
    /// </summary>
    public static Rect ScrRectCenter(float x, float y, float xsize, float ysize)
    {
        return new Rect(x * Screen.width - xsize * Screen.width * 0.5f, y * Screen.height - ysize * Screen.width * 0.5f, xsize * Screen.width, ysize * Screen.width);
    }

    public static Rect ScrRectCenter2(float x, float y, float xsize, float ysize)
    {
        // Height and y offset use Screen.height, so the rect follows the aspect ratio.
        return new Rect(x * Screen.width - xsize * Screen.width * 0.5f, y * Screen.height - ysize * Screen.height * 0.5f, xsize * Screen.width, ysize * Screen.height);
    }

    public static AudioSource PlayAudioClip2D(AudioClip clip, float pitch, float volume)
    {
        GameObject audioObject = new GameObject("Fast Audio 2D");
        AudioSource source = (AudioSource)audioObject.AddComponent(typeof(AudioSource));
        source.pitch = pitch;
        source.clip = clip;
        source.volume = volume;
        source.Play();
        // The object is destroyed when the clip ends: pitch sets how fast it plays.
        UnityEngine.Object.Destroy(audioObject, clip.length / Math.Abs(pitch));
        // The caller may adjust the source until it is destroyed: a 2-second clip at pitch 2 lasts
        // 1 second.
        return source;
    }
}
