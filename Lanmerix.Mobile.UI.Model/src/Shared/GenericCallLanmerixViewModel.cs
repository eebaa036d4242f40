/*
 * Backs a generic page that offers to call the contact centre, with title and body text set by the
 * caller and optional overrides for the call callbacks and the close button. Each command posts an
 * MI activity built from MICategory, the screen name and a component name, alongside its own
 * action. The call commands run a caller-supplied callback, wait for the MI post and then open the
 * call centre number as a URI. The close command defaults to the accounts page chosen by the
 * NewNav feature flag. Showing the page posts a "Show" activity once base appearing has finished.
 */
using Lanmerix.Mobile.Common.Network;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model.Shared
{
    public class GenericCallLanmerixViewModel : PageViewModelBase
    {
        #region Constructor

        private readonly ILanmerixApi api;
        private readonly IPlatformService platformService;

        public GenericCallLanmerixViewModel(
            IMessengerHub messenger,
            IPlatformService platformService,
            ILanmerixApi api) : base(messenger)
        {
            this.api = api;
            this.platformService = platformService;
        }

        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();
            await PostMIActivityAsync("Screen", "Show");
        }

        #endregion

        #region vars

        public Func<Task> CallLanmerixCallback { get; set; }
        public Func<Task> CallLanmerixLinkCallback { get; set; }
        /// <summary>
        /// Each read of this property creates a new LockingAsyncCommand object.
        /// </summary>
        public ICommand CallLanmerixCommand => new LockingAsyncCommand(async _ => { 
            // A null callback is replaced by one that completes at once, so the call still goes
            // ahead.
            var callback = CallLanmerixCallback ?? (() => Task.CompletedTask);
            await CallLanmerix(callback, "CallLanmerixButton");
        });
        public ICommand CallLanmerixLinkCommand => new LockingAsyncCommand(async _ => {
            var callback = CallLanmerixLinkCallback ?? (() => Task.CompletedTask);
            await CallLanmerix(callback, "CallLanmerixLink");
        });

        private async Task CallLanmerix(Func<Task> callback, string description)
        {
            // The callback and the MI post run together, and the dialler opens only once both have
            // finished; if the callback throws, no call is placed.
            var miPost = PostMIActivityAsync(description, "Click");
            await callback();
            try
            {
                await miPost;
            }
            catch (Exception)
            {
                // MI logging is best effort and must not stop the call.
            }
            // new Uri(string) throws UriFormatException if CallCentreNumber is not an absolute
            // URI.
            await platformService.OpenUri(new Uri(BuildData.Instance.Constants.CallCentreNumber));
        }
        public ICommand CallChargesCommand => new LockingAsyncCommand(async _ =>
        {
            // Task.WhenAll runs the MI post and the navigation together and rethrows if either
            // fails, so unlike in CallLanmerix an MI failure here does surface from the command.
            await Task.WhenAll(PostMIActivityAsync("CallChargesButton", "Click"), Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<TermsOfUseViewModel>(x =>
            {
                // The terms of use page is opened at its contact_details section.
                x.Section = "contact_details";
            })));
        });
        public ICommand BackCommand => new LockingAsyncCommand(async _ => {
            await Task.WhenAll(PostMIActivityAsync("BackButton", "Click"), Messenger.BroadcastAsync(new PopViewMessage()));
        });
        /// <summary>
        /// Each override, while null, falls back to the default text or component name.
        /// </summary>
        public string CloseButtonText => CloseButtonTextOverride ?? "Close";
        public string CloseButtonName => CloseButtonNameOverride ?? "CloseButton";
        public ICommand CloseCommand => new LockingAsyncCommand(async _ => {
            // CloseButtonOverride replaces the whole navigation; when it is null, the NewNav flag
            // is read at click time rather than when the page is built.
            var close = CloseButtonOverride ?? (() => 
                FeatureExtension.IsEnabled(Feature.NewNav) ? Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<AccountsViewModel>()) : Messenger.BroadcastAsync<OpenViewMessage>(OpenViewMessage.For<AccountsViewModelOld>()));
            await Task.WhenAll(PostMIActivityAsync(CloseButtonName, "Click"), close());
        });
        
        public Func<Task> CloseButtonOverride { get; set; }
        public string CloseButtonTextOverride { get; set; }
        public string CloseButtonNameOverride { get; set; }

        // This is used to post to MI when a button is clicked, etc.
        public string MICategory { get; set; }

        /// <summary>
        /// Category is whatever MICategory holds, and stays null if the caller never sets it;
        /// Screen comes from the page's AutoTrackedScreenName.
        /// </summary>
        async Task PostMIActivityAsync(string component, string action = "Click")
        {
            await api.PostMiActivity(new Activity { Category = MICategory, Screen = AutoTrackedScreenName, Component = component, Action = action });
        }

        private string pageTitle;
        public string PageTitle
        {
            get => pageTitle;
            set => SetProperty(ref pageTitle, value);
        }

        private string bodyTitle;
        public string BodyTitle
        {
            get => bodyTitle;
            set => SetProperty(ref bodyTitle, value);
        }

        private string bodyContent;
        public string BodyContent
        {
            get => bodyContent;
            set => SetProperty(ref bodyContent, value);
        }



        #endregion

    }
}
