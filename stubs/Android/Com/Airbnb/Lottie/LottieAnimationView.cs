// Stand-in for Com.Airbnb.Lottie.LottieAnimationView (Com.Airbnb.Android.Lottie): plays an animation
// file; this phone shows no frames, so it keeps the file, loop, progress and whether it plays.
using System.Collections.Generic;
using Android.Animation;
using Android.Content;
using Android.Widget;

namespace Com.Airbnb.Lottie;

public class LottieAnimationView(Context context) : ImageView(context)
{
	readonly List<ValueAnimator.IAnimatorUpdateListener> listeners = [];

	public string? Animation { get; private set; }
	public bool IsLooping { get; private set; }
	public bool IsAnimating { get; private set; }
	public float Progress { get; set; }

	/// <summary>The loaded animation's length in milliseconds (0 while none is loaded).</summary>
	public long Duration { get; private set; }

	public void SetAnimation(string assetName) => Animation = assetName;
	public void Loop(bool loop) => IsLooping = loop;
	public void PlayAnimation() => IsAnimating = true;
	public void PauseAnimation() => IsAnimating = false;
	public void AddAnimatorUpdateListener(ValueAnimator.IAnimatorUpdateListener listener) => listeners.Add(listener);
	public void RemoveUpdateListener(ValueAnimator.IAnimatorUpdateListener listener) => listeners.Remove(listener);
}
