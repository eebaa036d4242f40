/*
 * Page shown when contact details are unavailable. It offers a call action and a back action, and
 * each one logs a click activity first.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model
{
    public class ContactDetailsUnavailableViewModel : PageViewModelBase
    {
        private readonly ILanmerixApi api;
        private readonly IPlatformService platformService;

        public ICommand CallLanmerixCommand { get; }
        public ICommand BackCommand { get; }

        public ContactDetailsUnavailableViewModel(IMessengerHub messenger, IPlatformService platform, ILanmerixApi lanmerixApi)
            : base(messenger)
        {
            platformService = platform;
            api = lanmerixApi;

            // The activity post is awaited before the dialler opens, so if the post throws, no
            // call is placed.
            CallLanmerixCommand = new LockingAsyncCommand(async _ =>
            {
                await api.PostMiActivity(new Activity
                {
                    Action = "Click",
                    Category = "ContactDetails",
                    Component = "CallLanmerixButton",
                    Description = "",
                    Screen = AutoTrackedScreenName
                });
                platformService.OpenTelephoneNumber(BuildData.Instance.Constants.CallCentreNumber);
            });

            // The activity post and the page pop run together, and the command completes when both
            // finish.
            BackCommand = new LockingAsyncCommand(async _ =>
            {
                await Task.WhenAll(
                    api.PostMiActivity(new Activity
                    {
                        Action = "Click",
                        Category = "ContactDetails",
                        Component = "BackButton",
                        Description = "",
                        Screen = AutoTrackedScreenName
                    }),
                    Messenger.BroadcastAsync(new PopViewMessage())
                );
            });
        }
        public override string AutoTrackedScreenName { get { return "ContactDetailsUnavailable"; } }
    }
}
