/*
 * Runs the final, confirm step of a money transfer that the account details step has already
 * created. It inherits the amount, account and rate fields through SetupModel. Confirming asks for
 * the passcode on the first attempt only. CompleteTransfer then turns passcode checking and the
 * back button off, PUTs the transfer by MoneyTransferId, and opens the success page or the failure
 * page. After a failure the page reappears with authentication off, so OnAppearingAsync marks the
 * retry, and the next failure page pops without removing a page first. Editing the amount reopens
 * the setup page with a copy of this page's state.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.MoneyTransfer;

public class MoneyTransferSummaryViewModel : MoneyTransferViewModel
{
    private IMessengerHub _messengerHub;
    private bool hasBackButton;
    
    public MoneyTransferSummaryViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
    {
        // The back button starts enabled and passcode checking starts required; CompleteTransfer
        // changes both.
        HasBackButton = true;
        IsAuthenticationRequired = true;
        _messengerHub = messenger;

        // On the first attempt CompleteTransfer is handed to the passcode check instead of being
        // called directly. Once CompleteTransfer has run, IsAuthenticationRequired is false, so a
        // retry calls it straight away.
        CompleteCommand = new DelegateCommand(async _ =>
        {
            if (IsAuthenticationRequired)
            {
                await VerifyPasscodeViewModel.Verify(ViewModelParameters.MoneyTransfer, messenger, CompleteTransfer);
            }
            else
            {
                await CompleteTransfer();
            }
        });

        // Reads the backing field, so while a transfer request is in flight (HasBackButton false)
        // back presses do nothing.
        GoBackCommand = new DelegateCommand(_ =>
        {
            if (hasBackButton)
            {
                Messenger.Broadcast(new PopViewMessage());
            }
        });

        EditAmountCommand = new DelegateCommand(async _ =>
        {
            await Api.PostMiActivity(new Activity
            {
                Category = "PaymentJourney",
                Screen = "MoneyTransfer",
                Component = "RequestMoneyTransferButton",
                Action = "Click"
            });

            // SetupModel(this) copies every shared field, including MoneyTransferId, into the
            // setup page so it opens with the current values.
            await ShowPage<SetupYourMoneyTransferViewModel>(x => x.SetupModel(this));
        });
    }

    /// <summary>
    /// The base call already posts a generic "Screen"/"show" event, so each appearance records two
    /// activities.
    /// </summary>
    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();

        // IsAuthenticationRequired is false only after CompleteTransfer has run, so reappearing
        // here means the user came back to retry after a failure.
        if (!IsAuthenticationRequired)
        {
            HasAlreadyTriedAgain = true;
        }

        // Promotion and standard summaries are logged under different screen and component names.
        await Api.PostMiActivity(new Activity()
        {
            Category = "MoneyTransferJourney",
            Screen = IsPromotionRate ? "MoneyTransferOfferSummaryScreen" : "MoneyTransferStandardSummaryScreen",
            Component = IsPromotionRate ? "MoneyTransferOfferSummary" : "MoneyTransferStandardSummary",
            Action = "Show"
        });
    }

    public async Task CompleteTransfer()
    {
        // These are cleared before the request, so the back button is blocked while it runs. Any
        // later confirm also skips the passcode.
        HasBackButton = false;
        IsAuthenticationRequired = false;
        
        await TryRequestWithLoadingProgress(Api, async () =>
        {
            // Hyphens are stripped from the sort code, so "12-34-56" is sent as "123456".
            var transfer = new Lanmerix.Mobile.Common.Domain.MoneyTransfer 
            {
                AccountNumber = AccountNumber, 
                Amount = Amount, 
                SortCode = SortCode.Replace("-","")
            };
            
            await Api.PostMiActivity(new Activity()
            {
                Category = "MoneyTransferJourney",
                Screen = IsPromotionRate ? "MoneyTransferOfferSummaryScreen" : "MoneyTransferStandardSummaryScreen",
                Component = "TransferMoneyCTA",
                Action = "Click"
            });

            var productId = await LanmerixApiSingleProduct.GetSingleProductId(Api);
            // Uses the MoneyTransferId set when the account details step created the transfer.
            var result = Api.PutMoneyTransfer(productId, MoneyTransferId, transfer);
            if (await result.TryGetResult())
            {
                await ShowPage<MoneyTransferSuccessViewModel>();
            }
            else
            {
                // Back navigation is re-enabled only on failure; on success the user leaves
                // through the success page.
                HasBackButton = true;
                
                // Passes the retry flag so the failure page knows whether to remove the previous
                // page before popping.
                await ShowPage<MoneyTransferRequestFailedMessageViewModel>(x => x.HasAlreadyTriedAgain = HasAlreadyTriedAgain);
            }

        });
    }

    /// <summary>
    /// For example, an AprPercentage of 3.9 gives "3.9%".
    /// </summary>
    public string CashInterestRate => $"{AprPercentage}%";

    /// <summary>
    /// With a promotion and a Duration of "12 months", this gives "Cash interest rate (after 12
    /// months)".
    /// </summary>
    public string CashInterestRateTitle => IsPromotionRate
        ? "Cash interest rate (after " + Duration + ")"
        : "Cash interest rate";

    public string CashInterestRateOfferTitle => IsPromotionRate
        ? "Cash interest rate (first " + Duration + ")"
        : "Cash interest rate";
    
    public ICommand CompleteCommand { get; }
    
    public ICommand GoBackCommand { get; }
    
    public ICommand EditAmountCommand { get; }

    public override string AutoTrackedScreenName => "MoneyTransferSummary";

    public bool HasBackButton
    {
        get => hasBackButton;
        set => SetProperty(ref hasBackButton, value);
    }

    public bool IsAuthenticationRequired { get; set; }

    public bool HasAlreadyTriedAgain { get; set; }
}
