/*
 * Keeps the Android status bar in the element's background colour while its page is shown.
 * Attaching colours the bar at once and hooks the parent page's Appearing and Disappearing events.
 * A page appearing or a background change re-applies the element's colour. A page disappearing or
 * the effect detaching restores the AndroidDefaultStatusBarBackgroundColor app resource.
 * OnDetached expects OnAttached to have stored parentPage.
 */
using Android.Graphics;
using System;
using System.ComponentModel;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Platform;
using CommunityToolkit.Maui.Core.Platform;
using Lanmerix.Mobile.UI.Core.Extensions;

namespace Lanmerix.Mobile.Platform.Droid.Effects;
public class StatusBarBackgroundColorEffect : PlatformEffect
{
    private Microsoft.Maui.Controls.Page? parentPage;

    protected override void OnAttached()
    {
        UpdateStatusBar();

        parentPage = Element!.ParentPage();

        parentPage.Appearing += OnParentPageAppearing;
        parentPage.Disappearing += OnParentPageDisappearing;
    }

    protected override void OnDetached()
    {
        parentPage!.Appearing -= OnParentPageAppearing;
        parentPage.Disappearing -= OnParentPageDisappearing;
        parentPage = null;
        UpdateStatusBar(true);
    }

    protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
    {
        base.OnElementPropertyChanged(args);

        if (args.PropertyName == Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty.PropertyName)
        {
            UpdateStatusBar();
        }
    }

    private void OnParentPageAppearing(
        object? sender,
        EventArgs e)
    {
        UpdateStatusBar();
    }

    private void OnParentPageDisappearing(
        object? sender,
        EventArgs e)
    {
        UpdateStatusBar(true);
    }

    private void UpdateStatusBar(bool defaultColor = false)
    {
        if (MainActivity.Current == null)
        {
            return;
        }

        // MainActivity.Current is a weak reference; once the activity has been collected, nothing
        // is changed.
        MainActivity.Current.TryGetTarget(out MainActivity? mainActivity);

        if (mainActivity != null)
        {
            // The colour change is queued to the main thread, so it happens after this method
            // returns.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (defaultColor)
                {
                    StatusBar.SetColor((Microsoft.Maui.Graphics.Color)Microsoft.Maui.Controls.Application.Current.Resources["AndroidDefaultStatusBarBackgroundColor"]);
                    return;
                }
                
                var backgroundColor = (Microsoft.Maui.Graphics.Color)Element.GetValue(Microsoft.Maui.Controls.VisualElement.BackgroundColorProperty);

                // A transparent or missing background falls back to the default resource colour
                // instead of clearing the bar.
                if (backgroundColor == Microsoft.Maui.Graphics.Colors.Transparent || backgroundColor == null)
                {
                    backgroundColor = (Microsoft.Maui.Graphics.Color)Microsoft.Maui.Controls.Application.Current.Resources["AndroidDefaultStatusBarBackgroundColor"];
                }

                StatusBar.SetColor(backgroundColor);

                return;
            });
        }      
    }
}
