// Stand-in for Android.Views.Animations (Mono.Android): a view animation as set up (this phone
// shows no frames: started is all it records).
namespace Android.Views.Animations;

public enum Dimension
{
	Absolute = 0,
	RelativeToSelf = 1,
	RelativeToParent = 2,
}

public interface IInterpolator
{
}

public class LinearInterpolator : Java.Lang.Object, IInterpolator
{
}

public abstract class Animation : Java.Lang.Object
{
	public long Duration { get; set; }
	public int RepeatCount { get; set; }
	public IInterpolator? Interpolator { get; set; }
	public bool HasStarted { get; private set; }
	/// <summary>
	/// HasStarted turns true at once here; on Android, only when a first frame is drawn.
	/// </summary>
	public void Start() => HasStarted = true;
	public void Cancel() => HasStarted = false;
}

public class RotateAnimation(float fromDegrees, float toDegrees, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue) : Animation
{
	public float FromDegrees { get; } = fromDegrees;
	public float ToDegrees { get; } = toDegrees;
	public (Dimension Type, float Value) PivotX { get; } = (pivotXType, pivotXValue);
	public (Dimension Type, float Value) PivotY { get; } = (pivotYType, pivotYValue);
}
