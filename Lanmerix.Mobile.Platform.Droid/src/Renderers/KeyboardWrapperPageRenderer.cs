using Android.Content;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Platform;
using Lanmerix.Mobile.UI.Core;
using AView = Android.Views.View;

namespace Lanmerix.Mobile.Platform.Droid.Renderers;

/// <summary>
/// Shows the wrapped page above the app's own keyboard: the page gets the height the keyboard
/// leaves free, and is laid out again whenever the keyboard shows, hides or changes height.
/// </summary>
public class KeyboardWrapperPageRenderer : Microsoft.Maui.Controls.Handlers.Compatibility.VisualElementRenderer<KeyboardWrapperPage>
{
    public KeyboardWrapperPageRenderer(Context context) : base(context)
    {
    }

    private LanmerixKeyboardView KeyboardView => LanmerixKeyboard.Instance.KeyboardView;

    protected override void OnElementChanged(ElementChangedEventArgs<KeyboardWrapperPage> e)
    {
        base.OnElementChanged(e);

        if (e.NewElement == null)
            return;

        AddView((AView)e.NewElement.CurrentPage.ToPlatform(MauiContext));
        AddView(KeyboardView);
        KeyboardView.HeightChanged += OnKeyboardHeightChanged;
    }

    private void OnKeyboardHeightChanged(object sender, EventArgs e) => RequestLayout();

    protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
    {
        var height = bottom - top;
        var keyboardTop = height - KeyboardView.KeyboardHeight;
        GetChildAt(0)?.Layout(0, 0, right - left, keyboardTop);
        KeyboardView.Layout(0, keyboardTop, right - left, height);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            KeyboardView.HeightChanged -= OnKeyboardHeightChanged;
        base.Dispose(disposing);
    }
}
