using System.Windows.Input;
using Lanmerix.Mobile.UI.Model.Affordability;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Domain;
namespace Lanmerix.Mobile.UI.Model.CreditLimit
{
    /// <summary>
    /// Page for making a Cli offer
    /// </summary>
    public class CliDecisionViewModel : PageViewModelBase
    {
        /// <summary>
        /// Used only to post activity records for this screen.
        /// </summary>
        private readonly ILanmerixApi _api;

        /// <summary>
        /// Creates an instance of <see cref="CliDecisionViewModel"/>
        /// </summary>
        public CliDecisionViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            _api = api;
        }

        /// <inheritdoc/>
        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();

           // Sends the "Show" activity once per appearance, after the base class has finished its
           // own appearing work, so every return to this page is recorded again.
           await _api.PostMiActivity(new Lanmerix.Mobile.Common.Domain.Activity(){Category = "CLI", Screen = "I&E", Component = "CheckMyEligibilityButton", Action = "Show"});
        }

        /// <summary>
        /// Whole currency units, passed to CurrencyFormatter.FormatAmount for the title text.
        /// </summary>
        private int _cliOfferNewCreditLimit;
        /// <summary>
        /// Gets or sets the CLI new credit limit
        /// </summary>
        public int CliOfferNewCreditLimit
        {
            get { return _cliOfferNewCreditLimit; }
            // SetProperty raises change notification for this property only; TitleText is derived
            // from it and is not raised with it.
            set => SetProperty(ref _cliOfferNewCreditLimit, value);
        }

        /// <summary>
        /// Gets or sets the CLI offer reference number used for FindOutMore
        /// </summary>
        public string CliOfferReferenceNumber { get; set; }

        private DateTimeOffset _cliOfferExpiryDate;
        /// <summary>
        /// Gets or sets the offer expiry date
        /// </summary>
        public DateTimeOffset CliOfferExpiryDate
        {
            get { return _cliOfferExpiryDate; }
            // DescriptionText depends on this date but is not notified here, so a binding shows
            // the new text only when it re-reads all properties.
            set => SetProperty(ref _cliOfferExpiryDate, value);
        }

        /// <summary>
        /// Gets the notification title text
        /// </summary>
        public string TitleText => $"Good news, we may be able to increase your credit limit to {Lanmerix.Mobile.Common.Domain.CurrencyFormatter.FormatAmount(CliOfferNewCreditLimit)}.";

        /// <summary>
        /// Gets the notification description text
        /// </summary>
        public string DescriptionText => $"This offer is available until {CliOfferExpiryDate:dd MMMM yyyy}.";

        /// <summary>
        /// CheckMyEligibilityCommand
        /// </summary>
        public ICommand CheckMyEligibilityCommand => new LockingAsyncCommand(
            _ => Task.WhenAll(
                Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "CliDecisionCheckMyEligibilityButton")),
                Messenger.BroadcastAsync(OpenViewMessage.For<CliHealthWarningViewModel>(x => x.CliOfferReferenceNumber = CliOfferReferenceNumber)),
                _api.PostMiActivity(new Lanmerix.Mobile.Common.Domain.Activity(){Category = "CLI", Screen = "I&E", Component = "CheckMyEligibilityButton", Action = "Click"})));

        /// <summary>
        /// CloseCommand
        /// </summary>
        public ICommand CloseCommand => new LockingAsyncCommand(
            _ => Task.WhenAll(
                Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "CliDecisionCloseButton")),
                _api.PostMiActivity(new Lanmerix.Mobile.Common.Domain.Activity(){Category = "CLI", Screen = "I&E", Component = "CloseButton", Action = "Click"}),
                Messenger.BroadcastAsync(new PopViewMessage())));

        /// <summary>
        /// BackCommand
        /// </summary>
        public ICommand BackCommand => new LockingAsyncCommand(
            _ => Task.WhenAll(
                _api.PostMiActivity(new Lanmerix.Mobile.Common.Domain.Activity(){Category = "CLI", Screen = "I&E", Component = "BackButton", Action = "Click"}),
                Messenger.BroadcastAsync(new PopViewMessage())));

        /// <inheritdoc />
        public override string AutoTrackedScreenName => "CLIDecision";
    }
}
