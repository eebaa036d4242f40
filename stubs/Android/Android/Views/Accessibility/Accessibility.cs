// Stand-in for Android.Views.Accessibility (Mono.Android): accessibility events, node info and the
// manager that says whether a screen reader explores by touch (none runs on this phone unless set).
using System;
using System.Collections.Generic;

namespace Android.Views.Accessibility;

[Flags]
public enum EventTypes
{
	ViewClicked = 1,
	ViewFocused = 8,
	WindowContentChanged = 2048,
}

public class AccessibilityEvent(EventTypes eventType) : Java.Lang.Object
{
	public EventTypes EventType { get; } = eventType;
}

public class AccessibilityNodeInfo : Java.Lang.Object
{
	public string? ContentDescription { get; set; }
	public string? Text { get; set; }
}

public class AccessibilityManager : Java.Lang.Object
{
	readonly List<ITouchExplorationStateChangeListener> listeners = [];
	bool touchExploration;

	public bool IsTouchExplorationEnabled
	{
		get => touchExploration;
		// Unlike Android, where this is read-only and follows the system screen reader, this stub
		// lets it be set and tells listeners at once.
		set {
			if (touchExploration == value)
				return;
			touchExploration = value;
			ITouchExplorationStateChangeListener[] now;
			lock (listeners)
				now = [.. listeners];
			foreach (var l in now)
				l.OnTouchExplorationStateChanged(value);
		}
	}

	public bool AddTouchExplorationStateChangeListener(ITouchExplorationStateChangeListener listener)
	{
		lock (listeners)
			listeners.Add(listener);
		return true;
	}

	public bool RemoveTouchExplorationStateChangeListener(ITouchExplorationStateChangeListener listener)
	{
		lock (listeners)
			return listeners.Remove(listener);
	}

	public interface ITouchExplorationStateChangeListener
	{
		void OnTouchExplorationStateChanged(bool enabled);
	}
}
