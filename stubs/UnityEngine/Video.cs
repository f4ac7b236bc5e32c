// Stand-in for the Unity engine's video player (UnityEngine.Video), plain: a clock, no pictures.
namespace UnityEngine.Video;

public class VideoClip : Object
{
    public double length;
}

// Its time advances while playing and stops at the clip's length, where playing ends.
public class VideoPlayer : Behaviour
{
    VideoClip current;
    public double time;
    public bool isPlaying;
    public VideoClip clip { get => current; set => (current, time) = (value, 0); }
    public void Play() => isPlaying = true;
    public void Pause() => isPlaying = false;
    public void Stop() => (isPlaying, time) = (false, 0);

    internal void Advance()
    {
        if (isPlaying && (time = System.Math.Min(time + Time.fixedDeltaTime, clip.length)) == clip.length)
        {
            isPlaying = false;
        }
    }
}
