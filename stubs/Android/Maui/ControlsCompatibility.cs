// Stand-in for the Microsoft.Maui.Controls.Compatibility package's Android renderers (not served
// here): the legacy renderer bases, built on the handler-era ones (Microsoft.Maui.Controls.Handlers.
// Compatibility), the renderers the app derives from, each with its Android control, the renderer of an
// element, colour conversion, and AddCompatibilityRenderer, which registers a renderer as the element's handler.
using System;
using System.ComponentModel;
using Android.Content;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Hosting;
using AView = global::Android.Views.View;

namespace Microsoft.Maui.Controls.Compatibility.Platform.Android
{
	public interface IVisualElementRenderer
	{
		VisualElement? Element { get; }
		AView View { get; }
	}

	public static class Platform
	{
		public static IVisualElementRenderer? GetRenderer(VisualElement bindable) => Handlers.Compatibility.IRenderer.Of(bindable);
	}

	public static class ColorExtensions
	{
		public static global::Android.Graphics.Color ToAndroid(this Microsoft.Maui.Graphics.Color self) => Microsoft.Maui.Platform.ColorExtensions.ToPlatform(self);
	}

	public abstract class VisualElementRenderer<TElement>(Context context) : Handlers.Compatibility.VisualElementRenderer<TElement>(context) where TElement : VisualElement;

	public abstract class ViewRenderer<TView, TNativeView>(Context context) : Handlers.Compatibility.ViewRenderer<TView, TNativeView>(context)
		where TView : View where TNativeView : AView;

	/// <summary>A renderer whose Android control is made when its first element comes.</summary>
	public abstract class ControlRenderer<TView, TNativeView>(Context context) : ViewRenderer<TView, TNativeView>(context)
		where TView : View where TNativeView : AView
	{
		protected override void OnElementChanged(ElementChangedEventArgs<TView> e)
		{
			if (Control == null)
				SetNativeControl(CreateNativeControl());
			base.OnElementChanged(e);
		}
	}

	/// <summary>A date picker as a text field showing the date in the element's format.</summary>
	public class DatePickerRenderer(Context context) : ControlRenderer<DatePicker, global::Android.Widget.EditText>(context)
	{
		protected override global::Android.Widget.EditText CreateNativeControl() => new(Context);

		protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null)
				Control!.Text = e.NewElement.Date?.ToString(e.NewElement.Format);
		}

		protected override void OnElementPropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName == DatePicker.DateProperty.PropertyName || e.PropertyName == DatePicker.FormatProperty.PropertyName)
				Control!.Text = Element!.Date?.ToString(Element.Format);
		}
	}

	public class ImageRenderer(Context context) : ControlRenderer<Image, global::Android.Widget.ImageView>(context)
	{
		protected override global::Android.Widget.ImageView CreateNativeControl() => new(Context);
	}

	public class WebViewRenderer(Context context) : ControlRenderer<WebView, global::Android.Webkit.WebView>(context)
	{
		protected override global::Android.Webkit.WebView CreateNativeControl() => new(Context);
	}

	/// <summary>A scroll view: scrolling a focused child into view moves by the part of it outside.</summary>
	public class ScrollViewRenderer(Context context) : VisualElementRenderer<ScrollView>(context)
	{
		protected virtual int ComputeScrollDeltaToGetChildRectOnScreen(global::Android.Graphics.Rect rect) =>
			rect.Bottom > Height ? Math.Min(rect.Bottom - Height, rect.Top) : rect.Top < 0 ? rect.Top : 0;
	}
}

namespace Microsoft.Maui.Controls.Compatibility.Platform.Android.AppCompat
{
	public class ButtonRenderer(Context context) : ControlRenderer<Button, AndroidX.AppCompat.Widget.AppCompatButton>(context)
	{
		protected override AndroidX.AppCompat.Widget.AppCompatButton CreateNativeControl() => new(Context);

		protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null)
				Control!.Text = e.NewElement.Text;
		}
	}

	/// <summary>A switch: its checked state follows the element's IsToggled and the other way round.</summary>
	public class SwitchRenderer(Context context) : ControlRenderer<Switch, AndroidX.AppCompat.Widget.SwitchCompat>(context),
		global::Android.Widget.CompoundButton.IOnCheckedChangeListener
	{
		protected override AndroidX.AppCompat.Widget.SwitchCompat CreateNativeControl() => new(Context);

		protected override void OnElementChanged(ElementChangedEventArgs<Switch> e)
		{
			base.OnElementChanged(e);
			Control!.SetOnCheckedChangeListener(this);
			if (e.NewElement != null)
				Control.Checked = e.NewElement.IsToggled;
		}

		protected override void OnElementPropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName == Switch.IsToggledProperty.PropertyName)
				Control!.Checked = Element!.IsToggled;
		}

		void global::Android.Widget.CompoundButton.IOnCheckedChangeListener.OnCheckedChanged(global::Android.Widget.CompoundButton buttonView, bool isChecked) =>
			((IElementController)Element!).SetValueFromRenderer(Switch.IsToggledProperty, isChecked);
	}
}

namespace Microsoft.Maui.Controls.Compatibility.Hosting
{
	public static class MauiHandlersCollectionExtensions
	{
		/// <summary>Registers the renderer as the handler of that control type.</summary>
		public static IMauiHandlersCollection AddCompatibilityRenderer<TControlType, TRenderer>(this IMauiHandlersCollection handlersCollection)
			where TControlType : IElement where TRenderer : Platform.Android.IVisualElementRenderer =>
			handlersCollection.AddHandler(typeof(TControlType), typeof(TRenderer));
	}

	public static class AppHostBuilderExtensions
	{
		/// <summary>Turns on the compatibility layouts and controls (Controls' own internal switch).</summary>
		public static MauiAppBuilder UseMauiCompatibility(this MauiAppBuilder builder)
		{
			typeof(Microsoft.Maui.Controls.Label).Assembly.GetType("Microsoft.Maui.Controls.Hosting.CompatibilityCheck")!
				.GetMethod("UseCompatibility", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)!.Invoke(null, null);
			return builder;
		}
	}
}
