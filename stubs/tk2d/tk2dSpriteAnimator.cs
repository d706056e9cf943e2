// Replacement of 2D Toolkit (tk2d): sprite animation. A clip is known by its name and runs clipTime seconds
// (1 s unless the level says), then stops and calls AnimationCompleted once.
using System;
using UnityEngine;

public class tk2dSpriteAnimationClip
{
    public string name;
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public string defaultClip = "";
    public float clipTime = 1f;
    public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
    float elapsed;
    bool paused;

    public tk2dSpriteAnimationClip CurrentClip { get; private set; }
    public bool Paused { get { return paused; } }

    public void Play() { Play(defaultClip); }

    public void Play(string name)
    {
        CurrentClip = new tk2dSpriteAnimationClip { name = name };
        elapsed = 0;
        paused = false;
    }

    public bool IsPlaying(string name) { return CurrentClip != null && CurrentClip.name == name; }
    public void Pause() { paused = true; }
    public void Resume() { paused = false; }
    public void Stop() { CurrentClip = null; }

    public void StopAndResetFrame()
    {
        Stop();
        SetFrame(0);
    }

    // Frames run at the engine's 30 a second.
    public void SetFrame(int currFrame) { elapsed = currFrame * Engine.FrameTime; }

    void Update()
    {
        if (CurrentClip == null || paused)
            return;
        elapsed += Time.deltaTime;
        if (elapsed < clipTime - 1e-4f)
            return;
        var clip = CurrentClip;
        CurrentClip = null;
        if (AnimationCompleted != null)
            AnimationCompleted(this, clip);
    }
}
