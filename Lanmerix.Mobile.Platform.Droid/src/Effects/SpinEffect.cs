using System;
using System.ComponentModel;
using Android.Views.Animations;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Platform;

namespace Lanmerix.Mobile.Platform.Droid.Effects;

public class SpinEffect : PlatformEffect
{
    /// <summary>
    /// One rotation instance is built per effect and reused for every restart, so restarting does
    /// not stack animations.
    /// </summary>
    private readonly RotateAnimation _animation;

    protected override void OnAttached()
    {
        // Every layout change restarts the spin, so the icon keeps turning after resizing or
        // re-layout.
#if ANDROID
        base.Control.LayoutChange += OnLayout;
#endif
    }

    protected override void OnDetached()
    {
#if ANDROID
        base.Control.LayoutChange -= OnLayout;
#endif
        _animation.Cancel();
    }

    private void OnLayout(object? sender, Android.Views.View.LayoutChangeEventArgs e)
    {
        Animate();
    }

    protected override void OnElementPropertyChanged(
        PropertyChangedEventArgs args)
    {
        base.OnElementPropertyChanged(args);

        try
        {
            // Only a change to visible restarts the spin; hiding the image leaves the animation as
            // it is.
            if (args.PropertyName == "IsVisible" &&
                Element is Image imageView)
            {
                if (imageView.IsVisible)
                {
                    Animate();
                }
            }
        }
        catch (Java.Lang.Exception)
        {
        }
    }

    private void Animate()
    {
#if ANDROID
        Control.StartAnimation(_animation);
#endif
    }

    public SpinEffect()
    {
        // Turns a full circle around the view's centre (0.5 of its own width and height) every 900
        // ms, repeating forever at constant speed.
        _animation = new RotateAnimation(
            0f,
            360f,
            Dimension.RelativeToSelf,
            .5f,
            Dimension.RelativeToSelf,
            .5f)
        {
            Duration = 900,
            RepeatCount = -1,
            Interpolator = new LinearInterpolator()
        };
    }
}
