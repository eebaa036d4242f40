using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Domain;

using Lanmerix.Mobile.UI.Model.Affordability;
namespace Lanmerix.Mobile.UI.Model.CreditLimit
{
    /// <summary>
    /// Warning shown between the offer and the employment status question; it passes the offer
    /// reference number on unchanged.
    /// </summary>
    public class CliHealthWarningViewModel : PageViewModelBase
    {
        private readonly ILanmerixApi _api;
        public CliHealthWarningViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            _api = api;
        }

        /// <inheritdoc />
        public override async Task InitAsync()
        {
            // Recorded with Component "Screen" so the page view sits under the same screen name as
            // the button clicks.
            await PostMIActivity("Screen", "Show");
        }

        /// <summary>
        /// The Cli Offer Reference Number
        /// </summary>
        public string CliOfferReferenceNumber { get; set; }

        /// <summary>
        /// Get the Title of the health warning
        /// </summary>
        public string Title => $"It’s worth knowing…\n";

        /// <summary>
        /// The health warning page description
        /// </summary>
        public string Description => "A higher credit limit may offer greater flexibility and convenience to meet your financial needs.\n\nHowever, it may also increase the risk of taking on too much debt, which may be costly, or take a long time to pay off.\n\nYou should carefully consider whether you need a higher limit.";


        /// <summary>
        /// The Health warning I Understand command
        /// </summary>
        public ICommand IUnderstandCommand => new LockingAsyncCommand(
            _ => Task.WhenAll(
                Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityEmploymentStatusViewModel>(x => x.CliOfferReferenceNumber = CliOfferReferenceNumber)),
                Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "CLIHealthWarningIUnderstandButton")),
                PostMIActivity("IUnderstandButton", "Click")));

        /// <summary>
        /// BackCommand
        /// </summary>
        public ICommand BackCommand => new LockingAsyncCommand(
            _ => Task.WhenAll(
                Messenger.BroadcastAsync(new PopViewMessage()),
                PostMIActivity("BackButton", "Click")));

        /// <summary>
        /// Post's an MI activity to monitor the interaction count with the button
        /// </summary>
        public Task PostMIActivity(string component, string action = "Click")
        {
            // Screen comes from AutoTrackedScreenName, so renaming that property also renames the
            // screen in every activity record.
            return _api.PostMiActivity(new Lanmerix.Mobile.Common.Domain.Activity() { Category = "CLI", Screen = AutoTrackedScreenName, Component = component, Action = action });
        }

        /// <inheritdoc />
        public override string AutoTrackedScreenName => "CLIHealthWarning";
    }
}
