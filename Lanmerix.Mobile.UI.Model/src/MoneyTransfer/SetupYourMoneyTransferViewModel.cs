/*
 * Amount entry step of the money transfer setup. When the customer continues, it looks up the
 * single product. If that product has a direct debit, it copies the first one's account name,
 * converted sort code and account number onto the model. It then opens the account details screen
 * and hands it that direct debit. Activity posts use the EnterAmountScreen screen name.
 */
using Lanmerix.Mobile.Common.Converters;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model.MoneyTransfer;

public class SetupYourMoneyTransferViewModel : MoneyTransferViewModel
{
    private DirectDebit? directDebit;

    public SetupYourMoneyTransferViewModel(IMessengerHub messenger, ILanmerixApi api)
        : base(messenger, api)
    {
        // Ties DailyInterest to Amount through ForwardChangeEvent, linking the two property
        // notifications.
        ForwardChangeEvent(nameof(Amount), nameof(DailyInterest));
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        await PostMIActivityAsync("EnterAmount", "View");
    }
    
    public ICommand NextCommand =>
        new LockingAsyncCommand(_ => ShowPageAsync());

    private Task ShowPageAsync() =>
        TryRequestWithLoadingProgress(Api, async () =>
        {
            var productId = await LanmerixApiSingleProduct.GetSingleProductId(Api);
            var details = await Api.GetProductDetails(productId).TryGetResult();
            if (details.HasDirectDebit)
            {
                var directDebits = await Api.GetDirectDebit(productId).TryGetResult();
                directDebit = directDebits.FirstOrDefault();
                // An empty list gives null through FirstOrDefault, and the name, sort code and
                // account number are then left unchanged.
                if (directDebit != null)
                {
                    Name = directDebit.AccountName;
                    SortCode = SortCodeConverter.Convert(directDebit.SortCode);
                    AccountNumber = directDebit.AccountNumber;
                }
            }

            await Messenger.BroadcastAsync(OpenViewMessage.For<SetupYourMoneyTransferAccountDetailsViewModel>(x =>
            {
                x.DirectDebit = directDebit;
                x.SetupModel(this);
            }));
            // Logged only after the broadcast completes, and only if none of the steps above
            // failed.
            await PostMIActivityAsync("ConfirmAmountCTA", nameof(EventActionType.Click));
        });
    
    private async Task PostMIActivityAsync(string component, string action)
    {
        await Api.PostMiActivity(new Common.Domain.Activity
        {
            Category = "MoneyTransferJourney",
            Screen = "EnterAmountScreen",
            Component = component,
            Action = action
        });
    }

    public override string? AutoTrackedScreenName => "SetupYourMoneyTransfer";
}
