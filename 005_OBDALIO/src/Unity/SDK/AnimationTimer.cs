/*
 * Measures how far a fixed-length animation has run since the timer was built, by Unity's game
 * clock; Factor passes 1 after Duration, SmoothFactor stays clamped.
 */
using UnityEngine;

namespace OBDALIO.Unity.SDK
{
  public class AnimationTimer
  {
    public readonly float StartTime;
    public readonly float Duration;

    public float ElapsedTime => Time.time - StartTime;
    public float Factor => ElapsedTime / Duration;
    public float SmoothFactor => Mathf.SmoothStep(0f, 1f, Factor);
    public bool IsRunning => ElapsedTime < Duration;

    public AnimationTimer(float duration)
    {
      Duration = duration;
      StartTime = Time.time;
    }
  }
}
