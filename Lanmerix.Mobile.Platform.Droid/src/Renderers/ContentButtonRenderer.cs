/*
 * Makes a rounded content view clickable: each tap sends an accessibility click event and, when
 * the element is a ContentButton, calls its FireOnClick.
 */
using Android.Content;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;

namespace Lanmerix.Mobile.Platform.Droid.Renderers
{
	public class ContentButtonRenderer : RoundedContentViewRenderer
	{
         public ContentButtonRenderer(Context context) : base(context)
         {
			Clickable = true;
			this.Click += (sender, e) =>
			{
				// The accessibility event is sent even when the element is not a ContentButton.
				this.SendAccessibilityEvent(Android.Views.Accessibility.EventTypes.ViewClicked);
				(this.Element as Lanmerix.Mobile.UI.Core.Controls.ContentButton)?.FireOnClick();
			};
		}
	}
}
