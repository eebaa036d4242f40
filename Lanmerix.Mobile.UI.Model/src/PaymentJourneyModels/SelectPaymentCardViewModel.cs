/*
 * Lets the user choose how to pay an amount: with a saved card, a new or replacement card, a
 * one-off payment, pay-by-bank, or a recurring payment setup. On first appearance it loads the
 * product's cards, CPA and details to fill the card text and decide which extra options show, then
 * checks pending transactions for a payment of the same amount today. Each command posts a click
 * event and then opens the next page, passing PaymentAmount and the flags gathered during loading.
 * The loaded flag stops that loading from repeating when the page appears again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.PayIt;
using Lanmerix.Mobile.Common.Domain.ViewPin;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

public class SelectPaymentCardViewModel : PaymentWizardViewModel
{
    public override string AutoTrackedScreenName => "SelectPaymentCardScreen";
    private readonly ILanmerixApi api;
    private readonly IMessengerHub messenger;
    /// <summary>
    /// Filled during loading and read only by FetchPendingDetails; it can be null when the lookup
    /// gives no result, which FetchPendingDetails checks for.
    /// </summary>
    private IEnumerable<Transaction> pendingTransactions;
    public const string PendingPayitCheck = "FASTER PAYMENT";
    public const string ProcessedPayitCheck = "PAYMENT RECEIVED - PAYIT";
    /// <summary>
    /// Set only at the end of the full load, so a load that stops partway leaves it false and the
    /// next OnAppearingAsync tries again.
    /// </summary>
    private bool loaded;

    public SelectPaymentCardViewModel(
        IMessengerHub messenger, ILanmerixApi api, IRSACryptoService rsaCryptoService,
        IPreferencesDataService preferencesDataService) : base(messenger, api)
    {
        this.api = api;
        this.messenger = messenger;
        this.preferencesDataService = preferencesDataService;
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();
        // Loading stays on from here until OnAppearingAsync finishes its first load.
        IsLoading = true;
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        // Returning early skips the reload, the show event and the loading reset on every later
        // appearance.
        if (loaded)
            return;

        BackButtonEnabled = true;

        await TryRequest(Api, async () =>
        {
            // The product id from this call feeds every later lookup in this block.
            var productId = await Api.GetSingleProductId();
            await PopulatePaymentCard(productId);

            pendingTransactions = await api.GetPendingTransactions(productId).TryGetResult();
            FetchPendingDetails();

            loaded = true;
        });

        await PostMiAsync("SelectDebitCard", "Show");
        IsLoading = false;
    }

    private string _paymentCardExpiry;

    public string PaymentCardExpiry
    {
        get => _paymentCardExpiry;
        set => SetProperty(ref _paymentCardExpiry, value);
    }


    private string _payWithCustomerCardText;

    public string PayWithCustomerCardText
    {
        get => _payWithCustomerCardText;
        set => SetProperty(ref _payWithCustomerCardText, value);
    }

    private string cardLastFourDigits;
    /// <summary>
    /// With no value set, the getter falls back to the saved card's digits and caches them; with no
    /// card it stays null until set.
    /// </summary>
    public string CardLastFourDigits
    {
        get
        {
            if (string.IsNullOrEmpty(cardLastFourDigits))
                cardLastFourDigits = PaymentCard?.CardLastFourDigits;
            return cardLastFourDigits;
        }
        set => SetProperty(ref cardLastFourDigits, value);
    }

    private bool _showOtherWaysToPay;

    public bool ShowOtherWaysToPay
    {
        get { return _showOtherWaysToPay; }
        set { SetProperty(ref _showOtherWaysToPay, value); }
    }

    bool hasCpa;
    bool hasDirectDebit;
    bool showCpaSetup;
    private bool hasRecentlyMadeSameAmount;

    private async Task PopulatePaymentCard(string productId)
    {
        var registeredCards = await api.GetPaymentCards(productId).TryGetResult();
        var cpaResult = await api.GetCpa(productId).TryGetResult();
        var productDetails = await api.GetProductDetails(productId).TryGetResult();

        // A CPA counts only when one is returned and the CPA_Setup feature is on; a null cpaResult
        // counts as no CPA.
        HasCpa = cpaResult?.Cpa is not null && Feature.CPA_Setup.IsEnabled();
        HasDirectDebit = productDetails.HasDirectDebit;
        HasRegisteredCard = registeredCards.Any();
        CreditLimit = productDetails.CreditLimit;
        CurrentBalance = productDetails.CurrentBalance;

        // CPA setup is offered only when there is neither a CPA nor a direct debit; other ways to
        // pay show when that setup is offered or one-off payments are enabled.
        ShowCpaSetup = !hasCpa && !hasDirectDebit;
        ShowOtherWaysToPay = ShowCpaSetup || Feature.OneOffPay.IsEnabled();

        if (HasRegisteredCard)
        {
            // Only the first registered card is used for the card text.
            PaymentCard = registeredCards.FirstOrDefault().ToPaymentCard();
            // Gives a two-digit month and the year's third and fourth characters, so March 2027
            // reads Expiry 03/27; no expiry gives an empty string.
            PaymentCardExpiry = PaymentCard?.Expiry is null
                ? string.Empty
                : $"Expiry {PaymentCard.Expiry.Month:00}/{PaymentCard.Expiry.Year.ToString().Substring(2, 2):00}";
            PayWithCustomerCardText = $"Card ending {PaymentCard?.CardLastFourDigits}";
        }
    }

    private void FetchPendingDetails()
    {
        if (pendingTransactions != null && pendingTransactions.Any())
        {
            // A match is a pending transaction posted on today's UTC date with an amount equal to
            // PaymentAmount; one such transaction sets the flag and the note below.
            HasRecentlyMadeSameAmount =
                pendingTransactions.Any(x => x.PostedDate?.Date == DateTimeOffset.UtcNow.Date && x.Amount == PaymentAmount);

            // NoteText is set only on a match and is never cleared here.
            if (HasRecentlyMadeSameAmount)
                NoteText =
                    $"You’ve already paid this amount ({CurrencyFormatter.FormatAmount(PaymentAmount, Currency.GBP, "N2")}) today. Debit card payments can take up to 2 working days to show on your balance.";
        }
    }

    public bool HasCpa
    {
        get => hasCpa;
        set => SetProperty(ref hasCpa, value);
    }

    public bool HasDirectDebit
    {
        get => hasDirectDebit;
        set => SetProperty(ref hasDirectDebit, value);
    }

    public bool ShowCpaSetup
    {
        get => showCpaSetup;
        set => SetProperty(ref showCpaSetup, value);
    }

    public bool HasRecentlyMadeSameAmount
    {
        get => hasRecentlyMadeSameAmount;
        set => SetProperty(ref hasRecentlyMadeSameAmount, value);
    }

    private string _chosenPaymentType;
    public string ChosenPaymentType
    {
        get => _chosenPaymentType;
        set => SetProperty(ref _chosenPaymentType, value);
    }

    private string _noteText;
    public string NoteText
    {
        get => _noteText;
        set => SetProperty(ref _noteText, value);
    }

    public ICommand RegisterNewCardAndPayCommand
    {
        get
        {
            return new LockingAsyncCommand(async _ =>
            {
                await PostMiAsync("RegisterNewCardCTA");
                // RegisterCard is true, so the card web page handles PaymentAmount together with
                // registering a card.
                var paymentDetails = new PaymentDetails
                {
                    Amount = PaymentAmount, RegisterCard = true
                };

                await messenger.BroadcastAsync(
                    OpenViewMessage.For<WebEditCardViewModel>(x =>
                    {
                        x.PaymentDetails = paymentDetails;
                        x.IsNewPaymentJourney = true;
                    })
                );
            });
        }
    }

    public ICommand SavedCardPaymentCommand
    {
        get
        {
            return new LockingAsyncCommand(async _ =>
            {
                await PostMiAsync("RegisterCardPaymentCTA");
                // Back navigation is turned off and the wizard is marked as a card payment in the
                // new journey before PayWithRegisteredCard runs under the loading progress.
                BackButtonEnabled = false;
                IsNewPaymentJourney = true;
                IsPaybyBankPayment = false;
                await TryRequestWithLoadingProgress(api, PayWithRegisteredCard);
            });
        }
    }

    public ICommand ReplaceSavedCardPaymentCommand
    {
        get
        {
            return new LockingAsyncCommand(async _ =>
            {
                await PostMiAsync("ReplaceCardCTA");
                // Opens the same page with the same details as RegisterNewCardAndPayCommand; only
                // the posted event differs.
                var paymentDetails = new PaymentDetails
                {
                    Amount = PaymentAmount, RegisterCard = true
                };
                await messenger.BroadcastAsync(
                    OpenViewMessage.For<WebEditCardViewModel>(x =>
                    {
                        x.PaymentDetails = paymentDetails;
                        x.IsNewPaymentJourney = true;
                    })
                );
            });
        }
    }

    public ICommand OneOffPayCommand
    {
        get
        {
            return new LockingAsyncCommand(async _ =>
            {
                // With OneOffPay on, the amount goes to the one-off payment page; otherwise the
                // card web page opens with RegisterCard false and the current pay-by-bank flag.
                if (Feature.OneOffPay.IsEnabled())
                {
                    await PostMiAsync("OneOffPayCTA");

                    await ShowPage<OneOffPaymentViewModel>(x => { x.PaymentAmount = this.PaymentAmount; });
                }
                else
                {
                    var paymentDetails = new PaymentDetails
                    {
                        Amount = PaymentAmount,
                        RegisterCard = false
                    };
                    await Messenger.BroadcastAsync(
                        OpenViewMessage.For<WebEditCardViewModel>(x =>
                        {
                            x.IsNewPaymentJourney = true;
                            x.IsPaybyBankPayment = IsPaybyBankPayment;
                            x.PaymentDetails = paymentDetails;
                        })
                    );
                }
            }
            );
        }
    }

    public ICommand PayByBankCommand
    {
        get
        {
            return new LockingAsyncCommand(async _ =>
            {
                await PostMiAsync("PayByBankCTA");
                BackButtonEnabled = true;
                // The amount is saved to preferences under the PayIt key before the loading page
                // opens; that page is reset and then given this wizard's values.
                SavePaymentAmountState(PaymentAmount);
                await messenger.BroadcastAsync(
                    OpenViewMessage.For<PayitLoadingViewModel>(
                        vm =>
                        {
                            vm.ResetSate();
                            vm.SetWizardValues(this);
                            vm.IsNewPaymentJourney = true;
                            vm.IsPaybyBankPayment = IsPaybyBankPayment;
                        }));
            });
        }
    }

    public ICommand SetupRecurringPaymentCommand
    {
        get
        {
            return new LockingAsyncCommand(async _ =>
            {
                await PostMiAsync("SetUpRecurringPayCTA");
                // The recurring payment page gets the limit, balance and the card, CPA and direct
                // debit flags gathered during loading.
                await ShowPage<RecurringPaymentViewModel>(x =>
                {
                    x.CreditLimit = CreditLimit;
                    x.CurrentBalance = CurrentBalance;
                    x.HasPaymentCard = HasRegisteredCard;
                    x.HasCpa = HasCpa;
                    x.HasDirectDebit = HasDirectDebit;
                });
            });
        }
    }

    private bool backButtonEnabled;
    private readonly IPreferencesDataService preferencesDataService;

    public bool BackButtonEnabled
    {
        get { return backButtonEnabled; }
        set
        {
            SetProperty(ref backButtonEnabled, value);
        }
    }

    /// <summary>
    /// Every event from this screen uses the PaymentJourney journey and the SelectDebitCardScreen
    /// name; action defaults to Click.
    /// </summary>
    private Task PostMiAsync(string component, string action = "Click") =>
        PostMIActivityAsync("PaymentJourney", "SelectDebitCardScreen", component, action);

    private void SavePaymentAmountState(int payAmt)
    {
        preferencesDataService.SaveKey(PayItExtensions.PayitPaymentAmountKey, payAmt);
    }
}
