// Stand-in for AndroidX.AppCompat (Xamarin.AndroidX.AppCompat): the AppCompat activity and widgets.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Widget;

namespace AndroidX.AppCompat.App
{
	public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
	{
		public AppCompatActivity()
		{
		}

		protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}

namespace AndroidX.AppCompat.Widget
{
	public class AppCompatTextView(Context context) : TextView(context);

	public class AppCompatButton(Context context) : Button(context);

	/// <summary>A switch: its thumb and track are drawables the app may tint.</summary>
	public class SwitchCompat(Context context) : CompoundButton(context)
	{
		public Drawable? ThumbDrawable { get; set; } = new ColorDrawable(Android.Graphics.Color.White);
		public Drawable? TrackDrawable { get; set; } = new ColorDrawable(Android.Graphics.Color.Gray);
	}
}
