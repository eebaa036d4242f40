using System.ComponentModel;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Core.Account
{
    public partial class AccountSummaryTopView : AbsoluteLayout
    {
        const int smallScreenHeight = 620;
        const int mediumScreenHeight = 700;

        // Big Note: We are using AccountsViewModel instead of AccountViewModel as (a) we want to display the credit limit
        //      which is a property of AccountsViewModel not AccountViewModel, (b) we want to handle OverLimit status properly
        //      which isn't possible with AccountViewModel
        public new AccountsViewModel BindingContext { get => (AccountsViewModel)base.BindingContext; set => base.BindingContext = value; }

        public AccountSummaryTopView()
        {
            InitializeComponent();
            // The spinner is shown from construction, before any binding context or loading state
            // has arrived.
            ShowSpinner();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (BindingContext != null)
            {
                // The handler is added each time a non-null context is set. Nothing here removes
                // it from the previous context.
                BindingContext.PropertyChanged += BindingContext_PropertyChanged;
            }
        }

        void BindingContext_PropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(BindingContext.LoadingState))
            {
                // The handler cannot await, so the returned task is passed to the logger to record
                // any fault.
                Lanmerix.Mobile.Common.Logger.LogIfFaulted(LoadingStateChangedAsync(BindingContext.LoadingState));
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Use DeviceDisplay for Android as the height of the MainPage isn't set correctly, not sure why
            var viewHeight = Microsoft.Maui.Devices.DeviceInfo.Current.Platform == Microsoft.Maui.Devices.DevicePlatform.Android ? Microsoft.Maui.Devices.DeviceDisplay.MainDisplayInfo.Height : App.Current!.MainPage!.Height;
            // Sizes are chosen by screen height, not by the size allocated to this view: under
            // 620, under 700, then everything larger.
            if (viewHeight < smallScreenHeight)
            {
                AbsoluteLayout.SetLayoutBounds(viewDoughnut, new(0.5, 0.5, 194, 194));
                AbsoluteLayout.SetLayoutBounds(doughnutCenter, new(0.5, 0.5, 200, 122));
            }
            else if (viewHeight < mediumScreenHeight)
            {
                AbsoluteLayout.SetLayoutBounds(viewDoughnut, new(0.5, 0.5, 215, 215));
                AbsoluteLayout.SetLayoutBounds(doughnutCenter, new(0.5, 0.5, 200, 133));
            }
            else
            {
                AbsoluteLayout.SetLayoutBounds(viewDoughnut, new(0.5, 0.5, 258, 258));
                AbsoluteLayout.SetLayoutBounds(doughnutCenter, new(0.5, 0.5, 200, 146));
            }
        }

        async Task LoadingStateChangedAsync(AccountsViewModel.AccountsState newState)
        {
            switch (newState)
            {
                case AccountsViewModel.AccountsState.Reloading:
                    ResetDoughnut();
                    break;
                // NotLoaded also shows the spinner, the same as an active load.
                case AccountsViewModel.AccountsState.NotLoaded:
                case AccountsViewModel.AccountsState.Loading:
                    ShowSpinner();
                    break;
                case AccountsViewModel.AccountsState.Loaded:
                    await HideSpinnerAsync();
                    // The delay runs after the spinner has gone and before the ring animates in.
                    await Task.Delay(300);   // Give time for the user to see the cool stuff
                    UpdateDoughnut();
                    break;
                // With no accounts the spinner is hidden but UpdateDoughnut is never called, so
                // the ring keeps its existing values.
                case AccountsViewModel.AccountsState.LoadedNoAccounts:
                    await HideSpinnerAsync();
                    break;
            }
        }

        void ResetDoughnut()
        {
            // Big Note: We need to set the Opacity rather than using IsVisible as a change in IsVisible would
            //      trigger a OnSizeAllocated() callback.

            Opacity = 0;
            spinner.Opacity = 0;
            cornerAmounts.Scale = 0;
            viewDoughnut.Scale = 0;
            doughnutCenter.Scale = 0;

            viewDoughnut.SetSegmentValue("Balance", 0);
            viewDoughnut.SetSegmentValue("Pending", 0);
            viewDoughnut.SetSegmentValue("Available", 0);
        }

        void ShowSpinner()
        {
            spinner.IsVisible = true;
            spinner.Scale = 1;
            spinner.Opacity = 1;
            cornerAmounts.Opacity = 0;
            viewDoughnut.Opacity = 0;
            doughnutCenter.Opacity = 0;
        }

        Task HideSpinnerAsync()
        {
            var tcs = new TaskCompletionSource<bool>();

            // Add a little bit of PIZZAZZ!
            var ani = new Animation();
            // Each tween starts from the control's current opacity or scale, so a spinner that is
            // already partly faded carries on from there instead of jumping.
            ani.Add(0, 1, new Animation(v => spinner.Opacity = v, spinner.Opacity, 0));
            ani.Add(0, 1, new Animation(v => spinner.Scale = v, spinner.Scale, 2));
            ani.Add(0, 1, new Animation(v => cornerAmounts.Scale = v, 0.8, 1));
            ani.Add(0.5, 1, new Animation(v => cornerAmounts.Opacity = v, cornerAmounts.Opacity, 1));
            ani.Add(0, 1, new Animation(v => viewDoughnut.Scale = v, 0.8, 1));
            ani.Add(0, 1, new Animation(v => viewDoughnut.Opacity = v, viewDoughnut.Opacity, 1));
            ani.Add(0.5, 1, new Animation(v => doughnutCenter.Scale = v, 0.7, 1));
            ani.Add(0.5, 1, new Animation(v => doughnutCenter.Opacity = v, doughnutCenter.Opacity, 1));
            // The task completes only when the animation's finished callback runs. Committing
            // again under the same name on this view replaces the running animation.
            ani.Commit(this, "lanmerix.summary.pizzazz", length: 500, finished: (_, _) =>
            {
                // IsVisible is changed only once the animation has finished, so any layout pass it
                // triggers comes after the visible fade-out.
                spinner.IsVisible = false;
                tcs.TrySetResult(true);
            });

            return tcs.Task;
        }

        void UpdateDoughnut()
        {
            // When over the limit, the ring switches to a single filled amount instead of the
            // three segments.
            if (BindingContext.IsOverLimit)
            {
                viewDoughnut.BeginAnimatedUpdate();
                viewDoughnut.State = DoughnutState.Filled;

                // Big Note: CreditLimit can be 0 in which case OverLimitAmount is also hardcoded to 0, so we need to protect against divide-by-zero here
                var quotient = Math.Max(BindingContext.CreditLimit, 1);
                // The fill shows the overage modulo the limit as a fraction of one ring, so a
                // limit of 1000 and an overage of 1250 fills a quarter. When CreditLimit is 0 the
                // divisor is 1 and the overage is 0, giving 0.
                var amount = (double)(BindingContext.OverLimitAmount % quotient) / quotient;

                viewDoughnut.SetFilledAmount(amount);
                viewDoughnut.EndAnimatedUpdate();
            }
            else
            {
                // The segments are zeroed before the animated update begins, so the ring grows
                // from empty rather than from the previous values.
                viewDoughnut.State = DoughnutState.Normal;
                viewDoughnut.SetSegmentValue("Balance", 0);
                viewDoughnut.SetSegmentValue("Pending", 0);
                viewDoughnut.SetSegmentValue("Available", 0);

                viewDoughnut.BeginAnimatedUpdate();

                // Important! We need one segment to be set to Constants.FillColor since we fill the center with Constants.TrackColor
                viewDoughnut.SetFillSegment("Available");
                viewDoughnut.SetSegmentValue("Balance", BindingContext.BalanceFraction);
                viewDoughnut.SetSegmentValue("Pending", BindingContext.PendingFraction);
                viewDoughnut.SetSegmentValue("Available", BindingContext.AvailableFraction);

                viewDoughnut.EndAnimatedUpdate();
            }
        }
    }
}
