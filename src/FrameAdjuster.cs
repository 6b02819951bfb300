using UnityEngine;

/// <summary>
/// Slow motion on a finishing blow: Play slows the game's time down until End.
/// </summary>
public class FrameAdjuster : SingletonScene<FrameAdjuster>
{
    const float _slowTimeScale = 0.2f;

    bool _isPlaying;

    public bool _IsPlaying
    {
        get { return _isPlaying; }
    }

    public void Play(GameObject target)
    {
        _isPlaying = true;
        Time.timeScale = _slowTimeScale;
    }

    public void End()
    {
        _isPlaying = false;
        Time.timeScale = 1f;
    }
}
