// Stand-in for Android.Views.View (Mono.Android): a view that keeps what is set on it (bounds,
// visibility, focus, accessibility, background ...). This phone draws nothing: a layout pass (after
// RequestLayout) tells the tree's ViewTreeObserver, and a touch runs the Touch handlers, then OnTouchEvent.
using System;
using System.Threading;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views.Accessibility;
using Android.Views.Animations;

namespace Android.Views;

public enum ViewStates
{
	Visible = 0,
	Invisible = 4,
	Gone = 8,
}

public enum LayerType
{
	None = 0,
	Software = 1,
	Hardware = 2,
}

[Flags]
public enum GravityFlags
{
	NoGravity = 0,
	CenterHorizontal = 1,
	Left = 3,
	Right = 5,
	CenterVertical = 16,
	Top = 48,
	Bottom = 80,
	Center = 17,
}

public enum FocusSearchDirection
{
	Backward = 1,
	Forward = 2,
	Left = 17,
	Up = 33,
	Right = 66,
	Down = 130,
}

public partial class View : Java.Lang.Object
{
	public const int NoId = -1;
	static int lastId;
	Android.OS.IBinder? windowToken;
	ViewTreeObserver? observer;
	AccessibilityDelegate? accessibilityDelegate;

	public View(Context context) => Context = context;

	public View(Context context, IAttributeSet? attrs) : this(context)
	{
	}

	public View(Context context, IAttributeSet? attrs, int defStyleAttr) : this(context)
	{
	}

	public View(Context context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : this(context)
	{
	}

	protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) => Context = Android.App.Application.Context;

	public Context Context { get; }
	public int Id { get; set; } = NoId;
	public ViewGroup? Parent { get; internal set; }
	public int Left { get; private set; }
	public int Top { get; private set; }
	public int Width { get; private set; }
	public int Height { get; private set; }
	public ViewStates Visibility { get; set; }
	public bool Focusable { get; set; }
	public bool Clickable { get; set; }
	public bool LongClickable { get; set; } = true;
	public bool IsFocused { get; private set; }
	public string? ContentDescription { get; set; }
	public int AccessibilityTraversalBefore { get; set; } = NoId;
	public Drawable? Background { get; set; }
	public float Elevation { get; set; }
	public LayerType LayerType { get; private set; }
	public bool WillNotDraw { get; private set; }
	public Animations.Animation? Animation { get; private set; }
	public (int Left, int Top, int Right, int Bottom) Padding { get; private set; }

	/// <summary>The root of the tree's observer (one per window, as Android has).</summary>
	public ViewTreeObserver ViewTreeObserver => Parent?.ViewTreeObserver ?? (observer ??= new());

	public Android.OS.IBinder? WindowToken => Parent?.WindowToken ?? windowToken;

	internal void AttachToWindow(Android.OS.IBinder token)
	{
		windowToken = token;
		OnAttachedToWindow();
	}

	public static int GenerateViewId() => Interlocked.Increment(ref lastId);

	public event EventHandler<TouchEventArgs>? Touch;
	public event EventHandler<FocusChangeEventArgs>? FocusChange;
	public event EventHandler<LayoutChangeEventArgs>? LayoutChange;
	public event EventHandler? Click;

	public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);
	public void SetPadding(int left, int top, int right, int bottom) => Padding = (left, top, right, bottom);
	public void SetLayerType(LayerType layerType, Paint? paint) => LayerType = layerType;
	public void SetWillNotDraw(bool willNotDraw) => WillNotDraw = willNotDraw;
	public void SetAccessibilityDelegate(AccessibilityDelegate? @delegate) => accessibilityDelegate = @delegate;
	public float GetY() => Top;
	public void StartAnimation(Animations.Animation animation) => (Animation = animation).Start();
	public virtual void Invalidate() { }

	/// <summary>Asks for a layout pass, which the main thread runs next, as Android's choreographer does.</summary>
	public void RequestLayout()
	{
		var observer = ViewTreeObserver;
		// Only the observer's listeners run, and no view is measured or placed again; Android's
		// pass lays out the tree before telling them.
		Android.App.Application.SynchronizationContext.Post(_ => observer.DispatchOnGlobalLayout(), null);
	}

	/// <summary>Places the view (its parent's layout pass): size and layout changes are reported.</summary>
	public void Layout(int l, int t, int r, int b)
	{
		var (oldL, oldT, oldW, oldH) = (Left, Top, Width, Height);
		(Left, Top, Width, Height) = (l, t, r - l, b - t);
		if (Width != oldW || Height != oldH)
			DispatchSizeChanged(Width, Height, oldW, oldH);
		// OnLayout always gets true, and it runs with the change listeners on every call, even
		// when the bounds stay the same; Android passes whether they moved and skips both when
		// nothing changed and no layout was requested.
		OnLayout(true, l, t, r, b);
		LayoutChange?.Invoke(this, new LayoutChangeEventArgs(l, t, r, b, oldL, oldT, oldL + oldW, oldT + oldH));
	}

	public AccessibilityNodeInfo CreateAccessibilityNodeInfo()
	{
		var info = new AccessibilityNodeInfo { ContentDescription = ContentDescription, Text = (this as Android.Widget.TextView)?.Text };
		if (accessibilityDelegate != null)
			accessibilityDelegate.OnInitializeAccessibilityNodeInfo(this, info);
		return info;
	}

	public void SendAccessibilityEvent(EventTypes eventType) => Parent?.OnRequestSendAccessibilityEvent(this, new AccessibilityEvent(eventType));

	public void GetLocationOnScreen(int[] location)
	{
		location[0] = Left + (Parent == null ? 0 : ScreenX(Parent));
		location[1] = Top + (Parent == null ? 0 : ScreenY(Parent));
	}

	static int ScreenX(View v) => v.Left + (v.Parent == null ? 0 : ScreenX(v.Parent));
	static int ScreenY(View v) => v.Top + (v.Parent == null ? 0 : ScreenY(v.Parent));

	/// <summary>The part of the window not covered by system bars: all of it on this phone.</summary>
	public void GetWindowVisibleDisplayFrame(Rect outRect) => outRect.Set(0, 0, Context.Resources.DisplayMetrics.WidthPixels, Context.Resources.DisplayMetrics.HeightPixels);

	public virtual View? FindViewById(int id) => id != NoId && Id == id ? this : null;

	public bool RequestFocus()
	{
		// Focusable and Visibility are not checked, and true always comes back; Android returns
		// false for a view that cannot take focus or is not visible.
		if (IsFocused)
			return true;
		(Context as Android.App.Activity)?.Window.Focus(this);
		IsFocused = true;
		OnFocusChanged(true, FocusSearchDirection.Forward, null);
		FocusChange?.Invoke(this, new FocusChangeEventArgs(true));
		return true;
	}

	public virtual void ClearFocus()
	{
		if (!IsFocused)
			return;
		IsFocused = false;
		if ((Context as Android.App.Activity)?.Window is { } window && window.CurrentFocus == this)
			window.Focus(null);
		Parent?.ClearChildFocus(this);
		OnFocusChanged(false, FocusSearchDirection.Forward, null);
		FocusChange?.Invoke(this, new FocusChangeEventArgs(false));
	}

	public bool PerformClick()
	{
		Click?.Invoke(this, EventArgs.Empty);
		return Click != null;
	}

	public virtual bool DispatchTouchEvent(MotionEvent e)
	{
		var args = new TouchEventArgs(true, e);
		if (Touch != null) {
			Touch(this, args);
			if (args.Handled)
				return true;
		}
		return OnTouchEvent(e);
	}

	/// <summary>
	/// Only an Up on a clickable view with Click handlers counts as handled; Android's View takes
	/// every event on a clickable view and clicks on Up even with no listener.
	/// </summary>
	public virtual bool OnTouchEvent(MotionEvent e) => Clickable && e.Action == MotionEventActions.Up && PerformClick();

	protected virtual void OnFocusChanged(bool gainFocus, [GeneratedEnum] FocusSearchDirection direction, Rect? previouslyFocusedRect) { }
	protected virtual void OnDraw(Canvas canvas) { }
	public virtual void Draw(Canvas canvas) => DispatchDraw(canvas);
	/// <summary>Android calls these through the view class's own (e.g. KeyboardView's public) OnDraw / OnSizeChanged.</summary>
	internal virtual void DispatchDraw(Canvas canvas) => OnDraw(canvas);
	internal virtual void DispatchSizeChanged(int w, int h, int oldw, int oldh) => OnSizeChanged(w, h, oldw, oldh);
	protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
	protected virtual void OnAttachedToWindow() { }
	protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }

	public class AccessibilityDelegate : Java.Lang.Object
	{
		public virtual void OnInitializeAccessibilityNodeInfo(View host, AccessibilityNodeInfo info)
		{
		}
	}

	public class TouchEventArgs(bool handled, MotionEvent e) : EventArgs
	{
		public bool Handled { get; set; } = handled;
		public MotionEvent? Event { get; } = e;
	}

	public class FocusChangeEventArgs(bool hasFocus) : EventArgs
	{
		public bool HasFocus { get; } = hasFocus;
	}

	public class LayoutChangeEventArgs(int left, int top, int right, int bottom, int oldLeft, int oldTop, int oldRight, int oldBottom) : EventArgs
	{
		public int Left { get; } = left;
		public int Top { get; } = top;
		public int Right { get; } = right;
		public int Bottom { get; } = bottom;
		public int OldLeft { get; } = oldLeft;
		public int OldTop { get; } = oldTop;
		public int OldRight { get; } = oldRight;
		public int OldBottom { get; } = oldBottom;
	}
}
