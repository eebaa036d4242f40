/*
 * Turns the view model's LoadingState changes into visual states of the accounts page: each new
 * state picks a method that fades the top loading area, the two error panels, the failed-payment
 * button and the bottom content views in or out. Loading starts a five-second timer that shows the
 * failed-payment button if loading is still going on. Loaded waits, fades the bottom content in
 * and only then hides the overlay.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Core.Account
{
    public partial class AccountsPageOld : LanmerixContentPage
    {
        /// <summary>
        /// The cast throws InvalidCastException if a binding context of any other type has been
        /// assigned to the base property.
        /// </summary>
        public new AccountsViewModelOld BindingContext
        {
            get => (AccountsViewModelOld) base.BindingContext;
            set => base.BindingContext = value;
        }

        public AccountsPageOld()
        {
            IsTabPage = true;

            InitializeComponent();

            // The page starts in its loading appearance before any view model is attached.
            ShowLoading();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (BindingContext is null)
            {
                return;
            }

            // Only LoadingState changes are forwarded. Other property notifications are ignored.
            BindingContext.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(AccountsViewModelOld.LoadingState))
                {
                    LoadingStateChanged(BindingContext.LoadingState);
                }
            };
        }

        /// <summary>
        /// Each state is checked on its own. Reloading sets the bottom views' opacity to zero
        /// straight away, without an animation.
        /// </summary>
        private void LoadingStateChanged(AccountsViewModelOld.AccountsState newState)
        {
            //  when reloading screen hide the content so it isn't seen
            //  until the loading overlay is drawn
            if (newState == AccountsViewModelOld.AccountsState.Reloading)
            {
                nextAction.Opacity = 0;
                nextPayment.Opacity = 0;
            }

            if (newState == AccountsViewModelOld.AccountsState.Loading)
            {
                ShowLoading();
                SlowLoadingInit().LogIfFaulted();
            }

            if (newState == AccountsViewModelOld.AccountsState.Loaded)
            {
                ShowLoaded().LogIfFaulted();
            }

            if (newState == AccountsViewModelOld.AccountsState.FailedConnectionError)
            {
                ShowConnectionFailed();
            }

            if (newState == AccountsViewModelOld.AccountsState.FailedServerError)
            {
                ShowServerError();
            }
        }

        private async Task SlowLoadingInit()
        {
            await Task.Delay(5000);

            // The check runs after 5000 ms. If the binding context was cleared or loading has
            // finished by then, the button stays hidden.
            if (BindingContext is not null && BindingContext.IsLoading)
            {
                ShowLoadingFailedPaymentButton();
            }
        }

        private void ShowLoading()
        {
            HideConnectionFailedAndServerError();

            FadeBottomContentTo(0).LogIfFaulted();
            top.FadeTo(1);
        }

        private async Task ShowLoaded()
        {
            HideConnectionFailedAndServerError();

            // Content appears no earlier than 1300 ms after Loaded. The overlay is hidden only
            // once both fades finish, about 1800 ms in with the default 250 ms length.
            await Task.Delay(1300);
            await FadeBottomContentTo(1);
            loadingOverlay.IsVisible = false;
        }

        private void ShowConnectionFailed()
        {
            loadingOverlay.IsVisible = true;
            ShowLoadingFailedPaymentButton();
            connectionFailed.FadeTo(1);
            top.FadeTo(0);

            FadeBottomContentTo(0).LogIfFaulted();
        }

        private void ShowServerError()
        {
            loadingOverlay.IsVisible = true;
            ShowLoadingFailedPaymentButton();
            serverError.FadeTo(1);
            top.FadeTo(0);

            FadeBottomContentTo(0).LogIfFaulted();
        }

        private void HideConnectionFailedAndServerError()
        {
            HideLoadingFailedPaymentButton();
            connectionFailed.FadeTo(0);
            serverError.FadeTo(0);
        }

        private async Task FadeBottomContentTo(double opacity, uint length = 250)
        {
            // The fades run one after another, so a complete fade takes twice the length, 500 ms
            // by default.
            await nextPayment.FadeTo(opacity, length, Easing.SinOut);
            await nextAction.FadeTo(opacity, length, Easing.SinOut);
        }

        private void ShowLoadingFailedPaymentButton()
        {
            loadingFailedPaymentButton.FadeTo(1);
        }

        private void HideLoadingFailedPaymentButton()
        {
            loadingFailedPaymentButton.FadeTo(0);
        }
    }
}
