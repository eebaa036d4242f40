/*
 * Shows a full-screen account problem dialog with two buttons: one dials the call centre number
 * from the build constants, the other opens the terms of use at their contact details section. MI
 * activity is reported when the screen shows and when either button is pressed. Every report goes
 * through PostMIActivity, which tags it with MiCategory and AutoTrackedScreenName, so a subclass
 * that overrides MiCategory changes the category of all three reports while keeping this flow.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// View model that is used to display a full screen when there is a problem with the users account that needs resolving (external to the app)
    /// When this is displayed, the user will not be able to navigate back.
    /// </summary>
    public class AccountErrorViewModel : FullPageDialogViewModel
    {
        private readonly ILanmerixApi api;
        private readonly IPlatformService platformService;
        /// <summary>
        /// Optional hook run after the dialler is opened; it is null here, and the null-conditional
        /// call skips it when unset.
        /// </summary>
        protected Action AdditionalAction;
        
        public AccountErrorViewModel(IMessengerHub messenger, IPlatformService platform, ILanmerixApi api) : base(messenger)
        {
            platformService = platform;
            this.api = api;
            PrimaryMessage = Strings.AccountErrorPrimaryMessage;
            SecondaryMessage = Strings.AccountErrorSecondaryMessage;

            CallLanmerixCommand = new AsyncCommand(async _ =>
                {
                    // The activity post is awaited first, so if it throws, the number is not
                    // opened and AdditionalAction does not run.
                    await PostMIActivity("CallLanmerixButton");
                    platformService.OpenTelephoneNumber(BuildData.Instance.Constants.CallCentreNumber);
                    AdditionalAction?.Invoke();
                }
            );

            CallChargesCommand = new LockingAsyncCommand(async _ =>
            {
                // Both tasks start together, and the command finishes only when the activity post
                // and the broadcast have both completed.
                await Task.WhenAll(
                    PostMIActivity("CallChargesButton"), 
                    Messenger.BroadcastAsync(OpenViewMessage.For<TermsOfUseViewModel>(x => x.Section = "contact_details"))
                );
            });
        }

        public ICommand CallLanmerixCommand { get; }

        public override string AutoTrackedScreenName => "AccountError";
        protected virtual string MiCategory => "AccountError";
        public ICommand CallChargesCommand { get; }

        public override async Task InitAsync()
        {
            await base.InitAsync();
            await PostMIActivity("Screen", "show");
        }

        private async Task PostMIActivity(string component, string action = "click")
        {
            await api.PostMiActivity(new Activity()
            {
                Category = MiCategory,
                Screen = AutoTrackedScreenName,
                Component = component,
                Action = action,
            });
        }
    }
}
