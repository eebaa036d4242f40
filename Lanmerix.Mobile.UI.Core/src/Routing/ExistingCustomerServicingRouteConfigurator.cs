/*
 * Registers, in one Configure call, which page type shows each view model in the servicing part of
 * the app, and which navigation options go with each mapping. Each call hands a view model and
 * page pair to the RouteConfigBuilder in one of three ways: as a single page, as a modal, or as a
 * tab in one multi-page group. Options such as BringToFront, ClearHistory, ClearHistoryTo,
 * ClearPage and OnlyShowOnce are chained onto that pair's mapping. Several page types serve more
 * than one view model. A few mappings depend on FeatureExtension flags through lambdas that
 * Configure passes on without calling. The class holds no fields, so everything it produces is
 * recorded in the builder the caller supplies.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Account;
using Lanmerix.Mobile.UI.Core.Affordability;
using Lanmerix.Mobile.UI.Core.BalanceTransfer;
using Lanmerix.Mobile.UI.Core.CloseAccount;
using Lanmerix.Mobile.UI.Core.ContactDetails;
using Lanmerix.Mobile.UI.Core.ContactDetails.ChangeOfAddress;
using Lanmerix.Mobile.UI.Core.CreditLimit;
using Lanmerix.Mobile.UI.Core.Cpa;
using Lanmerix.Mobile.UI.Core.DirectDebits;
using Lanmerix.Mobile.UI.Core.ECommerce;
using Lanmerix.Mobile.UI.Core.Feedback;
using Lanmerix.Mobile.UI.Core.LostAndStolen;
using Lanmerix.Mobile.UI.Core.SolreTix;
using Lanmerix.Mobile.UI.Core.MoneyTransfer;
using Lanmerix.Mobile.UI.Core.OpenBanking;
using Lanmerix.Mobile.UI.Core.PaymentJourney;
using Lanmerix.Mobile.UI.Core.Payments;
using Lanmerix.Mobile.UI.Core.PaymentsSummary;
using Lanmerix.Mobile.UI.Core.PersistentDebt;
using Lanmerix.Mobile.UI.Core.PostLoginMessage;
using Lanmerix.Mobile.UI.Core.PromiseToPayV2;
using Lanmerix.Mobile.UI.Core.Registration;
using Lanmerix.Mobile.UI.Core.Settings;
using Lanmerix.Mobile.UI.Core.Statements;
using Lanmerix.Mobile.UI.Core.Transactions;
using Lanmerix.Mobile.UI.Core.Wallet;
using Lanmerix.Mobile.UI.Model;
using Lanmerix.Mobile.UI.Model.Account;
using Lanmerix.Mobile.UI.Model.Affordability;
using Lanmerix.Mobile.UI.Model.BalanceTransfer;
using Lanmerix.Mobile.UI.Model.CloseAccount;
using Lanmerix.Mobile.UI.Model.ContactDetails;
using Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;
using Lanmerix.Mobile.UI.Model.CreditLimit;
using Lanmerix.Mobile.UI.Model.Cpa;
using Lanmerix.Mobile.UI.Model.ECommerce;
using Lanmerix.Mobile.UI.Model.Feedback;
using Lanmerix.Mobile.UI.Model.InteractiveFaq;
using Lanmerix.Mobile.UI.Model.LostAndStolen;
using Lanmerix.Mobile.UI.Model.MoneyTransfer;
using Lanmerix.Mobile.UI.Model.OpenBanking;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;
using Lanmerix.Mobile.UI.Model.PersistentDebt;
using Lanmerix.Mobile.UI.Model.PromiseToPayV2;
using Lanmerix.Mobile.UI.Model.Settings;
using Lanmerix.Mobile.UI.Model.Shared;
using Lanmerix.Mobile.UI.Model.Statements;
using Lanmerix.Mobile.UI.Model.Transactions.Improved;
using Lanmerix.Mobile.UI.Model.Wallet;
using PaymentChoiceConfirm = Lanmerix.Mobile.UI.Core.Payments.PaymentChoiceConfirmPage;
using PaymentChoice = Lanmerix.Mobile.UI.Core.Payments.PaymentChoicePage;
using PaymentReceived = Lanmerix.Mobile.UI.Core.Payments.PaymentReceivedPage;
using ConfirmPayment = Lanmerix.Mobile.UI.Core.Payments.ConfirmPaymentPage;
using BeginPayment = Lanmerix.Mobile.UI.Core.Payments.BeginPaymentPage;
using PaymentDeclined = Lanmerix.Mobile.UI.Core.Payments.PaymentDeclinedPage;
using WebEditCard = Lanmerix.Mobile.UI.Core.Payments.WebEditCardPage;
using AddCardRequiresPayment = Lanmerix.Mobile.UI.Core.Payments.AddCardRequiresPaymentPage;
using ViewCard = Lanmerix.Mobile.UI.Core.Payments.ViewCardPage;
using BeginDirectDebit = Lanmerix.Mobile.UI.Core.DirectDebits.BeginDirectDebitPage;
using DirectDebitSuccess = Lanmerix.Mobile.UI.Core.DirectDebits.DirectDebitSuccessPage;
using ViewDirectDebit = Lanmerix.Mobile.UI.Core.DirectDebits.ViewDirectDebitPage;
using DirectDebitFailure = Lanmerix.Mobile.UI.Core.DirectDebits.DirectDebitFailurePage;
using DirectDebitAccountDetails = Lanmerix.Mobile.UI.Core.DirectDebits.DirectDebitAccountDetailsPage;
using OnlySinglePDPAllowed = Lanmerix.Mobile.UI.Core.Payments.OnlySinglePDPAllowedPage;
using PDPFailed = Lanmerix.Mobile.UI.Core.Payments.PDPFailedPage;
using PDPSuccess = Lanmerix.Mobile.UI.Core.Payments.PDPSuccessPage;
using ConfirmSaveCard = Lanmerix.Mobile.UI.Core.Payments.ConfirmSaveCardPage;
using Lanmerix.Mobile.UI.Core.NMA;
using AppLoadingViewModel = Lanmerix.Mobile.UI.Model.AppLoadingViewModel;
using ViewPinPage = Lanmerix.Mobile.UI.Core.ViewPinPage;

namespace Lanmerix.Mobile.UI.Core.Routing
{
    /// <summary>
    /// Provides the existing-customer servicing routes through the IRouteConfigurator contract.
    /// With no fields and no constructor logic, every call to Configure makes the same sequence of
    /// builder calls.
    /// </summary>
    public class ExistingCustomerServicingRouteConfigurator : IRouteConfigurator
    {
        /// <summary>
        /// Makes one builder call chain per route and returns nothing. Entries are grouped by flow
        /// rather than sorted. The type arguments given to ClearHistoryTo, ClearPage and Or only
        /// name page types, and some of those pages are mapped further down. For example, the
        /// delete-number routes name ContactDetailsEditNumberPage before that page gets its own
        /// mapping.
        /// </summary>
        public void Configure(RouteConfigBuilder builder)
        {
            // The Nma and NMAC pop-ups, carousels and take-over screens each get their own page
            // type and BringToFront(true). No mapping in this method passes false to BringToFront.
            builder.MapSinglePage<NmaPopUpViewModel, NmaPopUpPage>().BringToFront(true);
            builder.MapSinglePage<C2NmaPopUpViewModel, C2NmaPopUpPage>().BringToFront(true);
            builder.MapSinglePage<C4NmaPopUpViewModel, C4NmaPopUpPage>().BringToFront(true);
            builder.MapSinglePage<NmaEarlyAccessViewModel, NmaEarlyAccessPage>().BringToFront(true);
            builder.MapSinglePage<NmaThankyouViewModel, NmaThankyouPage>().BringToFront(true);
            builder.MapSinglePage<NMAC1CarouselViewmodel, NMAC1Carousel>().BringToFront(true);
            builder.MapSinglePage<NMAC2CarouselViewmodel, NMAC2Carousel>().BringToFront(true);
            builder.MapSinglePage<NMAC5TakeOverViewmodel, NMAC5TakeOver>().BringToFront(true);
            builder.MapSinglePage<NmaRegAddScreenViewmodel, NmaRegAddScreen>().BringToFront(true);
			builder.MapSinglePage<AutomationStartPageViewModel, AutomationStartPage>().BringToFront(true);
			// UpgradeRequired is a modal limited by OnlyShowOnce. The error modals registered
			// further down, such as RequestFailed and ServerError, carry no such limit.
			builder.MapModal<UpgradeRequiredViewModel, UpgradeRequiredPage>().OnlyShowOnce();
			// The received, declined and TDS outcome routes share one chain. ClearHistoryTo names
			// the ConfirmPayment alias, and Or adds the BeginPayment alias as a second page type.
			// Both of those pages are mapped a few entries below with BringToFront(true), while
			// these three outcome routes omit BringToFront.
			builder.MapSinglePage<PaymentReceivedViewModel, PaymentReceived>()
                .ClearHistoryTo<ConfirmPayment>()
                .Or<BeginPayment>();

            builder.MapSinglePage<PaymentDeclinedViewModel, PaymentDeclined>()
                .ClearHistoryTo<ConfirmPayment>()
                .Or<BeginPayment>();

            // WebEditCard and ViewCard are aliases for page classes in the Payments namespace, so
            // the generic arguments here resolve to those exact classes.
            builder.MapSinglePage<WebEditCardViewModel, WebEditCard>().BringToFront(true);
            builder.MapSinglePage<CardViewViewModel, ViewCard>().BringToFront(true);
            // TransactionDetail is registered with no options at all, unlike most entries around
            // it.
            builder.MapSinglePage<TransactionDetailViewModel, TransactionDetailPage>();
            builder.MapSinglePage<AddCardRequiresPaymentViewModel, AddCardRequiresPayment>().BringToFront(true);
            builder.MapSinglePage<BeginPaymentViewModel, BeginPayment>().BringToFront(true);
            builder.MapSinglePage<ConfirmPaymentViewModel, ConfirmPayment>().BringToFront(true);
            builder.MapSinglePage<BeginDirectDebitViewModel, BeginDirectDebit>().BringToFront(true);
            builder.MapSinglePage<DirectDebitAccountDetailsViewModel, DirectDebitAccountDetails>().BringToFront(true);
            // The direct debit success and failure routes both clear VerifyPasscodePage. That page
            // type is mapped for two view models further down, FingerprintVerificationViewModel
            // and VerifyPasscodeViewModel, so ClearPage names it whichever of the two it was
            // mapped with.
            builder.MapSinglePage<DirectDebitSuccessViewModel, DirectDebitSuccess>()
                .BringToFront(true)
                .ClearPage<VerifyPasscodePage>();
            builder.MapSinglePage<DirectDebitFailureViewModel, DirectDebitFailure>()
                .BringToFront(true)
                .ClearPage<VerifyPasscodePage>();
            builder.MapSinglePage<ViewDirectDebitViewModel, ViewDirectDebit>().BringToFront(true);
            // DirectDebitGuarantee is the first of thirteen view models in this method mapped to
            // LocalWebPage, each with BringToFront(true). Across those routes only the view model
            // type differs.
            builder.MapSinglePage<DirectDebitGuaranteeViewModel, LocalWebPage>().BringToFront(true);
            // OnlySinglePDPAllowed is a plain modal, while the PDP failure and success outcomes
            // next to it are single pages.
            builder.MapModal<OnlySinglePDPAllowedViewModel, OnlySinglePDPAllowed>();
            builder.MapSinglePage<PDPFailedViewModel, PDPFailed>().BringToFront(true);
            builder.MapSinglePage<PDPSuccessViewModel, PDPSuccess>().BringToFront(true);
            builder.MapSinglePage<ConfirmSaveCardViewModel, ConfirmSaveCard>().BringToFront(true);
            builder.MapSinglePage<RegistrationActivateViewModel, RegistrationActivatePage>().BringToFront(true);
            // The card validation and passcode steps of registration both chain ClearHistory(true)
            // after BringToFront(true). The same pair of options appears on Login, Welcome,
            // AccountError, RegisterTerms, CardActivated and the registration CLI consents step.
            builder.MapSinglePage<RegistrationCardValidationViewModel, RegistrationCardValidationPage>()
                .BringToFront(true)
                .ClearHistory(true);
            builder.MapSinglePage<RegistrationPasscodeViewModel, RegistrationPasscodePage>()
                .BringToFront(true)
                .ClearHistory(true);
            // These modals take no options, except Maintenance, which is limited by OnlyShowOnce.
            builder.MapModal<RegistrationFingerprintsChangedViewModel, RegistrationFingerprintsChangedPage>();
            builder.MapModal<RequestFailedViewModel, RequestFailedPage>();
            builder.MapModal<ServerErrorViewModel, ServerErrorPage>();
            builder.MapModal<MaintenanceViewModel, MaintenancePage>()
                .OnlyShowOnce();
            // RegistrationMismatchedCardDetails takes no options at all, and neither does
            // ForgotPasscode below.
            builder.MapSinglePage<RegistrationMismatchedCardDetailsViewModel, RegistrationMismatchedCardDetails>();
            builder.MapSinglePage<LoginViewModel, LoginPage>().BringToFront(true).ClearHistory(true);
            builder.MapSinglePage<WelcomeViewModel, WelcomePage>().BringToFront(true).ClearHistory(true);
            builder.MapModal<LoadingFailedViewModel, LoadingFailedPage>();
            // RegistrationMaxAttempts chains ClearHistory(true) without BringToFront, one of the
            // few routes with that combination.
            builder.MapSinglePage<RegistrationMaxAttemptsPageViewModel, RegistrationMaxAttemptsPage>()
                .ClearHistory(true);
            builder.MapSinglePage<ForgotPasscodeViewModel, ForgotPasscodePage>();
            // Four view models share AccountErrorPage, each with a different option set.
            // AccountError and NoTrustedDetails chain BringToFront and ClearHistory,
            // DeviceBlacklistedError maps it as a modal, and AccountLevelLockOut chains
            // BringToFront alone. This works because options are chained per view model mapping.
            builder.MapSinglePage<AccountErrorViewModel, AccountErrorPage>().BringToFront(true).ClearHistory(true);
            builder.MapModal<CannotMakePaymentViewModel, CannotMakePaymentPage>();
            builder.MapModal<CannotRegisterCardViewModel, CannotRegisterCardPage>();
            builder.MapSinglePage<StatementListViewModel, StatementsPage>().BringToFront(true);
            // Same ClearHistoryTo and Or chain as the received and declined routes above, here
            // paired with WebTDSPage.
            builder.MapSinglePage<PaymentTDSViewModel, WebTDSPage>()
                .ClearHistoryTo<ConfirmPayment>()
                .Or<BeginPayment>();
            // NoTrustedDetails reuses AccountErrorPage with the same two options as the
            // AccountError route.
            builder.MapSinglePage<NoTrustedDetailsViewModel, AccountErrorPage>().BringToFront(true).ClearHistory(true);
            builder.MapSinglePage<FaqsViewModel, LocalWebPage>().BringToFront(true);
            builder.MapSinglePage<ServiceGuideViewModel, LocalWebPage>().BringToFront(true);
            builder.MapSinglePage<PrivacyViewModel, LocalWebPage>().BringToFront(true);
            builder.MapSinglePage<TermsOfUseViewModel, LocalWebPage>().BringToFront(true);
            // WebViewModel gets WebPage, a different page type from the LocalWebPage used by the
            // FAQ, guide, privacy and terms routes just above.
            builder.MapSinglePage<WebViewModel, WebPage>().BringToFront(true);
            builder.MapSinglePage<RegisterTermsViewModel, RegisterTermsPage>().BringToFront(true).ClearHistory(true);
            builder.MapSinglePage<FeatureToggleViewModel, FeatureTogglePage>().BringToFront(true);
            builder.MapSinglePage<MemberGetMemberViewModel, MemberGetMemberPage>().BringToFront(true);
            builder.MapSinglePage<MemberGetMemberTermsViewModel, LocalWebPage>().BringToFront(true);
            builder.MapSinglePage<MoneyTransferSummaryViewModel, MoneyTransferSummaryPage>().BringToFront(true);
            builder.MapSinglePage<MoneyTransferSuccessViewModel, MoneyTransferSuccessPage>().BringToFront(true);
            builder.MapSinglePage<MoneyTransferValidationFailedViewModel, MoneyTransferValidationFailedPage>().BringToFront(true);
            builder.MapSinglePage<BankWizardValidationFailedViewModel, BankWizardFailedPage>().BringToFront(true);
            // This chain spans two lines but carries only BringToFront(true), like the money
            // transfer and bank wizard routes above it.
            builder.MapSinglePage<MoneyTransferRequestFailedMessageViewModel, MoneyTransferRequestFailedMessagePage>()
                .BringToFront(true);
            builder.MapSinglePage<BiometricsSettingViewModel, BiometricsSettingsPage>().BringToFront(true);
            // FingerprintVerificationViewModel is mapped to VerifyPasscodePage, the page named in
            // the ClearPage calls of the direct debit, Cpa and contact details summary routes.
            builder.MapSinglePage<FingerprintVerificationViewModel, VerifyPasscodePage>().BringToFront(true);
            builder.MapSinglePage<ContactUsViewModel, ContactUsPage>().BringToFront(true);
            // The blacklisted-device error uses AccountErrorPage as a modal, whereas the other
            // three AccountErrorPage routes are single pages.
            builder.MapModal<DeviceBlacklistedErrorViewModel, AccountErrorPage>();
            builder.MapSinglePage<OtherWaysToPayViewModel, LocalWebPage>().BringToFront(true);
            builder.MapSinglePage<FeedbackViewModel, FeedbackPage>().BringToFront(true);
            // FeedbackReceived chains ClearHistory(true) after BringToFront(true), while the
            // FeedbackPage route above it uses BringToFront alone.
            builder.MapSinglePage<FeedbackReceivedViewModel, FeedbackReceivedPage>().BringToFront(true)
                .ClearHistory(true);
            builder.MapSinglePage<LoansViewModel, LoansPage>().BringToFront(true);
            builder.MapSinglePage<BalanceTransferWizardViewModel, BalanceTransferWizardPage>().BringToFront(true);
            builder.MapSinglePage<BalanceTransferInfoViewModel, LocalWebPage>().BringToFront(true);
            builder.MapSinglePage<BalanceTransferFailedViewModel, BalanceTransferFailedPage>().BringToFront(true);
            builder.MapSinglePage<BalanceTransferSuccessViewModel, BalanceTransferSuccessPage>().BringToFront(true);
            builder.MapSinglePage<MoneyTransferOfferViewModel, MoneyTransferOfferPage>().BringToFront(true);
            // CardActivated and RegistrationCLIConsents both end with ClearHistory(true), while
            // the CardNeedsActivating modal two entries below takes no options.
            builder.MapSinglePage<CardActivatedViewModel, CardActivatedPage>().BringToFront(true).ClearHistory(true);
            builder.MapSinglePage<RegistrationCLIConsentsViewModel, RegistrationCLIConsentsPage>().BringToFront(true).ClearHistory(true);
            builder.MapModal<CardNeedsActivatingViewModel, CardNeedsActivatingPage>();
            // The Cpa success and failure routes clear VerifyPasscodePage, as the direct debit
            // outcomes do. The other Cpa screens use BringToFront alone, and CpaMoreInfo is
            // another LocalWebPage route.
            builder.MapSinglePage<CpaSuccessViewModel, CpaSuccessPage>().BringToFront(true).ClearPage<VerifyPasscodePage>();
            builder.MapSinglePage<CpaFailedViewModel, CpaFailedPage>().BringToFront(true).ClearPage<VerifyPasscodePage>();
            builder.MapSinglePage<CpaInfoViewModel, CpaInfoPage>().BringToFront(true);
            builder.MapSinglePage<EditCpaViewModel, EditCpaPage>().BringToFront(true);
            builder.MapSinglePage<CpaConfirmViewModel, CpaConfirmPage>().BringToFront(true);
            builder.MapSinglePage<CpaCheckCardViewModel, CpaCheckCardPage>().BringToFront(true);
            builder.MapSinglePage<CpaMoreInfoViewModel, LocalWebPage>().BringToFront(true);
            builder.MapSinglePage<CpaWhatsTheDifferenceViewModel, CpaWhatsTheDifferencePage>().BringToFront(true);
            builder.MapSinglePage<CpaNoRegisteredCardPageViewModel, CpaNoRegisteredCardPage>().BringToFront(true);
            // ViewPinPage resolves through its using alias to the class in
            // Lanmerix.Mobile.UI.Core, so the name cannot bind to a same-named type in another
            // imported namespace.
            builder.MapSinglePage<ViewPinViewModel, ViewPinPage>().BringToFront(true);
           
            // The recurring, zero-balance, balance-too-low and in-credit payment screens each have
            // their own page type and use BringToFront only.
            builder.MapSinglePage<RecurringPaymentViewModel, RecurringPaymentPage>().BringToFront(true);
            builder.MapSinglePage<ZeroBalancePaymentViewModel, ZeroBalancePaymentPage>().BringToFront(true);
            builder.MapSinglePage<BalanceTooLowPaymentViewModel, BalanceTooLowPaymentPage>().BringToFront(true);
            builder.MapSinglePage<InCreditPaymentViewModel, InCreditPaymentPage>().BringToFront(true);
            builder.MapSinglePage<CLIConsentsViewModel, CLIConsentsPage>().BringToFront(true);
           
            // Both CLI consent pop-ups are modals with OnlyShowOnce. The same limit applies to
            // UpgradeRequired, Maintenance and the four persistent debt pop-ups further down.
            builder.MapModal<CLIConsentsPopup6MonthsViewModel, CLIConsentsPopup6Months>().OnlyShowOnce();
            builder.MapModal<CLIConsentsPopupViewModel, CLIConsentsPopup>().OnlyShowOnce();

            builder.MapSinglePage<PreferenceHubViewModel, PreferenceHubPage>().BringToFront(true);
            builder.MapSinglePage<CLIFindOutMoreViewModel, LocalWebPage>().BringToFront(true);
            // PaymentChoice and PaymentChoiceConfirm are aliases for Payments page classes. The
            // info routes around them (PaymentOptionsInfo, CollectionsStateInfo,
            // PayLaterStateInfo) all point at LocalWebPage.
            builder.MapSinglePage<PaymentChoiceViewModel, PaymentChoice>().BringToFront(true);
            builder.MapSinglePage<PaymentChoiceConfirmViewModel, PaymentChoiceConfirm>().BringToFront(true);
            builder.MapSinglePage<PaymentOptionsInfoViewModel, LocalWebPage>().BringToFront(true);
            builder.MapSinglePage<PaymentOtherInputViewModel, PaymentOtherInputPage>().BringToFront(true);
            builder.MapSinglePage<CollectionsStateInfoViewModel, LocalWebPage>().BringToFront(true);
            builder.MapSinglePage<PayLaterStateInfoViewModel, LocalWebPage>().BringToFront(true);
            builder.MapSinglePage<SolreTixInfoViewModel, SolreTixInfo>().BringToFront(true);
            // The money transfer terms and setup screens map to page classes without the Page
            // suffix. The names still resolve through the imported MoneyTransfer namespaces.
            builder.MapSinglePage<MoneyTransferTermsViewModel, MoneyTransferTerms>().BringToFront(true);
            builder.MapSinglePage<SetupYourMoneyTransferInfoViewModel, SetupYourMoneyTransferInfo>().BringToFront(true);
            builder.MapSinglePage<SetupYourMoneyTransferViewModel, SetupYourMoneyTransfer>().BringToFront(true);
            builder.MapSinglePage<SetupYourMoneyTransferAccountDetailsViewModel, SetupYourMoneyTransferAccountDetails>().BringToFront(true);
            builder.MapSinglePage<PhoneStatePermissionViewModel, PhoneStatePermissionPage>().BringToFront(true);
            // AccountLevelLockOut is the only AccountErrorPage route that uses BringToFront
            // without ClearHistory.
            builder.MapSinglePage<AccountLevelLockOutViewModel, AccountErrorPage>().BringToFront(true);
            builder.MapSinglePage<MoneyTransferIntroViewModel, MoneyTransferIntroductionPage>().BringToFront(true);
            // The promise-to-pay screens each get their own page and BringToFront only, including
            // the summary and outcome routes.
            builder.MapSinglePage<WhatIsAPromiseViewModel, WhatIsAPromisePage>().BringToFront(true);
            builder.MapSinglePage<PTPHelpViewModel, PTPHelpPage>().BringToFront(true);
            builder.MapSinglePage<PaymentMethodViewModel, PaymentMethodPage>().BringToFront(true);
            builder.MapSinglePage<PromiseToPaySummaryViewModel, PromiseToPaySummary>().BringToFront(true);
            builder.MapSinglePage<YourUpcomingPaymentViewModel, YourUpcomingPaymentPage>().BringToFront(true);
            builder.MapSinglePage<PromiseOutcomeSuccessViewModel, PromiseOutcomeSuccessPage>().BringToFront(true);

            builder.MapSinglePage<LanmerixPickerTestPageViewModel, LanmerixPickerTestPage>().BringToFront(true);
            // The credit limit decrease and CliDecision routes use the single BringToFront option.
            builder.MapSinglePage<CreditLimitDecreaseViewModel, CreditLimitDecreasePage>().BringToFront(true);
            builder.MapSinglePage<CliDecisionViewModel, CliDecisionPage>().BringToFront(true);
            
            // The not-available route is registered with ClearHistory(true), directly before the
            // consent route that names it as a fallback.
            builder.MapSinglePage<OpenBankingConsentNotAvailableViewModel, OpenBankingConsentNotAvailablePage>().BringToFront(true).ClearHistory(true);
            // OptionalWithFallback receives a lambda, so Configure only builds the delegate and
            // never reads the OpenBankingConsent flag itself. IsEnabled runs each time the builder
            // invokes that delegate. The type argument names
            // OpenBankingConsentNotAvailableViewModel, which has its own mapping just above.
            // BringToFront(true) is chained onto whatever OptionalWithFallback returns.
            builder.MapSinglePage<OpenBankingConsentViewModel, OpenBankingConsentPage>().OptionalWithFallback<OpenBankingConsentNotAvailableViewModel>(() => FeatureExtension.IsEnabled(Feature.OpenBankingConsent)).BringToFront(true);
            // The statement preference, download list and digital consent routes each have a
            // dedicated page and BringToFront only.
            builder.MapSinglePage<StatementPreferencesViewModel, StatementPreferencesPage>().BringToFront(true);
            builder.MapSinglePage<StatementsDownloadListViewModel, StatementsDownloadListViewPage>().BringToFront(true);
            builder.MapSinglePage<DigitalStatementConsentViewModel, DigitalStatementConsentPage>().BringToFront(true);

            builder.MapSinglePage<DownloadShareTestViewModel, DownloadTestPage>().BringToFront(true);

            // The affordability flow registers sixteen view models, each with its own page type
            // and BringToFront(true). None of them chains ClearHistory, ClearHistoryTo or
            // ClearPage.
            builder.MapSinglePage<AffordabilityEmploymentStatusViewModel, AffordabilityEmploymentStatusPage>().BringToFront(true);
            builder.MapSinglePage<AffordabilityCaptureIncomeViewModel, AffordabilityCaptureIncomePage>().BringToFront(true);
            builder.MapSinglePage<AffordabilityRentMortgageChoiceViewModel, AffordabilityRentMortgageChoicePage>().BringToFront(true);
            builder.MapSinglePage<AffordabilityZeroRentReasonViewModel, AffordabilityZeroRentReasonPage>().BringToFront(true);
            builder.MapSinglePage<AffordabilityCaptureRentMortgageViewModel, AffordabilityCaptureRentMortgagePage>().BringToFront(true);
            builder.MapSinglePage<AffordabilityBreakdownTotalViewModel, AffordabilityBreakdownTotalPage>().BringToFront(true);
            builder.MapSinglePage<AffordabilityCaptureTotalFigureViewModel, AffordabilityCaptureTotalFigurePage>().BringToFront(true);
            builder.MapSinglePage<AffordabilityBreakdownHouseholdBillsViewModel, AffordabilityBreakdownHouseholdBillsPage>().BringToFront(true);
            builder.MapSinglePage<AffordabilityBreakdownTransportViewModel, AffordabilityBreakdownTransportPage>().BringToFront(true);
            builder.MapSinglePage<AffordabilityBreakdownFoodViewModel, AffordabilityBreakdownFoodPage>().BringToFront(true);
            builder.MapSinglePage<AffordabilityBreakdownClothingViewModel, AffordabilityBreakdownClothingPage>().BringToFront(true);
            builder.MapSinglePage<AffordabilityBreakdownEssentialsViewModel, AffordabilityBreakdownEssentialsPage>().BringToFront(true);
            builder.MapSinglePage<AffordabilityBreakdownSummaryViewModel, AffordabilityBreakdownSummaryPage>().BringToFront(true);
            builder.MapSinglePage<AffordabilityCaptureDependentsViewModel, AffordabilityCaptureDependentsPage>().BringToFront(true);
            builder.MapSinglePage<AffordabilitySummaryTotalViewModel, AffordabilitySummaryTotalPage>().BringToFront(true);
            builder.MapSinglePage<AffordabilityOutcomeViewModel, AffordabilityOutcomePage>().BringToFront(true);

            // CliHealthWarning sits apart from the other CLI routes but uses the same single
            // option.
            builder.MapSinglePage<CliHealthWarningViewModel, CliHealthWarningPage>().BringToFront(true);
            
            // The mobile, home and work delete view models share ContactDetailsDeleteNumberPage,
            // while email deletion has its own page. Read together with the edit routes below, the
            // chain runs summary, then edit, then delete. Each step names the page of the step
            // before it as its ClearHistoryTo target.
            builder.MapSinglePage<ContactDetailsDeleteMobileNumberViewModel, ContactDetailsDeleteNumberPage>().BringToFront(true).ClearHistoryTo<ContactDetailsEditNumberPage>();
            builder.MapSinglePage<ContactDetailsDeleteHomeNumberViewModel, ContactDetailsDeleteNumberPage>().BringToFront(true).ClearHistoryTo<ContactDetailsEditNumberPage>();
            builder.MapSinglePage<ContactDetailsDeleteWorkNumberViewModel, ContactDetailsDeleteNumberPage>().BringToFront(true).ClearHistoryTo<ContactDetailsEditNumberPage>();
            builder.MapSinglePage<ContactDetailsDeleteEmailViewModel, ContactDetailsDeleteEmailPage>().BringToFront(true).ClearHistoryTo<ContactDetailsEditEmailPage>();
            // The summary route clears VerifyPasscodePage instead of naming a history target, as
            // the direct debit and Cpa outcomes do.
            builder.MapSinglePage<ContactDetailsSummaryViewModel, ContactDetailsSummaryPage>().BringToFront(true).ClearPage<VerifyPasscodePage>();
            // Three number-edit view models share ContactDetailsEditNumberPage. All four edit
            // routes clear history to ContactDetailsSummaryPage.
            builder.MapSinglePage<ContactDetailsEditMobileNumberViewModel, ContactDetailsEditNumberPage>().BringToFront(true).ClearHistoryTo<ContactDetailsSummaryPage>();
            builder.MapSinglePage<ContactDetailsEditHomeNumberViewModel, ContactDetailsEditNumberPage>().BringToFront(true).ClearHistoryTo<ContactDetailsSummaryPage>();
            builder.MapSinglePage<ContactDetailsEditWorkNumberViewModel, ContactDetailsEditNumberPage>().BringToFront(true).ClearHistoryTo<ContactDetailsSummaryPage>();
            builder.MapSinglePage<ContactDetailsEditEmailViewModel, ContactDetailsEditEmailPage>().BringToFront(true).ClearHistoryTo<ContactDetailsSummaryPage>();
            // ContactDetailsUnavailable has no history option, unlike the summary, edit and delete
            // routes above.
            builder.MapSinglePage<ContactDetailsUnavailableViewModel, ContactDetailsUnavailablePage>().BringToFront(true);

            // LOST & STOLEN
            builder.MapSinglePage<ManageMyCardViewModel, ManageMyCardPage>().BringToFront(true);
            // Every lost and stolen route uses BringToFront(true). Only SomethingWentWrong,
            // CallUsFraud and CheckRecentTransactions add ClearHistory(true).
            builder.MapSinglePage<CardNotYetIssuedViewModel, CardNotYetIssuedPage>().BringToFront(true);
            builder.MapSinglePage<LostAndStolenBlockedCardViewModel, LostAndStolenBlockedCardPage>().BringToFront(true);
            builder.MapSinglePage<CardRecentlyIssuedViewModel, CardRecentlyIssuedPage>().BringToFront(true);
            builder.MapSinglePage<ReportAsLostOrStolenViewModel, ReportAsLostOrStolenPage>().BringToFront(true);
            builder.MapSinglePage<CallToUpdateAddressViewModel, CallToUpdateAddressPage>().BringToFront(true);
            builder.MapSinglePage<ConfirmAddressViewModel, ConfirmAddressPage>().BringToFront(true);
            builder.MapSinglePage<ConfirmLostAndStolenViewModel, ConfirmLostAndStolenPage>().BringToFront(true);
            builder.MapSinglePage<DateOfLossViewModel, DateOfLossPage>().BringToFront(true);
            builder.MapSinglePage<PINCompromisedViewModel, PINCompromisedPage>().BringToFront(true);
            builder.MapSinglePage<YourCardIsBlockedViewModel, YourCardIsBlockedPage>().BringToFront(true);
            // In these three routes ClearHistory(true) comes before BringToFront(true), the
            // reverse of the order used on other routes that take both.
            builder.MapSinglePage<SomethingWentWrongViewModel, SomethingWentWrongPage>().ClearHistory(true).BringToFront(true);
            builder.MapSinglePage<CallUsFraudViewModel, CallUsFraudPage>().ClearHistory(true).BringToFront(true);
            builder.MapSinglePage<CheckRecentTransactionsViewModel, CheckRecentTransactionsPage>().ClearHistory(true).BringToFront(true);
            // PostLoginMessageInfo maps to a page class without the Page suffix and takes
            // BringToFront only.
            builder.MapSinglePage<PostLoginMessageInfoViewModel, PostLoginMessageInfo>().BringToFront(true);

            // VerifyPasscodeViewModel is the second view model mapped to VerifyPasscodePage. It
            // and FingerprintVerificationViewModel both use BringToFront alone.
            builder.MapSinglePage<VerifyPasscodeViewModel, VerifyPasscodePage>().BringToFront(true);

            // The Payit web view, result and loading screens are single pages, while PayitPopup is
            // a modal with no options.
            builder.MapSinglePage<PayitWebViewViewModel, WebPayItPage>().BringToFront(true);
            builder.MapSinglePage<PayitPaymentResultViewModel, PayitPaymentResult>().BringToFront(true);

            builder.MapSinglePage<PayitLoadingViewModel, PayitLoadingPage>().BringToFront(true);
            builder.MapModal<PayitPopupViewModel, PayitPopup>();

            // SplashScreenPopup is a modal without OnlyShowOnce, unlike the persistent debt
            // pop-ups below.
            builder.MapModal<SplashScreenPopupViewModel, SplashScreenPopup>();
            // TemporaryAddress and CurrentAddress map to page classes named without the Page
            // suffix.
            builder.MapSinglePage<TemporaryAddressViewModel, TemporaryAddress>().BringToFront(true);
            builder.MapSinglePage<CurrentAddressViewModel, CurrentAddress>().BringToFront(true);
            builder.MapSinglePage<ChangeOfAddressCardSentToViewModel, ChangeOfAddressCardSentToPage>().BringToFront(true);
            builder.MapSinglePage<ChangeOfAddressPostcodeSearchViewModel, ChangeOfAddressPostcodeSearchPage>().BringToFront(true);
            builder.MapSinglePage<GenericCallLanmerixViewModel, GenericCallLanmerixPage>().BringToFront(true);

            // The choose-address and confirm-address routes clear
            // ChangeOfAddressSomethingWentWrongPage, the page shared by the three error view
            // models below.
            builder.MapSinglePage<ChangeOfAddressChooseAddressViewModel, ChangeOfAddressChooseAddressPage>().BringToFront(true).ClearPage<ChangeOfAddressSomethingWentWrongPage>();
            // Change-of-address success clears history to ContactDetailsSummaryPage, the same
            // target as the contact detail edit routes.
            builder.MapSinglePage<ChangeOfAddressSuccessViewModel, ChangeOfAddressSuccessPage>().BringToFront(true).ClearHistoryTo<ContactDetailsSummaryPage>();
            builder.MapSinglePage<ChangeOfAddressConfirmAddressViewModel, ChangeOfAddressConfirmAddressPage>().BringToFront(true).ClearPage<ChangeOfAddressSomethingWentWrongPage>();
            // The confirm, choose and postcode-search errors all map to one page type with
            // BringToFront only.
            builder.MapSinglePage<ChangeOfAddressConfirmAddressErrorViewModel, ChangeOfAddressSomethingWentWrongPage>().BringToFront(true);
            builder.MapSinglePage<ChangeOfAddressChooseAddressErrorViewModel, ChangeOfAddressSomethingWentWrongPage>().BringToFront(true);
            builder.MapSinglePage<ChangeOfAddressPostcodeSearchErrorViewModel, ChangeOfAddressSomethingWentWrongPage>().BringToFront(true);

            builder.MapSinglePage<TakeFiveViewModel, TakeFivePage>().BringToFront(true);

            // YourRepaymentPlan is a single page, and the four pop-up modals after it are each
            // limited by OnlyShowOnce.
            builder.MapSinglePage<YourRepaymentPlanPageViewModel, YourRepaymentPlanPage>().BringToFront(true);
            builder.MapModal<PersistentDebtPopupViewModel, PersistentDebtPopUp>().OnlyShowOnce();
            builder.MapModal<ToolTipPopupViewModel, ToolTipPopUp>().OnlyShowOnce();
            builder.MapModal<InputAmountPopupViewModel, InputAmountPopup>().OnlyShowOnce();
            builder.MapModal<PopupViewModel, PopUp>().OnlyShowOnce();
            // PreAccountLoading takes BringToFront only and has no history option.
            builder.MapSinglePage<PreAccountLoadingViewModel, PreAccountLoadingPage>().BringToFront(true);


            // The payment request flow opens with the list route. Its page,
            // ListPaymentRequestsPage, is the history target of the timed-out and fraud routes
            // below.
            builder.MapSinglePage<ListPaymentRequestsViewModel, ListPaymentRequestsPage>().BringToFront(true);
            builder.MapSinglePage<ReviewPaymentRequestViewModel, ReviewPaymentRequestPage>().BringToFront(true);
            builder.MapSinglePage<ApprovePaymentRequestViewModel, ApprovePaymentRequestPage>().BringToFront(true);
            builder.MapSinglePage<DeclinePaymentRequestViewModel, DeclinePaymentRequestPage>().BringToFront(true);
            // AlreadyActedUpon has no history option, unlike the timed-out and fraud routes after
            // it.
            builder.MapSinglePage<PaymentRequestAlreadyActedUponViewModel, PaymentRequestAlreadyActedUponPage>().BringToFront(true);
            // TimedOut and ReportFraud clear history to ListPaymentRequestsPage, the page mapped
            // for the list view model at the start of this group.
            builder.MapSinglePage<PaymentRequestTimedOutViewModel, PaymentRequestTimedOutPage>().BringToFront(true).ClearHistoryTo<ListPaymentRequestsPage>();
            builder.MapSinglePage<ReportFraudViewModel, ReportFraudPage>().BringToFront(true).ClearHistoryTo<ListPaymentRequestsPage>();
            builder.MapSinglePage<ContactUsWebViewModel, ContactUsWebPage>().BringToFront(true);

            // PaymentError combines BringToFront(true) with ClearHistory(true). The FAQ web and
            // payment confirmation routes after it use BringToFront alone.
            builder.MapSinglePage<PaymentErrorViewModel, PaymentErrorPage>().BringToFront(true).ClearHistory(true);
            builder.MapSinglePage<InteractiveFaqWebViewModel, InteractiveFaqWebPage>().BringToFront(true);
            builder.MapSinglePage<YourPaymentConfirmViewModel, YourPaymentConfirmPage>().BringToFront(true);

            // The close account, deregister and account-closed routes each use BringToFront only
            // and clear no history.
            builder.MapSinglePage<CloseAccountViewModel, CloseAccountPage>().BringToFront(true);
            builder.MapSinglePage<CloseLanmerixAccountViewModel, CloseLanmerixAccountPage>().BringToFront(true);
            builder.MapSinglePage<DeregisterViewModel, DeregisterPage>().BringToFront(true);
            builder.MapSinglePage<AccountClosedViewModel, AccountClosedPage>().BringToFront(true);
            builder.MapSinglePage<PaymentDeviceDataViewModel, PaymentDeviceDataPage>().BringToFront(true);
            builder.MapSinglePage<InitiatePaymentViewModel, InitiatePaymentPage>().BringToFront(true);

            // ConfirmWallet and the routes after it take BringToFront only.
            builder.MapSinglePage<ConfirmWalletViewModel, ConfirmWalletPage>().BringToFront(true);
            // DirectDebitSuccessViewModelv2 maps to its own page type. Unlike
            // DirectDebitSuccessViewModel, it chains no ClearPage<VerifyPasscodePage>.
            builder.MapSinglePage<DirectDebitSuccessViewModelv2, DirectDebitSuccessPagev2>().BringToFront(true);
            builder.MapSinglePage<PinLockedViewModel, PinLocked>().BringToFront(true);

            // The need-help, card details and digital copy help routes are plain BringToFront
            // single pages.
            builder.MapSinglePage<NeedHelpViewModel, NeedHelpPage>().BringToFront(true);
            builder.MapSinglePage<CardDetailsViewModel, CardDetailsPage>().BringToFront(true);
            builder.MapSinglePage<DigitalCopyNeedHelpViewModel, DigitalCopyNeedHelpPage>().BringToFront(true);
            
            builder.MapSinglePage<ApplePaySuccessViewModel, ApplePaySuccessPage>().BringToFront(true);
            
            builder.MapSinglePage<ReferAFriendWebViewModel, ReferFriendWebPage>().BringToFront(true);
            
            builder.MapSinglePage<SaveWithSnoopViewModel, SaveWithSnoopPage>().BringToFront(true);
            // SnoopSplashScreenPopup is a modal with no options, like SplashScreenPopup.
            builder.MapModal<SnoopSplashScreenPopupViewModel, SnoopSplashScreenPopup>();
            
            builder.MapSinglePage<PaymentDueDateChangeViewModel, PaymentDueDateChange>().BringToFront(true);

            builder.MapSinglePage<SnoopWebViewModel, SnoopWebPage>().BringToFront(true);
            
            builder.MapSinglePage<FreezeCardViewModel, FreezeCardPage>().BringToFront(true);
            
            // The one-off payment routes, from MakeOneOffPayment through PaymentSuccess, each get
            // their own page and BringToFront(true), with no history option.
            builder.MapSinglePage<MakeOneOffPaymentViewModel, MakeOneOffPayment>().BringToFront(true);
            builder.MapSinglePage<PaymentDecisionViewModel, PaymentDecisionPage>().BringToFront(true);
            builder.MapSinglePage<MinPaymentDecisionViewModel, MinPayDecisionPage>().BringToFront(true);
            builder.MapSinglePage<SelectPaymentCardViewModel, SelectPaymentCardPage>().BringToFront(true);
            builder.MapSinglePage<OneOffPaymentViewModel, OneOffPaymentPage>().BringToFront(true);
            builder.MapSinglePage<PaymentSuccessViewModel, PaymentSuccessPage>().BringToFront(true);
                
            // DeviceAddedPopup is a modal with no options.
            builder.MapModal<DeviceAddedPopupViewModel, DeviceAddedPopup>();

            // ClearHistory(true) is chained before any page, so it belongs to the group, and With
            // adds a pair with no condition. Each WithOptional lambda calls IsEnabled itself, so
            // flags are read whenever the builder runs it, not here. The Accounts and
            // PaymentsSummary pairs each negate one NewMobileApp_SWIT check, so for one flag value
            // exactly one lambda in each pair returns true. With the flag on, that is
            // AccountsViewModel and PaymentsSummaryViewModelNew; with it off, the Old and plain
            // variants. Transfers uses ||: with Loans on, MoneyTransfer is not read and the result
            // is true; with Loans off and MoneyTransfer on, it is true; with both off, it is
            // false.
            builder.MapMultiPage()
                .ClearHistory(true)
                .WithOptional<AccountsViewModel, AccountsPage>(() =>
                    FeatureExtension.IsEnabled(Feature.NewMobileApp_SWIT))
                .WithOptional<AccountsViewModelOld, AccountsPageOld>(() =>
                    !FeatureExtension.IsEnabled(Feature.NewMobileApp_SWIT))
                .With<TransactionsViewModel, TransactionPage>()
                .WithOptional<PaymentsSummaryViewModelNew, PaymentsSummaryPageNew>(() =>
                    FeatureExtension.IsEnabled(Feature.NewMobileApp_SWIT))
                .WithOptional<PaymentsSummaryViewModel, PaymentsSummaryPage>(() =>
                    !FeatureExtension.IsEnabled(Feature.NewMobileApp_SWIT))
                .WithOptional<TransfersViewModel, TransfersPage>(() =>
                    FeatureExtension.IsEnabled(Feature.Loans) ||
                    FeatureExtension.IsEnabled(Feature.MoneyTransfer))
                .With<MorePageViewModel, MorePage>();
        }
    }
}
