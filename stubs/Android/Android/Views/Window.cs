// Stand-in for Android.Views.Window, LayoutInflater and ViewTreeObserver (Mono.Android): an
// activity's window (its decor view and the focused view), the inflater that makes views from the
// app's layout files, and the tree's layout listeners.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Android.Views;

public class Window : Java.Lang.Object
{
	readonly Android.OS.Binder token = new();

	public Window(Context context)
	{
		Context = context;
		DecorView = new FrameLayout(context);
		var content = new FrameLayout(context) { Id = Android.Resource.Id.Content };
		DecorView.AddView(content);
		DecorView.AttachToWindow(token);
		var metrics = context.Resources.DisplayMetrics;
		DecorView.Layout(0, 0, metrics.WidthPixels, metrics.HeightPixels);
		content.Layout(0, 0, metrics.WidthPixels, metrics.HeightPixels);
	}

	public Context Context { get; }

	public ViewGroup DecorView { get; }

	public View? CurrentFocus { get; private set; }

	internal void Focus(View? view)
	{
		var old = CurrentFocus;
		if (old == view)
			return;
		CurrentFocus = view;
		old?.ClearFocus();
	}
}

public class LayoutInflater(Context context) : Java.Lang.Object
{
	/// <summary>
	/// Makes the view a layout file describes: its root element names the view class (an app class by
	/// its namespace, in lower case as the .NET Android build maps it, and name, or an android.widget /
	/// android.view class), made with the element's attributes; child elements become child views.
	/// </summary>
	public View Inflate(int resource, ViewGroup? root)
	{
		var view = Create(context.Resources.Xml(resource));
		root?.AddView(view);
		return view;
	}

	View Create(XElement element)
	{
		var name = element.Name.LocalName;
		var type = (name.Contains('.') ? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name, false, true)).FirstOrDefault(t => t?.Name == name[(name.LastIndexOf('.') + 1)..]) : null)
			?? typeof(View).Assembly.GetType("Android.Widget." + name) ?? typeof(View).Assembly.GetType("Android.Views." + name)
			?? throw new InflateException($"Binary XML: Error inflating class {name}");
		var attrs = new AttributeSet(element.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value));
		var view = (View)Activator.CreateInstance(type, context, attrs)!;
		if (attrs.GetAttributeValue(null, "id") is { } id && id.StartsWith("@+id/"))
			view.Id = View.GenerateViewId();
		foreach (var child in element.Elements())
			((ViewGroup)view).AddView(Create(child));
		return view;
	}

	public class InflateException(string message) : Java.Lang.Exception(message);
}

public class ViewTreeObserver : Java.Lang.Object
{
	readonly List<IOnGlobalLayoutListener> listeners = [];

	public void AddOnGlobalLayoutListener(IOnGlobalLayoutListener listener)
	{
		lock (listeners)
			listeners.Add(listener);
	}

	public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener listener)
	{
		lock (listeners)
			listeners.Remove(listener);
	}

	/// <summary>A layout pass has finished: every listener hears of it.</summary>
	public void DispatchOnGlobalLayout()
	{
		IOnGlobalLayoutListener[] now;
		lock (listeners)
			now = [.. listeners];
		foreach (var l in now)
			l.OnGlobalLayout();
	}

	public interface IOnGlobalLayoutListener
	{
		void OnGlobalLayout();
	}
}
