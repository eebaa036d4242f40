/*
 * Collects and confirms the payee account for a money transfer, then creates the transfer on the
 * server. The heading and button text change depending on whether the entered details match the
 * stored direct debit, or whether the last attempt failed. Confirming POSTs the transfer and picks
 * the next page from the HTTP status code. On success it stores the returned id and carries the
 * state into the summary page. Any other status sets DidLoadValidationFailed, which stays set
 * until the account number or sort code is edited.
 */
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Converters;

namespace Lanmerix.Mobile.UI.Model.MoneyTransfer;

public class SetupYourMoneyTransferAccountDetailsViewModel : MoneyTransferViewModel
{
    public SetupYourMoneyTransferAccountDetailsViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
    {
        ConfirmAccountCommand = new AsyncCommand(OnConfirmAccount);
        
        // Changes to the account number or sort code also raise TextTitle and ButtonText, because
        // both depend on the direct debit match.
        this.ForwardChangeEvent(nameof(AccountNumber), nameof(TextTitle), nameof(ButtonText), nameof(TextTitle));
        this.ForwardChangeEvent(nameof(SortCode), nameof(TextTitle), nameof(ButtonText), nameof(TextTitle));
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        
        await PostMIActivityAsync("AccountDetails", "View");
    }

    /// <summary>
    /// The stored direct debit sort code goes through SortCodeConverter before the comparison with
    /// the entered value. A null DirectDebit never matches.
    /// </summary>
    private bool AreDirectDebitDetails =>
        DirectDebit != null &&
        AccountNumber == DirectDebit.AccountNumber &&
        SortCode == SortCodeConverter.Convert(DirectDebit.SortCode);

    /// <summary>
    /// A failed confirmation takes priority over the direct debit check, so the retry prompt shows
    /// until the details are edited.
    /// </summary>
    public string TextTitle => DidLoadValidationFailed
        ? $"Please try entering your bank account details again."
        : !AreDirectDebitDetails ?
            "We can only transfer money to an account in your name." :
            "We can transfer the money to this account. You can change this if you want.";

    public string ButtonText => !AreDirectDebitDetails ? 
        "Confirm account" :
        "Use this account";
    
    public ICommand ConfirmAccountCommand { get; }

    public DirectDebit DirectDebit { get; set; }

    private async Task OnConfirmAccount(object obj)
    {
        await TryRequestWithLoadingProgress(Api, async () =>
        {
            await PostMIActivityAsync("ConfirmAccountCTA", "Click");
            
            // Hyphens are stripped from the sort code before sending, as in the summary step.
            var transfer = new Lanmerix.Mobile.Common.Domain.MoneyTransfer 
            {
                AccountNumber = AccountNumber, 
                Amount = Amount, 
                SortCode = SortCode.Replace("-","")
            };

            var productId = await LanmerixApiSingleProduct.GetSingleProductId(Api);
            var requestResult = await Api.PostMoneyTransfer(productId, transfer);

            switch (requestResult.StatusCode)
            {
                case 200:
                    // The returned id is kept so the summary page can PUT the same transfer, and
                    // SetupModel copies it across.
                    MoneyTransferId = requestResult.TryGetResult().Id;
                    await ShowPage<MoneyTransferSummaryViewModel>(x => x.SetupModel(this));
                    break;
                // 400 and 409 open the request-failed page with its retry flag false. Any other
                // non-200 status opens the bank validation page instead.
                case 400 or 
                    409:
                    DidLoadValidationFailed = true;
                    await ShowPage<MoneyTransferRequestFailedMessageViewModel>();
                    break;
                default:
                    DidLoadValidationFailed = true;
                    await ShowPage<BankWizardValidationFailedViewModel>();
                    break;
            }

        });
    }
    
    private async Task PostMIActivityAsync(string component, string action)
    {
        await Api.PostMiActivity(new Activity()
        {
            Category = "MoneyTransferJourney",
            Screen = "AccountDetailsScreen",
            Component = component,
            Action = action
        });
    }

    public override string AutoTrackedScreenName => "MoneyTransferAccountDetails";

}
