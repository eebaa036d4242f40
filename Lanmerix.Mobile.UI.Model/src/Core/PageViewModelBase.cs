using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// Base of every screen's view model: the messenger it navigates through, the loading state,
    /// the page lifecycle, and requests whose network failures open the error screens.
    /// </summary>
    public abstract class PageViewModelBase : ViewModelBase, IPageViewModel, IAnalyticsAutoTrackedScreen
    {
        private bool isLoading;
        private string overriddenScreenName;

        protected PageViewModelBase(IMessengerHub messenger)
        {
            Messenger = messenger;
        }

        protected IMessengerHub Messenger { get; }

        public bool IsLoading
        {
            get => isLoading;
            set => SetProperty(ref isLoading, value);
        }

        /// <summary>
        /// Screen name sent as a view each time the page appears; null or empty sends nothing.
        /// </summary>
        public virtual string AutoTrackedScreenName => overriddenScreenName;

        /// <summary>
        /// For a shared screen opened for one purpose, e.g. the call page of one drop-out reason.
        /// </summary>
        public void OverrideAutoTrackedScreenName(string screenName)
        {
            overriddenScreenName = screenName;
        }

        /// <summary>
        /// True once the page has appeared; read before base.OnAppearingAsync it tells a first
        /// appearance.
        /// </summary>
        protected bool HasAppeared { get; private set; }

        public virtual Task InitAsync()
        {
            return Task.CompletedTask;
        }

        public virtual Task OnAppearingAsync()
        {
            HasAppeared = true;
            return string.IsNullOrEmpty(AutoTrackedScreenName)
                ? Task.CompletedTask
                : Messenger.BroadcastAsync(new TrackViewMessage(AutoTrackedScreenName));
        }

        public virtual Task OnDisappearingAsync()
        {
            return Task.CompletedTask;
        }

        public virtual void CleanUp()
        {
        }

        #region Requests

        /// <summary>
        /// Runs the request. An exception is logged, not thrown. If the api reported a failed
        /// request meanwhile, no connection opens the connection error and a server failure the
        /// server error, each with a retry (retryAction, or the same request again), unless
        /// ignoreFailure is set. Maintenance, obsolete app and expired session are left to
        /// AppController, which hears them as ApiRequestFailedMessage.
        /// </summary>
        protected async Task TryRequest(INetworkDefinition api, Func<Task> request, Func<Task> retryAction = null, bool ignoreFailure = false)
        {
            var failure = await RunRequest(api, request);
            if (!ignoreFailure)
            {
                ShowFailure(failure, retryAction ?? (() => TryRequest(api, request, null, ignoreFailure)));
            }
        }

        /// <summary>
        /// TryRequest with the loading indicator shown while the request runs; the retry shows it
        /// again. Once the token is cancelled (the page has gone) no error screen is opened. The
        /// loading indicator here has no close button, so disableCloseButton has nothing to
        /// disable.
        /// </summary>
        protected async Task TryRequestWithLoadingProgress(INetworkDefinition api, Func<Task> request, bool disableCloseButton = false, CancellationToken cancellationToken = default)
        {
            RequestFailedEventArgs failure;
            IsLoading = true;
            try
            {
                failure = await RunRequest(api, request);
            }
            finally
            {
                IsLoading = false;
            }

            if (!cancellationToken.IsCancellationRequested)
            {
                ShowFailure(failure, () => TryRequestWithLoadingProgress(api, request, disableCloseButton, cancellationToken));
            }
        }

        private static async Task<RequestFailedEventArgs> RunRequest(INetworkDefinition api, Func<Task> request)
        {
            RequestFailedEventArgs failure = null;
            EventHandler<RequestFailedEventArgs> onFailed = (_, e) => failure ??= e;

            api.RequestFailed += onFailed;
            try
            {
                await request();
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
            finally
            {
                api.RequestFailed -= onFailed;
            }

            return failure;
        }

        private void ShowFailure(RequestFailedEventArgs failure, Func<Task> retry)
        {
            switch (failure?.FailureReason)
            {
                case ResultStatus.NoConnection:
                    ShowConnectionError(retry, failure.RequestId);
                    break;
                case ResultStatus.ServerError:
                case ResultStatus.UnknownFailure:
                    ShowServerError(retry, failure.RequestId);
                    break;
            }
        }

        protected virtual void ShowConnectionError(Func<Task> retryAction, string requestId)
        {
            ShowPage<LoadingFailedViewModel>(x =>
            {
                x.RetryAction = retryAction;
                x.RequestId = requestId;
            }).LogIfFaulted();
        }

        protected virtual void ShowServerError(Func<Task> retryAction, string requestId)
        {
            ShowPage<ServerErrorViewModel>(x =>
            {
                x.RetryAction = retryAction;
                x.RequestId = requestId;
            }).LogIfFaulted();
        }

        #endregion

        #region Navigation

        [UniversalLinkAction]
        protected Task ShowPage<T>(Action<T> initializer = null) where T : IPageViewModel
        {
            return Messenger.BroadcastAsync(OpenViewMessage.For(initializer));
        }

        protected Task ShowPage(OpenViewMessage message)
        {
            return Messenger.BroadcastAsync(message);
        }

        protected ICommand ShowPageCommand<T>() where T : IPageViewModel
        {
            return new LockingAsyncCommand(_ => ShowPage<T>());
        }

        #endregion

        /// <summary>
        /// Posts one analytics (MI) activity. The callers that leave out the category are all in
        /// the payment journey.
        /// </summary>
        protected Task PostMIActivityAsync(ILanmerixApi api, string screen, string component, string action = "Click", string description = "", string category = "PaymentJourney")
        {
            return api.PostMiActivity(new Activity
            {
                Category = category,
                Screen = screen,
                Component = component,
                Action = action,
                Description = description
            });
        }
    }
}
