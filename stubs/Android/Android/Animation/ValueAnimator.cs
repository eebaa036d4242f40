// Stand-in for Android.Animation.ValueAnimator (Mono.Android): an animation's progress, told to its
// update listeners.
namespace Android.Animation;

public class ValueAnimator : Java.Lang.Object
{
	public float AnimatedFraction { get; internal set; }

	public interface IAnimatorUpdateListener
	{
		void OnAnimationUpdate(ValueAnimator animation);
	}
}
