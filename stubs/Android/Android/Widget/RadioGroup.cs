// Stand-in for Android.Widget.RadioGroup and RadioButton (Mono.Android): a group of radio buttons of
// which one at most is checked; a child gets an id if it has none, and checking one unchecks the others.
using System;
using Android.Content;
using Android.Views;

namespace Android.Widget;

public enum Orientation
{
	Horizontal = 0,
	Vertical = 1,
}

public class RadioButton(Context context) : CompoundButton(context)
{
	/// <summary>A tap checks a radio button; only another one unchecks it.</summary>
	public override bool OnTouchEvent(MotionEvent e)
	{
		if (e.Action == MotionEventActions.Up)
			Checked = true;
		return PerformClick();
	}
}

public class RadioGroup(Context context) : ViewGroup(context), CompoundButton.IOnCheckedChangeListener
{
	public Orientation Orientation { get; set; } = Orientation.Vertical;
	public int CheckedRadioButtonId { get; private set; } = NoId;

	public event EventHandler<CheckedChangeEventArgs>? CheckedChange;

	public override void AddView(View child)
	{
		if (child is RadioButton radio) {
			if (radio.Id == NoId)
				radio.Id = GenerateViewId();
			radio.SetOnCheckedChangeListener(this);
		}
		base.AddView(child);
	}

	public void Check(int id)
	{
		if (FindViewById(id) is RadioButton radio)
			radio.Checked = true;
	}

	void CompoundButton.IOnCheckedChangeListener.OnCheckedChanged(CompoundButton buttonView, bool isChecked)
	{
		if (!isChecked || buttonView.Id == CheckedRadioButtonId)
			return;
		var old = FindViewById(CheckedRadioButtonId) as RadioButton;
		CheckedRadioButtonId = buttonView.Id;
		if (old != null)
			old.Checked = false;
		CheckedChange?.Invoke(this, new CheckedChangeEventArgs(buttonView.Id));
	}

	public class CheckedChangeEventArgs(int checkedId) : EventArgs
	{
		public int CheckedId { get; } = checkedId;
	}
}
