/*
 * Animates the start page out in a way chosen by the destination page: a LoginPage gets a spinner
 * grow-and-fade plus a background fade-in, a WelcomePage gets only the background fade-in, and
 * Reset restores the starting look.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;

using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Routing;

namespace Lanmerix.Mobile.UI.Core;

public partial class StartPage : ITransitionOut
{
    public StartPage()
	{
        InitializeComponent();
    }

    #region ITransitionOut

    private async Task AnimateToLoginAsync()
    {
        // All three 250 ms animations start before the await, so together they take about 250 ms.
        var scaleTask = spinner.ScaleTo(3.5, 250);
        var fadeTask = spinner.FadeTo(0, 250);
        var svgTask = backgroundSvg.FadeTo(1, 250);

        await Task.WhenAll(scaleTask, fadeTask, svgTask);

        await Task.Delay(10);
    }

    private async Task AnimateToWelcomeAsync()
    {
        var fadeTask = backgroundSvg.FadeTo(1);
        await Task.WhenAll(fadeTask);
    }

    public void Reset()
    {
        spinner.Opacity = 1;
        spinner.Scale = 1;
        backgroundSvg.Opacity = 0;
    }
    #endregion

    #region ITransitionOut


    public async Task<bool> TransitionOut(object target)
    {
        if (target is LoginPage)
        {
            await AnimateToLoginAsync();
            return true;
        }
        else if (target is WelcomePage)
        {
            await AnimateToWelcomeAsync();
            return true;
        }
        // False means no animation ran for this target.
        return false;
    }
    #endregion

    public void PreloadAsync()
    {
        // The task is discarded, so the caller returns at once while one translation runs in the
        // background.
        _ = Task.Run(() =>
        {
            var extension = new TranslateExtension { Text = "Next" };
            extension.ProvideValue(null);
            return;
        });
    }
}
