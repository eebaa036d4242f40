/*
 * Hosts the preference hub's two buttons. Each button raises a tracking event, posts a click
 * activity and opens its target page (credit limit increase consents or statement preferences).
 * The three tasks start together and are awaited as a group through Task.WhenAll.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Statements;

namespace Lanmerix.Mobile.UI.Model
{
    public class PreferenceHubViewModel : PageViewModelBase
    {
        private readonly ILanmerixApi api;

        public override string AutoTrackedScreenName => "PreferenceHub";

        public PreferenceHubViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            this.api = api;
        }

        /// <summary>
        /// The three tasks start at once, so navigation does not wait for tracking or the activity
        /// post to finish. Their order of completion is not fixed. Each read of this property
        /// builds a new command.
        /// </summary>
        public ICommand CreditLimitIncreaseCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "CLIPreferenceButon")),
            this.api.PostMiActivity(new Activity { Category = "MyPreferences", Screen = "PreferenceHub", Component = "CLIPreferenceButon", Action = "Click" }),
            Messenger.BroadcastAsync(OpenViewMessage.For<CLIConsentsViewModel>(null))
            ));

        public ICommand StatementPreferencesCommand => new LockingAsyncCommand(_ => Task.WhenAll(
            Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "StatementPreferenceButon")),
            this.api.PostMiActivity(new Activity { Category = "MyPreferences", Screen = "PreferenceHub", Component = "StatementPreferenceButon", Action = "Click" }),
            Messenger.BroadcastAsync(OpenViewMessage.For<StatementPreferencesViewModel>(null))
            ));
    }
}
