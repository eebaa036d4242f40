// Stand-in for Android.Widget's layouts, lists, spinners, images and toasts (Mono.Android): each
// keeps what is set on it; a spinner's selection and a list's scroll are reported to their listeners.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget;

public class FrameLayout : ViewGroup
{
	public FrameLayout(Context context) : base(context)
	{
	}

	public FrameLayout(Context context, IAttributeSet? attrs) : base(context, attrs)
	{
	}

	protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}
}

public class ImageView : View
{
	public ImageView(Context context) : base(context)
	{
	}

	protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}
}

public interface ISpinnerAdapter
{
	int Count { get; }
	View GetView(int position, View? convertView, ViewGroup parent);
	View GetDropDownView(int position, View? convertView, ViewGroup parent);
}

public class ArrayAdapter<T>(Context context, int textViewResourceId, IList<T> objects) : Java.Lang.Object, ISpinnerAdapter
{
	public Context Context { get; } = context;
	public int ItemLayout { get; } = textViewResourceId;
	public int Count => objects.Count;
	public T GetItem(int position) => objects[position];

	/// <summary>A row: a text view showing the item (the framework's one-line item layout).</summary>
	public virtual View GetView(int position, View? convertView, ViewGroup parent)
	{
		var view = convertView as TextView ?? new TextView(Context);
		view.Text = objects[position]?.ToString();
		return view;
	}

	public virtual View GetDropDownView(int position, View? convertView, ViewGroup parent) => GetView(position, convertView, parent);
}

public abstract class AdapterView : ViewGroup
{
	protected AdapterView(Context context) : base(context)
	{
	}

	public class ItemSelectedEventArgs(AdapterView parent, View? view, int position, long id) : EventArgs
	{
		public AdapterView Parent { get; } = parent;
		public View? View { get; } = view;
		public int Position { get; } = position;
		public long Id { get; } = id;
	}
}

public enum SpinnerMode
{
	Dialog = 0,
	Dropdown = 1,
}

public class Spinner : AdapterView
{
	ISpinnerAdapter? adapter;

	public Spinner(Context context, SpinnerMode mode) : base(context) => Mode = mode;

	public SpinnerMode Mode { get; }
	public int SelectedItemPosition { get; private set; } = -1;

	/// <summary>A new adapter shows its first item (Android tells ItemSelected of it once the spinner is laid out, which this phone does not do).</summary>
	public ISpinnerAdapter? Adapter
	{
		get => adapter;
		set {
			adapter = value;
			SelectedItemPosition = value?.Count > 0 ? 0 : -1;
		}
	}

	public event EventHandler<ItemSelectedEventArgs>? ItemSelected;

	/// <summary>Shows that item; choosing one (or a change of selection) tells ItemSelected.</summary>
	public void SetSelection(int position, bool animate)
	{
		if (position == SelectedItemPosition)
			return;
		SelectedItemPosition = position;
		if (position >= 0)
			ItemSelected?.Invoke(this, new ItemSelectedEventArgs(this, null, position, position));
	}
}

public enum ScrollState
{
	Idle = 0,
	TouchScroll = 1,
	Fling = 2,
}

public abstract class AbsListView : AdapterView
{
	IOnScrollListener? scrollListener;

	protected AbsListView(Context context) : base(context)
	{
	}

	public int FirstVisiblePosition { get; private set; }
	public int CacheColorHint { get; set; }
	public int Selector { get; private set; }

	public void SetOnScrollListener(IOnScrollListener? listener) => scrollListener = listener;
	public void SetSelector(int resID) => Selector = resID;

	/// <summary>Scrolls so that item is first on screen (the list's child views show from it on).</summary>
	public void SetSelection(int position)
	{
		FirstVisiblePosition = position;
		scrollListener?.OnScroll(this, position, ChildCount, ChildCount);
	}

	public interface IOnScrollListener
	{
		void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
		void OnScrollStateChanged(AbsListView view, [GeneratedEnum] ScrollState scrollState);
	}
}

public class ListView : AbsListView
{
	public ListView(Context context) : base(context)
	{
	}
}

public enum ToastLength
{
	Short = 0,
	Long = 1,
}

/// <summary>A short message over the app; this phone keeps those shown, in order.</summary>
public class Toast : Java.Lang.Object
{
	public static List<string> Shown { get; } = [];

	Toast(string text, ToastLength duration) => (Text, Duration) = (text, duration);

	public string Text { get; }
	public ToastLength Duration { get; }

	public static Toast MakeText(Context context, string text, ToastLength duration) => new(text, duration);

	public void Show()
	{
		lock (Shown)
			Shown.Add(Text);
	}
}
