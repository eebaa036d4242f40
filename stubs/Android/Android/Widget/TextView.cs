// Stand-in for Android.Widget.TextView and EditText (Mono.Android): text, selection, hint, input
// type, filters, watchers and the look set on it, kept as set. Typing goes through EditableText;
// setting the text puts it in a new Editable with the cursor at its start, as Android does.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace Android.Widget;

public class TextView : View
{
	readonly List<ITextWatcher> watchers = [];
	IInputFilter[] filters = [];
	Editable editable;
	bool cursorToStart;

	public TextView(Context context) : this(context, null)
	{
	}

	public TextView(Context context, IAttributeSet? attrs) : base(context, attrs)
	{
		editable = NewEditable("");
	}

	/// <summary>Text whose changes move the cursor after them and are told to the watchers and TextChanged.</summary>
	Editable NewEditable(string text)
	{
		Editable? e = null;
		e = new Editable(() => filters,
			(start, before, after, old) => { foreach (var w in watchers.ToArray()) w.BeforeTextChanged(new Java.Lang.String(old), start, before, after); },
			(start, before, after) => {
				SelectionStart = SelectionEnd = cursorToStart ? 0 : Math.Min(start + after, e!.ToString().Length);
				cursorToStart = false;
				foreach (var w in watchers.ToArray()) w.OnTextChanged(e, start, before, after);
				TextChanged?.Invoke(this, new TextChangedEventArgs(e, start, before, after));
				foreach (var w in watchers.ToArray()) w.AfterTextChanged(e);
			}, text);
		return e;
	}

	/// <summary>
	/// The handle and ownership are ignored here, and a fresh view is built on the application
	/// context instead, whereas Mono.Android wraps the existing Java object that the handle names.
	/// </summary>
	protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : this(Android.App.Application.Context)
	{
	}

	public event EventHandler<TextChangedEventArgs>? TextChanged;

	public string? Text
	{
		get => editable.ToString();
		set => SetText(value, BufferType.Normal);
	}

	/// <summary>
	/// A plain TextView here also hands out an Editable, whereas Android's getEditableText gives
	/// null unless the text is held in an editable buffer.
	/// </summary>
	public IEditable EditableText => editable;
	public int SelectionStart { get; private set; }
	public int SelectionEnd { get; private set; }
	public bool HasSelection => SelectionStart != SelectionEnd;
	public string? Hint { get; set; }
	public TextUtils.TruncateAt? Ellipsize { get; set; }
	public GravityFlags Gravity { get; set; }
	/// <summary>
	/// Every view here starts with the text input class, whereas Android's plain TextView, having
	/// no editor, reports no input type at all.
	/// </summary>
	public InputTypes InputType { get; set; } = InputTypes.ClassText;
	public InputTypes RawInputType { get; private set; }
	public bool ShowSoftInputOnFocus { get; set; } = true;
	public bool SingleLine { get; private set; }
	public bool HorizontallyScrolling { get; private set; }
	public bool AllCaps { get; private set; }
	public bool TextIsSelectable { get; private set; }
	/// <summary>
	/// Both getter and setter use raw pixels on the paint here, whereas Android's
	/// setTextSize(float) takes scaled pixels (sp) and converts them before storing pixels.
	/// </summary>
	public float TextSize { get => Paint.TextSize; set => Paint.TextSize = value; }
	public Typeface Typeface { get; private set; } = Typeface.Default;
	public Color CurrentTextColor { get; private set; } = Color.Black;
	public Android.Content.Res.ColorStateList TextColors => new(CurrentTextColor);
	public Color CurrentHintTextColor { get; private set; } = Color.Gray;
	public PaintFlags PaintFlags { get => Paint.Flags; set => Paint.Flags = value; }
	public Paint Paint { get; } = new();
	public float LetterSpacing { get; set; }
	public (float Add, float Mult) LineSpacing { get; private set; } = (0, 1);
	public ActionMode.ICallback? CustomSelectionActionModeCallback { get; set; }

	public int Length() => editable.ToString().Length;

	/// <summary>A new Editable takes the text (one a listener was handed keeps what it held), the cursor goes to its start.</summary>
	public void SetText(string? text, BufferType type)
	{
		// The buffer type is ignored here, so every TextView keeps its text editable, whereas
		// Android stores Normal text in a plain, non-editable buffer.
		var old = editable.ToString();
		editable = NewEditable(old);
		cursorToStart = true;
		editable.Replace(0, old.Length, text ?? "");
	}

	public void SetSelection(int index) => SetSelection(index, index);

	public void SetSelection(int start, int stop)
	{
		if (start < 0 || stop > Length())
			throw new IndexOutOfBoundsException($"setSelection({start}, {stop}) out of range of {Length()}");
		(SelectionStart, SelectionEnd) = (start, stop);
	}

	public void AddTextChangedListener(ITextWatcher watcher) => watchers.Add(watcher);
	public IInputFilter[] GetFilters() => filters;
	public void SetFilters(IInputFilter[] filters) => this.filters = filters;
	public void SetTextColor(Color color) => CurrentTextColor = color;
	/// <summary>
	/// Only the default color is kept, so colors for pressed, disabled and other states are lost,
	/// whereas Android keeps the whole list and picks a color by the view's state.
	/// </summary>
	public void SetTextColor(Android.Content.Res.ColorStateList? colors) => CurrentTextColor = colors?.DefaultColor ?? Color.Black;
	public void SetHintTextColor(Color color) => CurrentHintTextColor = color;
	public void SetTextSize(ComplexUnitType unit, float size) => TextSize = TypedValue.ApplyDimension(unit, size, Context.Resources.DisplayMetrics);
	public void SetTypeface(Typeface? tf, TypefaceStyle style) => Typeface = Typeface.Create(tf?.FamilyName, style);
	public void SetSingleLine(bool singleLine) => SingleLine = singleLine;
	public void SetHorizontallyScrolling(bool whether) => HorizontallyScrolling = whether;
	public void SetRawInputType(InputTypes type) => RawInputType = type;
	public void SetAllCaps(bool allCaps) => AllCaps = allCaps;
	public void SetTextIsSelectable(bool selectable) => TextIsSelectable = selectable;
	public void SetLineSpacing(float add, float mult) => LineSpacing = (add, mult);

	public enum BufferType
	{
		Normal = 0,
		Spannable = 1,
		Editable = 2,
	}
}

public class EditText : TextView
{
	public EditText(Context context) : base(context)
	{
		Focusable = true;
		Clickable = true;
	}

	public EditText(Context context, IAttributeSet? attrs) : base(context, attrs)
	{
		Focusable = true;
		Clickable = true;
	}

	protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
	{
	}

	/// <summary>A tap on a text field focuses it.</summary>
	public override bool OnTouchEvent(MotionEvent e) => e.Action == MotionEventActions.Up ? RequestFocus() : base.OnTouchEvent(e);
}

public class Button : TextView
{
	public Button(Context context) : base(context) => Clickable = true;

	protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) => Clickable = true;
}

public class CompoundButton : Button
{
	IOnCheckedChangeListener? listener;
	bool isChecked;

	public CompoundButton(Context context) : base(context)
	{
	}

	public bool Checked
	{
		get => isChecked;
		set {
			if (isChecked == value)
				return;
			isChecked = value;
			listener?.OnCheckedChanged(this, value);
		}
	}

	public Android.Graphics.Drawables.Drawable? ButtonDrawable { get; set; }

	public void SetOnCheckedChangeListener(IOnCheckedChangeListener? listener) => this.listener = listener;

	public override bool OnTouchEvent(MotionEvent e)
	{
		// The state flips here on the touch's Up action, whereas Android flips it inside
		// performClick, so there a click made without a touch toggles it too.
		if (e.Action == MotionEventActions.Up)
			Checked = !Checked;
		return base.OnTouchEvent(e);
	}

	public interface IOnCheckedChangeListener
	{
		void OnCheckedChanged(CompoundButton buttonView, bool isChecked);
	}
}
