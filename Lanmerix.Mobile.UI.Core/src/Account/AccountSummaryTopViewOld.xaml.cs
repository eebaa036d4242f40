/*
 * Drives the animated top section of an account summary. It follows the view model's loading state
 * and shows a spinner, hides and zeroes the doughnut chart, or reveals the doughnut with its
 * corner amounts. OnBindingContextChanged subscribes to PropertyChanged, and each LoadingState
 * change runs LoadingStateChangedAsync. On Loaded, a 500 ms reveal animation runs, then a 300 ms
 * pause, then the segment values are set. OnSizeAllocated picks one of three doughnut sizes from
 * the window height.
 */
using System.ComponentModel;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model.Account;
using Control = Lanmerix.Mobile.UI.Core.Controls;
namespace Lanmerix.Mobile.UI.Core.Account;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AccountSummaryTopViewOld : AbsoluteLayout
{
    /// <summary>
    /// Heights below this get the smallest doughnut, heights below mediumScreenHeight get the
    /// middle size, and anything taller gets the largest.
    /// </summary>
    private const int smallScreenHeight = 620;
    private const int mediumScreenHeight = 700;

    /// <summary>
    /// Hides the base property with a typed one; the explicit cast throws if a context of another
    /// type is bound.
    /// </summary>
    public new AccountsViewModelOld BindingContext
    {
        get
        {
            return (AccountsViewModelOld) base.BindingContext;
        }

        set
        {
            base.BindingContext = value;
        }
    }

    public AccountSummaryTopViewOld()
    {
        InitializeComponent();

        // Set up initial state
        ShowSpinner();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        if (BindingContext is not null)
        {
            // The handler reacts only to changes raised after binding, so the state the view model
            // already holds at this moment is not applied here.
            BindingContext.PropertyChanged += BindingContext_PropertyChanged;
        }
    }

    private void BindingContext_PropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(BindingContext.LoadingState))
        {
            // The task is passed to Logger.LogIfFaulted instead of being awaited, so the event
            // handler returns at once.
            Logger
                .LogIfFaulted(LoadingStateChangedAsync(BindingContext.LoadingState));
        }
    }

    protected override void OnSizeAllocated(double width, double height)
    {
        base.OnSizeAllocated(width, height);

        // On Android the main display's height is used, and elsewhere the main page's height;
        // App.Current and its MainPage must be non-null.
        var windowHeight = DeviceInfo.Current.Platform == DevicePlatform.Android ? DeviceDisplay.MainDisplayInfo.Height : App.Current!.MainPage!.Height;

        // Example: a height of 650 fails this test but passes the next one, giving a 215 by 215
        // doughnut and a 200 by 133 center.
        if (windowHeight < smallScreenHeight)
        {
            AbsoluteLayout.SetLayoutBounds(viewDoughnut, new Rect(0.5, 0.5, 194, 194));
            AbsoluteLayout.SetLayoutBounds(doughnutCenter, new Rect(0.5, 0.5, 200, 122));
        }
        else if (windowHeight < mediumScreenHeight)
        {
            AbsoluteLayout.SetLayoutBounds(viewDoughnut, new Rect(0.5, 0.5, 215, 215));
            AbsoluteLayout.SetLayoutBounds(doughnutCenter, new Rect(0.5, 0.5, 200, 133));
        }
        else
        {
            AbsoluteLayout.SetLayoutBounds(viewDoughnut, new Rect(0.5, 0.5, 258, 258));
            AbsoluteLayout.SetLayoutBounds(doughnutCenter, new Rect(0.5, 0.5, 200, 146));
        }
    }

    private async Task LoadingStateChangedAsync(AccountsViewModelOld.AccountsState newState)
    {
        // Any state not listed here leaves the view as it is.
        switch (newState)
        {
            case AccountsViewModelOld.AccountsState.FailedConnectionError:
            case AccountsViewModelOld.AccountsState.FailedServerError:
                ResetDoughnut();
                break;
            case AccountsViewModelOld.AccountsState.NotLoaded:
            case AccountsViewModelOld.AccountsState.Loading:
                ShowSpinner();
                break;
            case AccountsViewModelOld.AccountsState.Loaded:
                await HideSpinnerAsync();
                // Short pause after the reveal, before the segment values animate.
                await Task.Delay(300);
                UpdateDoughnut();
                break;
            case AccountsViewModelOld.AccountsState.NotRegistered:
                await HideSpinnerAsync();
                break;
        }
    }

    private void ResetDoughnut()
    {
        // Zero scales and segment values mean the next reveal and update start from an empty
        // doughnut.
        Opacity = 0;
        spinner.Opacity = 0;
        cornerAmounts.Scale = 0;
        viewDoughnut.Scale = 0;
        doughnutCenter.Scale = 0;

        viewDoughnut.SetSegmentValue("Balance", 0);
        viewDoughnut.SetSegmentValue("Pending", 0);
        viewDoughnut.SetSegmentValue("Available", 0);
    }
    
    private void ShowSpinner()
    {
        spinner.IsVisible = true;
        spinner.Scale = 1;
        spinner.Opacity = 1;
        cornerAmounts.Opacity = 0;
        viewDoughnut.Opacity = 0;
        doughnutCenter.Opacity = 0;
    }

    private Task HideSpinnerAsync()
    {
        // Turns the animation's finished callback into a task that the caller can await.
        var tcs = new TaskCompletionSource<bool>();

        Animation growAnimation = new();

        // Children spanning 0 to 1 run for the full 500 ms, and those starting at .5 run only in
        // the last 250 ms. The spinner fades from its current opacity while it grows to twice its
        // size.
        growAnimation.Add(0, 1, new Animation(v => spinner.Opacity = v, spinner.Opacity, 0));
        growAnimation.Add(0, 1, new Animation(v => spinner.Scale = v, spinner.Scale, 2));

        growAnimation.Add(0, 1, new Animation(v => cornerAmounts.Scale = v, 0.8, 1));
        growAnimation.Add(.5, 1, new Animation(v => cornerAmounts.Opacity = v, cornerAmounts.Opacity, 1));

        growAnimation.Add(0, 1, new Animation(v => viewDoughnut.Scale = v, 0.8, 1));
        growAnimation.Add(0, 1, new Animation(v => viewDoughnut.Opacity = v, viewDoughnut.Opacity, 1));

        growAnimation.Add(.5, 1, new Animation(v => doughnutCenter.Scale = v, 0.7, 1));
        growAnimation.Add(.5, 1, new Animation(v => doughnutCenter.Opacity = v, doughnutCenter.Opacity, 1));

        growAnimation.Commit(this, "lanmerix.summary.pizzazz",
            length: 500,
            finished: (_, __) =>
            {
                // The spinner leaves the layout only after the animation ends.
                spinner.IsVisible = false;
                tcs.TrySetResult(true);
            });

        return tcs.Task;
    }

    private void UpdateDoughnut()
    {
        if (BindingContext.IsOverLimit)
        {
            viewDoughnut.BeginAnimatedUpdate();

            viewDoughnut.State = Control.DoughnutState.Filled;
            // Math.Max keeps the divisor at least 1. Example: a limit of 1000 with 1250 over gives
            // 250 / 1000 = 0.25 filled.
            int limit = Math.Max(BindingContext.CreditLimit, 1);
            double fraction = (double)(BindingContext.OverLimitAmount % limit) / limit;
            viewDoughnut.SetFilledAmount(fraction);

            viewDoughnut.EndAnimatedUpdate();
        }
        else
        {
            viewDoughnut.State = Control.DoughnutState.Normal;
            // Segments are zeroed before BeginAnimatedUpdate, so the animation grows from empty to
            // the new fractions.
            viewDoughnut.SetSegmentValue("Balance", 0);
            viewDoughnut.SetSegmentValue("Pending", 0);
            viewDoughnut.SetSegmentValue("Available", 0);

            viewDoughnut.BeginAnimatedUpdate();

            viewDoughnut.SetFillSegment("Available");
            viewDoughnut.SetSegmentValue("Balance", BindingContext.BalanceFraction);
            viewDoughnut.SetSegmentValue("Pending", BindingContext.PendingFraction);
            viewDoughnut.SetSegmentValue("Available", BindingContext.AvailableFraction);

            viewDoughnut.EndAnimatedUpdate();
        }
    }
}
