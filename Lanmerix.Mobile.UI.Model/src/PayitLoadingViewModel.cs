/*
 * Loading step of the Payit payment flow. On init it recovers a stored payment amount when none is
 * set and, if that amount is positive, reloads product, card and statement data into the wizard
 * state. When the page appears, a background task waits four seconds and then starts the Payit
 * payment if the amount is positive. Otherwise, or if anything throws, it opens a payment-choice
 * screen, and the PaymentJourneyNew flag decides which one.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;
using Lanmerix.Mobile.Common.Domain.PayIt;
using System.Threading;

namespace Lanmerix.Mobile.UI.Model;

public class PayitLoadingViewModel: PayitPaymentWizardViewModel
   {
    private readonly IPreferencesDataService preferencesDataService;
    public override string AutoTrackedScreenName => "PayitLoading";

    public PayitLoadingViewModel(IMessengerHub messenger, ILanmerixApi api, IPreferencesDataService preferencesDataService) : base(messenger, api)
       {
        this.preferencesDataService = preferencesDataService;
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();
        await CheckPaymentAmountState();
    }

    private async Task CheckPaymentAmountState()
    {
        // An amount already above zero is kept. If the stored value is also zero or less, the
        // wizard state is not refreshed.
        if (PaymentAmount <= 0)
        {
            PaymentAmount = preferencesDataService.GetKeyInt(PayItExtensions.PayitPaymentAmountKey);

            if (PaymentAmount > 0)
            {
                await RefreshPayitPaymentWizardState();
            }
        }
    }
    private async Task RefreshPayitPaymentWizardState()
    {
        var productId = await Api.GetSingleProductId();

        var productDetailsTask = Api.GetProductDetails(productId).TryGetResult();
        var paymentCardsTask = Api.GetPaymentCards(productId).TryGetResult();
        var statementsTask = Api.GetStatements(productId, CancellationToken.None).TryGetResult();
        // All three requests run at once. The Result reads below do not block, because WhenAll has
        // already finished.
        await Task.WhenAll(productDetailsTask, paymentCardsTask, statementsTask);
        // This is the newest statement by Date, or null when the list is empty.
        var latestAvailableStatement = statementsTask.Result.OrderByDescending(x => x.Date).FirstOrDefault();
        var cards = paymentCardsTask.Result;
        HasRegisteredCard = cards.Any();

        // When ForceRegisterCard is set or no card is saved, the wizard starts from an empty
        // PaymentCard; otherwise the first returned card is used.
        if (ForceRegisterCard || !cards.Any())
        {
            UpdateCardNumber(cards);
            PaymentCard = new PaymentCard();
        }
        else
        {
            PaymentCard = cards.FirstOrDefault().ToPaymentCard();
        }
        var productDetails = productDetailsTask.Result;
        CurrentBalance = productDetails.CurrentBalance;
        CreditLimit = productDetails.CreditLimit;
        SummaryState = productDetails.Status;
        PaymentDueDate = productDetails.CurrentPaymentDueDate;
        // This takes the larger of the two amounts, so an overlimit of 40 and a mandatory minimum
        // of 25 give 40.
        MinPayLaterAmount = Math.Max(productDetails.OverlimitAmount, productDetails.MinimumMandatoryPaymentAmount);
        RecommendedPaymentAmount = productDetails.RecommendedPaymentAmount;
        await PayitPaymentChoiceontext(productDetails, latestAvailableStatement);

    }

    public override Task OnAppearingAsync()
    {
        // The task is not awaited, so OnAppearingAsync returns at once. The catch sends any
        // failure to the same choice screen as a zero amount.
        Task.Factory.StartNew(async () =>
        {
            await Task.Delay(4000);
            try
            {
                if (PaymentAmount > 0)
                {
                    await InitiatePayitPayment();
                }
                else
                {
                    if (Feature.PaymentJourneyNew.IsEnabled())
                        Messenger.Broadcast(OpenViewMessage.For<MakeOneOffPaymentViewModel>());
                    else
                        Messenger.Broadcast(OpenViewMessage.For<PaymentChoiceViewModel>());
                }
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
                if (Feature.PaymentJourneyNew.IsEnabled())
                    Messenger.Broadcast(OpenViewMessage.For<MakeOneOffPaymentViewModel>());
                else
                    Messenger.Broadcast(OpenViewMessage.For<PaymentChoiceViewModel>());
            }
        });
        return base.OnAppearingAsync();
    }
}
