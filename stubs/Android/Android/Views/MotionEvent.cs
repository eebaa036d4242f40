// Stand-in for Android.Views.MotionEvent, ActionMode and menus (Mono.Android): a touch (action and
// position), the text-selection action mode's callback and the menu it fills.
using System;
using System.Collections.Generic;

namespace Android.Views;

public enum MotionEventActions
{
	Down = 0,
	Up = 1,
	Move = 2,
	Cancel = 3,
	Outside = 4,
	HoverExit = 10,
}

public sealed class MotionEvent : Java.Lang.Object
{
	readonly float x, y;

	MotionEvent(MotionEventActions action, float x, float y, float rawX, float rawY)
	{
		Action = action;
		(this.x, this.y, RawX, RawY) = (x, y, rawX, rawY);
	}

	/// <summary>A touch at a point of the screen.</summary>
	public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new(action, x, y, x, y);

	public MotionEventActions Action { get; }
	public float RawX { get; }
	public float RawY { get; }
	public float GetX() => x;
	public float GetY() => y;

	/// <summary>The same touch in a child's coordinates.</summary>
	internal MotionEvent Offset(float dx, float dy) => new(Action, x + dx, y + dy, RawX, RawY);
}

public enum Keycode
{
	Unknown = 0,
}

public class ActionMode : Java.Lang.Object
{
	public interface ICallback
	{
		bool OnCreateActionMode(ActionMode mode, IMenu menu);
		bool OnPrepareActionMode(ActionMode mode, IMenu menu);
		bool OnActionItemClicked(ActionMode mode, IMenuItem item);
		void OnDestroyActionMode(ActionMode mode);
	}
}

public interface IMenu
{
	void Clear();
	void Close();
}

public interface IMenuItem
{
	int ItemId { get; }
}
