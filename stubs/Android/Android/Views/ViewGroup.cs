// Stand-in for Android.Views.ViewGroup (Mono.Android): a view holding child views, in order.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views.Accessibility;

namespace Android.Views;

public partial class ViewGroup : View
{
	readonly List<View> children = [];

	public ViewGroup(Context context) : base(context)
	{
	}

	public ViewGroup(Context context, IAttributeSet? attrs) : base(context, attrs)
	{
	}

	protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}

	public int ChildCount => children.Count;

	public View? GetChildAt(int index) => index >= 0 && index < children.Count ? children[index] : null;

	public int IndexOfChild(View? child) => child == null ? -1 : children.IndexOf(child);

	public virtual void AddView(View child)
	{
		// Android throws IllegalStateException for a child that already has a parent; here it is
		// moved.
		child.Parent?.RemoveView(child);
		children.Add(child);
		child.Parent = this;
		if (WindowToken is { } token)
			child.AttachToWindow(token);
	}

	public virtual void RemoveView(View child)
	{
		if (children.Remove(child))
			child.Parent = null;
	}

	public override View? FindViewById(int id)
	{
		if (base.FindViewById(id) is { } self)
			return self;
		foreach (var child in children)
			if (child.FindViewById(id) is { } found)
				return found;
		return null;
	}

	/// <summary>A touch goes to the last child under it that takes it, else to this view.</summary>
	public override bool DispatchTouchEvent(MotionEvent e)
	{
		// Each event is hit-tested anew; Android sends a gesture's later events to the child that
		// took its Down.
		for (var i = children.Count - 1; i >= 0; i--) {
			var c = children[i];
			if (c.Visibility == ViewStates.Visible && e.GetX() >= c.Left && e.GetX() < c.Left + c.Width && e.GetY() >= c.Top && e.GetY() < c.Top + c.Height
				&& c.DispatchTouchEvent(e.Offset(-c.Left, -c.Top)))
				return true;
		}
		return base.DispatchTouchEvent(e);
	}

	public virtual bool OnRequestSendAccessibilityEvent(View child, AccessibilityEvent e) => Parent?.OnRequestSendAccessibilityEvent(this, e) ?? true;

	public virtual void ClearChildFocus(View child) => Parent?.ClearChildFocus(this);

	protected virtual bool DrawChild(Canvas canvas, View child, long drawingTime)
	{
		child.Draw(canvas);
		return false;
	}
}
