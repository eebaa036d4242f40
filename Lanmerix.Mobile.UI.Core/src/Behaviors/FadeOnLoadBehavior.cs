/*
 * Fades an Image in once it finishes loading. On attach, an image that is still loading is made
 * transparent. When IsLoading turns false, the image animates to full opacity over 500 ms. The
 * attached Attached property lets XAML switch the behavior on an Image: its callback adds an
 * instance only if none is present, and removes the existing one when set to false. Detaching sets
 * opacity back to 1, so removing the behavior cannot leave the image hidden.
 */
using System.Linq;
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Behaviors;

public class FadeOnLoadBehavior : Behavior<Image>
{
    public static readonly BindableProperty AttachedProperty =
        BindableProperty.CreateAttached("Attached",
                                        typeof(bool),
                                        typeof(Image),
                                        default(bool),
                                        propertyChanged: OnAttachedChanged);

    protected override void OnAttachedTo(Image bindable)
    {
        base.OnAttachedTo(bindable);
        bindable.PropertyChanged += OnImagePropertyChanged;
        
        if (bindable.IsLoading)
            bindable.Opacity = 0;
    }

    protected override void OnDetachingFrom(Image bindable)
    {
        base.OnDetachingFrom(bindable);
        bindable.PropertyChanged -= OnImagePropertyChanged;
        bindable.Opacity = 1;
    }
    
    void OnImagePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == Microsoft.Maui.Controls.Image.IsLoadingProperty.PropertyName)
        {
            var image = sender as Microsoft.Maui.Controls.Image;

            // The fade is queued on the main thread because the animation changes the view.
            if (image != null && !image.IsLoading)
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () => await image.FadeTo(1, 500));
        }
    }

    public static bool GetAttached(BindableObject bindable)
    {
        return (bool)bindable.GetValue(AttachedProperty);
    }

    public static void SetAttached(BindableObject bindable, bool value)
    {
        bindable.SetValue(AttachedProperty, value);
    }

    static void OnAttachedChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var image = bindable as Microsoft.Maui.Controls.Image;

        // Setting Attached on anything other than an Image has no effect.
        if (image == null)
            return;
        
        var attachingBehavior = (bool)newValue;
        // Only the first FadeOnLoadBehavior found is removed, which matches the add path, since
        // that path never adds a second one.
        var behavior = image.Behaviors.FirstOrDefault(x => x is FadeOnLoadBehavior);

        if (behavior == null && attachingBehavior)
            image.Behaviors.Add(new FadeOnLoadBehavior());
        else if (behavior != null && !attachingBehavior)
            image.Behaviors.Remove(behavior);
    }
}
