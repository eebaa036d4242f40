// Stand-in for Android.Graphics.Drawables (Mono.Android): drawables that keep their bounds, colours
// and states as set (this phone draws nothing).
using System.Collections.Generic;

namespace Android.Graphics.Drawables;

public abstract class Drawable : Java.Lang.Object
{
	public Rect Bounds { get; } = new();
	public virtual int IntrinsicWidth => -1;
	public virtual int IntrinsicHeight => -1;
	public (Color Color, PorterDuff.Mode Mode)? ColorFilter { get; private set; }
	public void SetBounds(int left, int top, int right, int bottom) => Bounds.Set(left, top, right, bottom);
	public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = (color, mode);
	public virtual void Draw(Canvas canvas) { }
}

public class ColorDrawable(Color color) : Drawable
{
	public Color Color { get; } = color;
}

/// <summary>A drawable the app's resources hold (a shape, blank unless it says otherwise).</summary>
public class ShapeDrawable(int width, int height) : Drawable
{
	public override int IntrinsicWidth => width;
	public override int IntrinsicHeight => height;
}

public class GradientDrawable : Drawable
{
	public Orientation GradientOrientation { get; private set; } = Orientation.TopBottom;
	public int[]? Colors { get; private set; }
	public void SetOrientation(Orientation orientation) => GradientOrientation = orientation;
	public void SetColors(int[]? colors) => Colors = colors;

	public enum Orientation
	{
		TopBottom = 0,
		LeftRight = 6,
	}
}

public class StateListDrawable : Drawable
{
	public List<(int[] StateSet, Drawable Drawable)> States { get; } = [];
	public void AddState(int[] stateSet, Drawable drawable) => States.Add((stateSet, drawable));
}
