/*
 * Drives the account summary screen. Appearing may first queue onboarding popups, then
 * `FetchDetails` loads the product id and requests product details, offers and CPA data in
 * parallel. It stores the results in fields and raises a change for every property. It then queues
 * the card activation, offer and wallet splash popups. Nearly all public properties are computed
 * on each read from the cached `details` and offer fields, so they change only when a fetch
 * replaces them. `LoadingState` tracks the load lifecycle, and two messenger subscriptions trigger
 * either an immediate refetch or one deferred until the next appearance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Devices;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.BalanceTransfer;
using Lanmerix.Mobile.UI.Model.Cpa;
using Lanmerix.Mobile.UI.Model.CreditLimit;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;
using Lanmerix.Mobile.UI.Model.PersistentDebt;
using Lanmerix.Mobile.UI.Model.PromiseToPayV2;
using Lanmerix.Mobile.UI.Model.Wallet;

namespace Lanmerix.Mobile.UI.Model.Account;

public class AccountsViewModel : PageViewModelBase
{
	private readonly IPersistentStorage storage;

	private readonly IPlatformService platform;

	private readonly ILanmerixApi api;

	private readonly IPermissionsService permissions;

	private readonly IWalletService walletService;

	private readonly IPreferencesDataService preferencesDataService;

	/// <summary>
	/// Set only by `LoadCardDetails`, and only when the card has non-empty last four digits;
	/// otherwise it stays false.
	/// </summary>
	private bool _isCardInTheWallet;

	/// <summary>
	/// Raised by `RefreshAccountViewMessage` and consumed by `OnAppearingAsync`, which refetches
	/// and then clears it.
	/// </summary>
	private bool shouldReloadDetails;

	/// <summary>
	/// Cache for the wallet card lookup. `LoadCardDetails` calls the API only while this is null,
	/// so a loaded card is reused by later fetches.
	/// </summary>
	private CardDetailsResult cardDetailsResult;

	private bool _isLostOrStolen;

	/// <summary>
	/// Fetched again on every `FetchDetails` call. When it is null or empty, the fetch stops right
	/// after setting `Loading`, so `LoadingState` stays `Loading`.
	/// </summary>
	private string productId;

	/// <summary>
	/// Both offer flags are written inside the continuations in `FetchDetails` and read only by
	/// `NextAction`.
	/// </summary>
	private bool hasBalanceTransferOffer;

	private bool hasLoansOffer;

	/// <summary>
	/// The CLI offer fields are copied from `details` only while an offer is available, and are
	/// passed unchanged to `CliDecisionViewModel`.
	/// </summary>
	private bool cliOfferAvailable;

	private int cliOfferNewCreditLimit;

	private string cliOfferReferenceNumber;

	/// <summary>
	/// Holds `DateTimeOffset.MinValue` when the product details carry no expiry date.
	/// </summary>
	private DateTimeOffset cliOfferExpiryDate;

	/// <summary>
	/// The first direct debit returned, fetched only when the product has one;
	/// `SetDirectDebitValues` reads its payment type.
	/// </summary>
	private DirectDebit directDebit;

	/// <summary>
	/// The newest statement by `Date`. It is requested only when the last statement balance is
	/// positive, and `HasStatement` depends on it being non-null.
	/// </summary>
	private Statement latestStatement;

	private CpaDetails cpa;

	private string loadingFailedRequestId;

	private AccountsState loadingState;

	private bool ShownNmaContactUpdate { get; set; }

	/// <summary>
	/// Every popup queued here is skipped while this is true, except the C4 registration popup.
	/// </summary>
	private bool HasOtherPopups { get; set; }

	public bool IsCardInTheWallet
	{
		get
		{
			return _isCardInTheWallet;
		}
		set
		{
			SetProperty(ref _isCardInTheWallet, value, "IsCardInTheWallet");
		}
	}

	/// <summary>
	/// Also chooses the analytics component name and the page that `DiscoverNmaCommand` opens.
	/// </summary>
	public bool ShowC2Tile => FeatureExtension.IsEnabled(Feature.NMA_C2);

	public ICommand CheckCardInTheWalletCommand { get; }

	/// <summary>
	/// The setter raises no change notification; views see new card details only through the bulk
	/// refresh after a fetch.
	/// </summary>
	public CardDetailsResult CardDetailsResult
	{
		get
		{
			return cardDetailsResult;
		}
		set
		{
			cardDetailsResult = value;
		}
	}

	/// <summary>
	/// Read only on the iOS branch of the wallet splash decision in `FetchDetails`.
	/// </summary>
	public bool IsWalletAvailable
	{
		get
		{
			if (!FeatureExtension.IsEnabled(Feature.AccountsCardIssueJPMCActivationCode))
			{
				return false;
			}
			return walletService.IsWalletAvailable;
		}
	}

	public bool IsLostOrStolen
	{
		get
		{
			return _isLostOrStolen;
		}
		private set
		{
			SetProperty(ref _isLostOrStolen, value, "IsLostOrStolen");
		}
	}

	private int _emaLoginRemInt;

	/// <summary>
	/// Built on each read, e.g. 3 gives "3 login remaining"; this is why the `EmaLoginRemInt`
	/// setter also raises a change for it.
	/// </summary>
	public string EmaLoginRem => EmaLoginRemInt + " login remaining";

	public int EmaLoginRemInt
	{
		get
		{
			return _emaLoginRemInt;
		}
		set
		{
			SetProperty(ref _emaLoginRemInt, value, "EmaLoginRemInt");
			OnPropertyChanged("EmaLoginRem");
		}
	}

	/// <summary>
	/// Starts as an empty instance so the computed properties can be read before the first fetch;
	/// each successful fetch replaces it.
	/// </summary>
	private ProductDetails details = new ProductDetails();

	/// <summary>
	/// Maps each button to its analytics component name. All four values that the `PaymentButton`
	/// getter can return are keys, so the lookups below do not miss.
	/// </summary>
	private Dictionary<PaymentButton, string> paymentButtonMiComponentName = new Dictionary<PaymentButton, string>
	{
		{
			PaymentButton.None,
			string.Empty
		},
		{ PaymentButton.LowPriority, "MakeAdditionalPaymentButton" },
		{ PaymentButton.Normal, "MakePaymentButton" },
		{ PaymentButton.Split, "PayNowButton" }
	};

	/// <summary>
	/// A new command is built on each read. Platforms other than Android and iOS keep the empty
	/// link. The click event is awaited before the launcher opens the link.
	/// </summary>
	public ICommand OpenStoresCommand => new AsyncCommand(async delegate
	{
		string storeurl = string.Empty;
		if (DeviceInfo.Platform == DevicePlatform.Android)
		{
			storeurl = "https://app-links.example/newapp-ema-and";
		}
		else if (DeviceInfo.Platform == DevicePlatform.iOS)
		{
			storeurl = "https://app-links.example/newapp-ema-ios";
		}
		await api.PostMiActivity(new Activity
		{
			Category = "NMA_S3",
			Screen = "AccountsSummaryScreen",
			Component = "TickerCTA",
			Action = "Click"
		});
		await Launcher.OpenAsync(storeurl);
	});

	public AccountsViewModel(IMessengerHub messenger, ILanmerixApi api, IPermissionsService permissions, IPersistentStorage storage, IPlatformService platform, IPreferencesDataService preferencesDataService, IWalletService walletService)
		: base(messenger)
	{
		this.api = api;
		this.permissions = permissions;
		this.storage = storage;
		this.platform = platform;
		// Starting at `NotLoaded` makes the first appearance initialise push notifications and
		// fetch the details.
		LoadingState = AccountsState.NotLoaded;
		this.preferencesDataService = preferencesDataService;
		this.walletService = walletService;
		// A `RefreshApiMessage` fetches at once. A `RefreshAccountViewMessage` only marks a reload
		// for the next `OnAppearingAsync`, and moves the state off `NotLoaded` so the first-load
		// branch is not taken again.
		messenger.Subscribe((RefreshApiMessage _) => FetchDetails());
		messenger.Subscribe(delegate(RefreshAccountViewMessage _)
		{
			shouldReloadDetails = true;
			LoadingState = AccountsState.Reloading;
		});
	}

	/// <summary>
	/// Called from `FetchDetails` before `walletService.InitAsync`. A null response leaves the
	/// cache empty, so the next fetch tries again.
	/// </summary>
	public async Task LoadCardDetails()
	{
		if (CardDetailsResult == null)
		{
			CardDetailsResult = (await api.GetCurrentCardForWallet()).Response;
			if (CardDetailsResult != null)
			{
				string cardLast4Digits = CardDetailsResult?.CardLast4Digits ?? string.Empty;
				if (!string.IsNullOrEmpty(cardLast4Digits))
				{
					IsCardInTheWallet = await walletService.HasCardBeenAddedToWalletAsync(cardLast4Digits);
				}
				// A card with no issue date counts as lost or stolen, and this suppresses the
				// wallet splash on both platforms.
				IsLostOrStolen = string.IsNullOrEmpty(CardDetailsResult.DateOfIssue);
			}
		}
	}

	public override Task InitAsync()
	{
		// Keeps the page in its loading state until `OnAppearingAsync` clears the flag at its
		// exits.
		base.IsLoading = true;
		return base.InitAsync();
	}

	/// <summary>
	/// The order matters: the C4 popup ends the method early, the C2 store popup can also end it,
	/// then details load, then the Show events and the persistent debt popup use the freshly loaded
	/// `details`.
	/// </summary>
	public override async Task OnAppearingAsync()
	{
		await base.OnAppearingAsync();
		// Because of `&&`, the registration status is requested only when the C4 feature is
		// enabled. A registered user gets the C4 popup and no account details load on this
		// appearance.
		if (FeatureExtension.IsEnabled(Feature.NMA_C4) && (await api.GetNmaRegStatus().TryGetResult<NmaRegStatusResponse>()).IsRegistered)
		{
			await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<C4NmaPopUpViewModel>());
			base.IsLoading = false;
			return;
		}
		if (BuildDataExtensions.ShouldShowPopup(BuildData.Instance, "NMA_Store_Popup") && FeatureExtension.IsEnabled(Feature.NMA_C2) && !HasOtherPopups)
		{
			bool canClose = true;
			if (FeatureExtension.IsEnabled(Feature.NMA_Login_Limit_0))
			{
				// `Convert.ToInt32` turns a null string into 0 and throws `FormatException` for
				// non-numeric text.
				string value = (await api.GetRemainingLoginAttempts()).TryGetResult();
				BuildData.Instance.UpdateLoginLimit(Convert.ToInt32(value));
				EmaLoginRemInt = BuildData.Instance.LoginLimit;
				// With no logins remaining, the C2 popup cannot be closed, and the method returns
				// below before loading any details.
				if (EmaLoginRemInt == 0)
				{
					canClose = false;
				}
			}
			await Messenger.BroadcastAsync(OpenViewMessage.ForQueue(delegate(C2NmaPopUpViewModel x)
			{
				x.CanClose = canClose;
			}));
			// The popup key is removed in the same pass that queues the popup.
			BuildData.Instance.RemovePopup("NMA_Store_Popup");
			if (!canClose)
			{
				return;
			}
		}
		// Refreshed from `BuildData` on every appearance, including when the C2 branch was
		// skipped.
		EmaLoginRemInt = BuildData.Instance.LoginLimit;
		// Push initialisation happens only while no fetch has yet changed the state. A pending
		// reload refetches and then clears its flag.
		if (LoadingState == AccountsState.NotLoaded)
		{
			await permissions.InitialisePushNotifications();
			await FetchDetails();
		}
		else if (shouldReloadDetails)
		{
			await FetchDetails();
			shouldReloadDetails = false;
		}
		// These Show events are posted on every appearance, using cached `details` when no reload
		// was needed.
		if (NextAction == NextAction.CliOffer)
		{
			await PostMiAsync("CLI", "CreditLimitIncreaseButton", "Show");
		}
		if (PaymentButton != PaymentButton.None)
		{
			await api.PostMiActivity(new Activity
			{
				Category = "PaymentJourney",
				Screen = "AccountSummary",
				Component = paymentButtonMiComponentName[PaymentButton],
				Action = "Show"
			});
		}
		if (NextAction == NextAction.LoansOffer)
		{
			await PostMiAsync("Loans", "LoansOfferButton", "Show");
		}
		// The persistent debt popup is shown once per stored file. The file is opened and written
		// with the device fingerprint, and "PopupSeen" is set to "seen" after queuing, so later
		// appearances find it non-empty.
		if (details.LoanBalance > 0)
		{
			string fingerPrint = platform.DeviceFingerprint;
			await storage.OpenAsync("PersistentDebtPopup.dat", fingerPrint);
			if (string.IsNullOrEmpty(await storage.GetDataAsync<string>("PersistentDebtPopup.dat", "PopupSeen")) && !HasOtherPopups)
			{
				await Messenger.BroadcastAsync(OpenViewMessage.ForQueue(delegate(PersistentDebtPopupViewModel x)
				{
					x.LoanBalance = details.LoanBalance;
				}));
				await storage.PutDataAsync("PersistentDebtPopup.dat", "PopupSeen", "seen");
				await storage.WriteAsync("PersistentDebtPopup.dat", fingerPrint);
			}
		}
		base.IsLoading = false;
	}

	protected Task PostMiAsync(string category, string component, string action)
	{
		// Main page heights below 620 count as small; e.g. 568 adds "Small Screen" to the event
		// description, while 700 leaves it empty.
		bool isSmallScreen = (global::Microsoft.Maui.Controls.Application.Current != null && global::Microsoft.Maui.Controls.Application.Current.MainPage.Height < 620.0);
		return api.PostMiActivity(new Activity
		{
			Category = category,
			Screen = AutoTrackedScreenName,
			Component = component,
			Action = action,
			Description = (isSmallScreen ? "Small Screen" : string.Empty)
		});
	}

	/// <summary>
	/// All loading runs inside `TryRequest`. `LoadingState` becomes `Loaded` only after product
	/// details and their dependent requests finish, and the popups come after that.
	/// </summary>
	private async Task FetchDetails()
	{
		await TryRequest(api, async delegate
		{
			LoadingState = AccountsState.Loading;
			productId = await api.GetSingleProductId();
			if (!string.IsNullOrEmpty(productId))
			{
				// On iOS, card details load only with the JPMC activation feature on and the
				// wallet popup not yet marked as viewed. On Android, the Google Pay activation
				// feature alone decides.
				if ((platform.CurrentPlatformType == PlatformType.iOS && FeatureExtension.IsEnabled(Feature.AccountsCardIssueJPMCActivationCode) && !preferencesDataService.GetKey(WalletExtensions.WalletPopupViewedKey)) || (platform.CurrentPlatformType == PlatformType.Android && FeatureExtension.IsEnabled(Feature.AccountsCardIssueGooglePayActivationCode)))
				{
					await LoadCardDetails();
					await walletService.InitAsync();
				}
				Task balanceTransferTask = (FeatureExtension.IsEnabled(Feature.BalanceTransfer) ? api.GetBalanceTransferOffer(productId).ContinueWith(async delegate(Task<IApiResult<BalanceTransferDetails>> balanceTransfers)
				{
					BalanceTransferDetails result2 = await balanceTransfers.TryGetResult();
					// An offer counts only if the list is non-empty and its first entry is not
					// eligible for a credit line increase; e.g. a first offer with the flag true
					// gives false.
					hasBalanceTransferOffer = result2.Resource.BalanceTransferOffer.Any() && !result2.Resource.BalanceTransferOffer[0].EligibleForCreditLineIncrease;
				}) : Task.CompletedTask);
				Task loansTask = (FeatureExtension.IsEnabled(Feature.Loans) && FeatureExtension.IsEnabled(Feature.LoansOffer) ? api.GetLoanReferral().ContinueWith(async delegate(Task<IApiResult<IEnumerable<LoanReferral>>> loans)
				{
					IApiResult<IEnumerable<LoanReferral>> result = await loans;
					// Requires a response with at least one referral.
					hasLoansOffer = result.HasResponse && result.Response.Any();
				}) : Task.CompletedTask);
				// Started without awaiting, so product details load alongside the three optional
				// requests.
				Task<IApiResult<ProductDetails>> productDetailsTask = api.GetProductDetails(productId);
				Task cpaTask = (FeatureExtension.IsEnabled(Feature.Cpa) ? api.GetCpa(productId).TryGetResult().ContinueWith(async delegate(Task<CpaResult> cpaResponse)
				{
					CpaResult cpaResult = await cpaResponse;
					cpa = cpaResult?.Cpa;
				}, TaskContinuationOptions.OnlyOnRanToCompletion) : Task.CompletedTask);
				// The three offer tasks are ContinueWith wrappers, so awaiting them only waits
				// until each async continuation starts, not until it finishes. As a result,
				// hasBalanceTransferOffer, hasLoansOffer and cpa may still hold their old values
				// when the properties below are read. If the CPA antecedent fails, its continuation
				// is skipped under OnlyOnRanToCompletion, and the wrapper then ends as cancelled.
				// The balance transfer and loans continuations also run after a faulted request,
				// and throw before setting their flag.
				await Task.WhenAll(productDetailsTask, balanceTransferTask, loansTask, cpaTask);
				// Everything below reads the new `details`, so it must be assigned before the
				// direct debit and statement checks.
				details = await productDetailsTask.TryGetResult();
				if (details.HasDirectDebit)
				{
					DirectDebits directDebits = await api.GetDirectDebit(productId).TryGetResult();
					directDebit = directDebits.FirstOrDefault();
				}
				if (details.LastStatementBalance > 0)
				{
					IEnumerable<Statement> enumerable = await api.GetStatements(productId, CancellationToken.None).TryGetResult();
					// Sorted descending by `Date`, so the first item is the latest. A null
					// sequence leaves the field null.
					latestStatement = enumerable?.OrderByDescending((Statement x) => x.Date).FirstOrDefault();
				}
				// Must run after `directDebit` and `latestStatement` are set, because it reads
				// `HasDirectDebit` and `HasStatement`.
				SetDirectDebitValues();
				cliOfferAvailable = details.CliOfferAvailable;
				if (cliOfferAvailable)
				{
					cliOfferNewCreditLimit = details.CliOfferNewCreditLimit ?? 0;
					cliOfferReferenceNumber = details.CliOfferReferenceNumber;
					cliOfferExpiryDate = (DateTimeOffset?)details.CliOfferExpiryDate ?? DateTimeOffset.MinValue;
				}
				// `DateFetched` has no notification of its own; the bulk property change on the
				// next line publishes it.
				DateFetched = DateTimeOffset.UtcNow.ToLocalTime();
				base.AllPropertiesChanged();
				// Marking `Loaded` before the offer and wallet steps makes the error overrides
				// ignore failures from those later requests.
				LoadingState = AccountsState.Loaded;
				if (details.CardActivationState == CardActivationState.NotActivated && !HasOtherPopups)
				{
					// Queued with the synchronous `Broadcast`, so the method does not wait on it.
					base.Messenger.Broadcast(OpenViewMessage.ForQueue<CardNeedsActivatingViewModel>());
				}
				if (FeatureExtension.IsEnabled(Feature.AccountsOffers))
				{
					Productoffer dt = await api.GetProductOffer().TryGetResult();
					if (dt.PopupOfferType != PopupType.NONE && !HasOtherPopups)
					{
						OfferPopUpDefinition popUp = OfferPopUpFactory.BuildOfferPopUp(dt, details);
						await Messenger.BroadcastAsync(OpenViewMessage.ForQueue(delegate(PopupViewModel x)
						{
							x.OfferPopUp = popUp;
						}));
					}
				}
				bool flag;
				if (platform.CurrentPlatformType == PlatformType.iOS)
				{
					// iOS requires an available wallet, a card not already in the wallet, and a
					// card that is not lost or stolen before asking the wallet service.
					flag = IsWalletAvailable && !IsCardInTheWallet && !IsLostOrStolen;
					if (flag)
					{
						flag = await walletService.CanShowWalletSplashScreenAsync(CardDetailsResult?.CardLast4Digits);
					}
					if (flag && !HasOtherPopups)
					{
						base.Messenger.Broadcast(OpenViewMessage.ForQueue(delegate(SplashScreenPopupViewModel x)
						{
							x.SetCardDetails(cardDetailsResult);
						}));
					}
				}
				else
				{
					// Android checks only the wallet service feature before asking; the
					// lost-or-stolen check comes afterwards, and the card-in-wallet flag is not
					// consulted.
					flag = walletService.IsFeatureEnabled;
					if (flag)
					{
						flag = await walletService.CanShowWalletSplashScreenAsync(CardDetailsResult?.CardLast4Digits);
					}
					if (flag && !IsLostOrStolen && !HasOtherPopups)
					{
						base.Messenger.Broadcast(OpenViewMessage.ForQueue(delegate(SplashScreenPopupViewModel x)
						{
							// `cardDetailsResult` can be null here when `LoadCardDetails` was not
							// reached or got no response.
							x.SetCardDetails(cardDetailsResult);
						}));
					}
				}
			}
		});
	}

	/// <summary>
	/// Reruns the full fetch, including setting `Loading`.
	/// </summary>
	public ICommand RetryCommand => new AsyncCommand((object _) => FetchDetails());

	public ICommand PaymentCommand => new LockingAsyncCommand(async delegate(object obj)
	{
		// The parameter is cast to string, so null passes but any other type throws
		// `InvalidCastException`.
		await ExecutePayment((string)obj);
	});

	private async Task ExecutePayment(string component)
	{
		// The click is logged only while a payment button is shown, using "MakePaymentCTA" when no
		// component is given.
		if (PaymentButton != PaymentButton.None)
		{
			await api.PostMiActivity(new Activity
			{
				Category = "PaymentJourney",
				Screen = "AccountSummary",
				Component = (string.IsNullOrEmpty(component) ? "MakePaymentCTA" : component),
				Action = "Click"
			});
		}
		// The balance is passed as a lambda, so the command reads `details.CurrentBalance` when it
		// runs, not when it is constructed.
		new PaymentCommandNew(Messenger, () => details.CurrentBalance, TaggingHelper.GetTrackingId(PaymentButton)).Execute(null);
	}

	public ICommand DiscoverNmaCommand => new LockingAsyncCommand(async delegate
	{
		base.IsLoading = true;
		await api.PostMiActivity(new Activity
		{
			Category = "NMA_S3",
			Screen = "AccountsSummaryScreen",
			Component = (ShowC2Tile ? "C2Tile" : "C1Tile"),
			Action = "Click"
		});
		// Opens the C2 popup as closable, or the C1 carousel otherwise, matching the tile name
		// logged above.
		if (ShowC2Tile)
		{
			await ShowPage(delegate(C2NmaPopUpViewModel x)
			{
				x.CanClose = true;
			});
		}
		else
		{
			await ShowPage<NMAC1CarouselViewmodel>();
		}
		base.IsLoading = false;
	});

	public ICommand DiscoverSnoopCommand => new LockingAsyncCommand(async delegate
	{
		base.IsLoading = true;
		await api.PostMiActivity(new Activity
		{
			Category = "PaymentJourney",
			Screen = "AccountSummary",
			Component = "SnoopPromo",
			Action = "Click"
		});
		await ShowPage(delegate(SaveWithSnoopViewModel x)
		{
			x.SnoopCalledFrom = SnoopCalledFrom.MoreMenu;
		});
		base.IsLoading = false;
	});

	public ICommand DiscoverRAFCommand => new LockingAsyncCommand(async delegate
	{
		base.IsLoading = true;
		await api.PostMiActivity(new Activity
		{
			Category = "PaymentJourney",
			Screen = "AccountSummary",
			Component = "ReferFriendPromo",
			Action = "Click"
		});
		await ShowPage<MemberGetMemberViewModel>();
		base.IsLoading = false;
	});

	/// <summary>
	/// With `ShouldCallToPromiseToPay`, the click is logged without awaiting and the promise-to-pay
	/// help opens. Otherwise the explanation page opens.
	/// </summary>
	public ICommand CantPayNowCommand => new LockingAsyncCommand((object _) =>
	{
		base.IsLoading = true;
		if (details.ShouldCallToPromiseToPay)
		{
			api.PostMiActivity(new Activity
			{
				Category = "PaymentJourney",
				Screen = "AccountSummary",
				Component = "PromiseToPayCTA",
				Action = "Click"
			});
			base.IsLoading = false;
			return Messenger.BroadcastAsync(OpenViewMessage.For<PTPHelpViewModel>());
		}
		return Messenger.BroadcastAsync(OpenViewMessage.For<WhatIsAPromiseViewModel>());
	});

	/// <summary>
	/// Logging and navigation run concurrently. The page receives the loan balance from the current
	/// `details`.
	/// </summary>
	public ICommand YourRepaymentPlanCommand => new LockingAsyncCommand((object _) => Task.WhenAll(PostMiAsync("PersistentDebt", "YourRepaymentPlanLink", "Click"), ShowPage(delegate(YourRepaymentPlanPageViewModel x)
	{
		x.LoanBalance = details.LoanBalance;
	})));

	/// <summary>
	/// Passes the CLI offer values stored by the last fetch in which an offer was available.
	/// </summary>
	public ICommand CreditLimitIncreaseCommand => new LockingAsyncCommand((object _) => Task.WhenAll(PostMiAsync("CLI", "CreditLimitIncreaseButton", "Click"), Messenger.BroadcastAsync(OpenViewMessage.For(delegate(CliDecisionViewModel x)
	{
		x.CliOfferNewCreditLimit = cliOfferNewCreditLimit;
		x.CliOfferReferenceNumber = cliOfferReferenceNumber;
		x.CliOfferExpiryDate = cliOfferExpiryDate;
	}))));

	public ICommand LoansOfferCommand => new LockingAsyncCommand((object _) => Task.WhenAll(PostMiAsync("Loans", "LoansOfferButton", "Click"), Messenger.BroadcastAsync(OpenViewMessage.For<LoansViewModel>())));

	public string LoadingFailedRequestId
	{
		get
		{
			return loadingFailedRequestId;
		}
		set
		{
			loadingFailedRequestId = value;
			OnPropertyChanged("LoadingFailedRequestId");
		}
	}

	// A failure once the summary has loaded (the offer popup request) keeps the summary.
	protected override void ShowConnectionError(Func<Task> retryAction, string requestId)
	{
		if (LoadingState == AccountsState.Loaded)
		{
			return;
		}
		LoadingFailedRequestId = requestId;
		LoadingState = AccountsState.FailedConnectionError;
	}

	/// <summary>
	/// Same rule as the connection error override, but recording `FailedServerError`.
	/// </summary>
	protected override void ShowServerError(Func<Task> retryAction, string requestId)
	{
		if (LoadingState == AccountsState.Loaded)
		{
			return;
		}
		LoadingFailedRequestId = requestId;
		LoadingState = AccountsState.FailedServerError;
	}

	public AccountsState LoadingState
	{
		get
		{
			return loadingState;
		}
		// Raises a notification on every assignment, even when the value is unchanged.
		set
		{
			loadingState = value;
			OnPropertyChanged("LoadingState");
		}
	}

	public DateTimeOffset DateFetched { get; private set; }

	/// <summary>
	/// Returns null for the `MinValue` sentinel. Otherwise it counts calendar days from today's UTC
	/// date to the date part of `date`, e.g. due on the 10th and today the 7th gives 3, and past
	/// dates give negative values.
	/// </summary>
	private int? DaysUntil(DateTimeOffset date)
	{
		if (date == DateTimeOffset.MinValue)
		{
			return null;
		}
		return (date.Date - DateTimeOffset.UtcNow.Date).Days;
	}

	public int CreditLimit => details.CreditLimit;

	public int StatementBalance => details.LastStatementBalance;

	public int OverLimitAmount => details.OverlimitAmount;

	public int NextPaymentRemaining => details.CurrentMinimumPaymentAmount;

	public int Available => details.AvailableCredit;

	/// <summary>
	/// Excludes loans from the card balance, e.g. 1200 current with a 200 loan shows 1000.
	/// </summary>
	public int Balance => details.CurrentBalance - details.LoanBalance;

	public int Pending => details.PendingCredit;

	/// <summary>
	/// Each fraction is clamped to 0–1, and a zero limit gives 0. E.g. a balance of 950 against a
	/// limit of 1000 gives 0.95.
	/// </summary>
	public double BalanceFraction => FractionClamp((CreditLimit > 0) ? ((double)(details.CurrentBalance - details.LoanBalance) / CreditLimit) : 0.0);

	public double PendingFraction => FractionClamp((CreditLimit > 0) ? ((double)details.PendingCredit / CreditLimit) : 0.0);

	public double AvailableFraction => FractionClamp((CreditLimit > 0) ? ((double)details.AvailableCredit / CreditLimit) : 0.0);

	/// <summary>
	/// Floored, so 0.999 gives 99; the clamp caps the result at 100.
	/// </summary>
	public int BalancePercentage => (int)Math.Floor(BalanceFraction * 100.0);

	public bool IsOverLimit => State == SummaryState.OverLimit || State == SummaryState.OverLimitMissedPayment;

	private SummaryState State => details.Status;

	private DateTimeOffset CurrentPaymentDate => details.CurrentPaymentDueDate;

	/// <summary>
	/// Inclusive 90–100, e.g. 95 counts and 89 does not.
	/// </summary>
	public bool CloseToCreditLimit => BalancePercentage >= 90 && BalancePercentage <= 100;

	public bool ShowCloseToCreditLimit => CloseToCreditLimit && !IsOverLimit;

	public bool HasMissedPayment => State == SummaryState.MissedPayment || State == SummaryState.OverLimitMissedPayment;

	public int? DaysTilDueDate => DaysUntil(CurrentPaymentDate);

	/// <summary>
	/// When `DaysTilDueDate` is null, both lifted comparisons are false, so this is false.
	/// </summary>
	public bool IsDueSoon => DaysTilDueDate >= 0 && DaysTilDueDate <= 5;

	public bool HasPartiallyPaid => details.NextPaymentPaid > 0 && details.CurrentMinimumPaymentAmount > 0;

	public int MissedPaymentAmount => details.MinimumMandatoryPaymentAmount;

	/// <summary>
	/// Checked in priority order: a pay-later offer wins. Nothing due and nothing paid hides the
	/// button. An amount due without direct debit cover is a normal button. Everything else, such
	/// as an amount paid or due but covered, is low priority.
	/// </summary>
	public PaymentButton PaymentButton
	{
		get
		{
			if (details.OfferPromiseToPay)
			{
				return PaymentButton.Split;
			}
			if (NextPaymentRemaining <= 0 && details.NextPaymentPaid <= 0)
			{
				return PaymentButton.None;
			}
			if (NextPaymentRemaining > 0 && !details.NextPaymentCoveredByDirectDebit)
			{
				return PaymentButton.Normal;
			}
			return PaymentButton.LowPriority;
		}
	}

	public int PromiseToPayAmount => details.PromiseToPayAmount;

	public DateTimeOffset PromiseToPayDate => details.PromiseToPayDate;

	public bool UseAvailableSecondaryColor
	{
		get
		{
			if (!HasMissedPayment && !details.HasPromiseToPay)
			{
				return details.OnPaymentArrangement;
			}
			return true;
		}
	}

	public bool IsAccountLocked => details.OnPaymentArrangement || State == SummaryState.OverLimitMissedPayment || State == SummaryState.MissedPayment || State == SummaryState.OverLimit;

	/// <summary>
	/// When a payment is missed and the account is also over limit, the larger amount decides; a
	/// tie, e.g. 50 and 50, shows over limit.
	/// </summary>
	public CentralView CentralView
	{
		get
		{
			if (details.HasPromiseToPay)
			{
				return CentralView.PromiseToPay;
			}
			if (details.OnPaymentArrangement)
			{
				return CentralView.PaymentArrangement;
			}
			if (State == SummaryState.OverLimitMissedPayment)
			{
				if (MissedPaymentAmount > OverLimitAmount)
				{
					return CentralView.MissedPayment;
				}
				return CentralView.OverLimit;
			}
			if (State == SummaryState.MissedPayment)
			{
				return CentralView.MissedPayment;
			}
			if (State == SummaryState.OverLimit)
			{
				return CentralView.OverLimit;
			}
			if (CloseToCreditLimit)
			{
				return CentralView.CloseToLimit;
			}
			return CentralView.Normal;
		}
	}

	/// <summary>
	/// Uses the same priority as `CentralView`, then separates direct debit cover, nothing due,
	/// fully paid, partly paid and upcoming.
	/// </summary>
	public NextPayment NextPayment
	{
		get
		{
			if (details.HasPromiseToPay)
			{
				return NextPayment.PromiseToPay;
			}
			if (details.OnPaymentArrangement)
			{
				return NextPayment.PaymentArrangement;
			}
			if (State == SummaryState.OverLimitMissedPayment)
			{
				if (MissedPaymentAmount > OverLimitAmount)
				{
					return NextPayment.MissedPayment;
				}
				return NextPayment.OverLimit;
			}
			if (HasMissedPayment)
			{
				return NextPayment.MissedPayment;
			}
			if (IsOverLimit)
			{
				return NextPayment.OverLimit;
			}
			if (details.NextPaymentCoveredByDirectDebit)
			{
				return NextPayment.CoveredByDirectDebit;
			}
			if (NextPaymentRemaining <= 0)
			{
				if (details.NextPaymentPaid <= 0)
				{
					return NextPayment.NoUpcomingPayment;
				}
				return NextPayment.AllPaid;
			}
			if (HasPartiallyPaid)
			{
				return NextPayment.SomePaid;
			}
			return NextPayment.UpcomingPayment;
		}
	}

	public ICommand SetUpDirectDebitCommand => new LockingAsyncCommand(async delegate
	{
		base.IsLoading = true;
		await api.PostMiActivity(new Activity
		{
			Category = "PaymentJourney",
			Screen = "AccountSummary",
			Component = "DirectdebitSetUpCTA",
			Action = "Click"
		});
		await ShowPage(delegate(BeginDirectDebitViewModel x)
		{
			x.CreditLimit = CreditLimit;
		});
		base.IsLoading = false;
	});

	public string NextPaymentCoveredByDirectDebitMessage => string.Format(Strings.NextPaymentDirectDebit, CurrentPaymentDate.ToLanmerixDateString());

	public string NextPaymentSecondaryStandard => string.Format(Strings.NextPaymentSecondary, CurrencyFormatter.FormatAmount(NextPaymentRemaining), CurrentPaymentDate.ToLanmerixDateString());

	public string NextPaymentSecondaryMissedPayment => string.Format(Strings.NextPaymentSecondaryOverdue, CurrencyFormatter.FormatAmount(MissedPaymentAmount));

	public string NextPaymentSecondaryOverlimit => string.Format(Strings.NextPaymentSecondaryOverdue, CurrencyFormatter.FormatAmount(OverLimitAmount));

	public string NextPaymentSecondaryPromise => string.Format(Strings.NextPaymentSecondary, CurrencyFormatter.FormatAmount(PromiseToPayAmount), PromiseToPayDate.ToLanmerixDateString());

	public ICommand GoToBalanceTransferOfferCommand => ShowPageCommand<BalanceTransferWizardViewModel>();

	public bool HasDirectDebit => details.HasDirectDebit;

	public bool HasStatement => latestStatement != null;

	public string DirectDebitAmountText => directDebitAmountToShowString;

	public string DirectDebitDate => directDebitDateDue;

	public string PayNowText
	{
		get
		{
			if (PaymentButton == PaymentButton.None)
			{
				return "Make additional payment";
			}
			return "Make a payment";
		}
	}

	public bool HidePaymentButton => PaymentButton == PaymentButton.None;

	/// <summary>
	/// These three properties are set by `SetDirectDebitValues`, raise no notifications, and reach
	/// the view through the bulk refresh after a fetch.
	/// </summary>
	public string directDebitAmountToShowString { get; set; }

	public int directDebitAmountToShow { get; set; }

	public string directDebitDateDue { get; set; }

	public string PromiseToPayAmountText => CurrencyFormatter.FormatAmount(PromiseToPayAmount);

	public string PromiseToPayDateText => PromiseToPayDate.ToNewPaymentDateString();

	/// <summary>
	/// Needs both a loaded CPA and the CPA feature, so turning the feature off hides CPA data even
	/// if it was loaded.
	/// </summary>
	public bool HasCpa
	{
		get
		{
			if (cpa != null)
			{
				return FeatureExtension.IsEnabled(Feature.Cpa);
			}
			return false;
		}
	}

	public string CpaAmount
	{
		get
		{
			if (!HasCpa)
			{
				return string.Empty;
			}
			return CpaFormatter.FormatAmount(cpa.Amount, cpa.Recurrence);
		}
	}

	/// <summary>
	/// A statement makes the account's due date win; without one, the CPA end date is used, or
	/// "Pending" when no end date exists.
	/// </summary>
	public string CpaDueDate
	{
		get
		{
			if (!HasStatement)
			{
				if (cpa == null || !cpa.EndDate.HasValue)
				{
					return "Pending";
				}
				return cpa.EndDate.Value.ToNewPaymentDateString();
			}
			return details.CurrentPaymentDueDate.ToNewPaymentDateString();
		}
	}

	/// <summary>
	/// Without a direct debit, the display fields keep their earlier values. When the debit covers
	/// the next payment and a statement exists, it shows the larger of the projected and actual
	/// amounts, e.g. 4000 over 3500, with the due date. Otherwise it shows "Pending" and a label
	/// for the payment method.
	/// </summary>
	private void SetDirectDebitValues()
	{
		if (!HasDirectDebit)
		{
			return;
		}
		if (details.NextPaymentCoveredByDirectDebit && HasStatement)
		{
			directDebitAmountToShowString = CurrencyFormatter.FormatAmount(Math.Max(details.ProjectedDDAmount, details.ActualDDAmount));
			directDebitDateDue = details.CurrentPaymentDueDate.ToNewPaymentDateString();
			return;
		}
		directDebitDateDue = "Pending";
		// A missing direct debit or payment option falls back to "Not Selected".
		switch (directDebit?.PaymentOption?.PaymentType ?? DirectDebitMethod.NotSelected)
		{
		case DirectDebitMethod.MinimumAmount:
			directDebitAmountToShowString = "Minimum Amount";
			break;
		case DirectDebitMethod.Percentage:
			directDebitAmountToShowString = "Fixed Percentage";
			break;
		case DirectDebitMethod.FixedAmount:
			directDebitAmountToShowString = "Fixed Amount";
			break;
		case DirectDebitMethod.FullBalance:
			directDebitAmountToShowString = "Full Balance";
			break;
		case DirectDebitMethod.NotSelected:
			directDebitAmountToShowString = "Not Selected";
			break;
		}
	}

	public NextPayment NextPaymentHolder => NextPayment;

	/// <summary>
	/// The alert windows split by days until due: red for 0–3, orange for 4–5, blue for 6–9. The
	/// general alert covers 0–5, and only upcoming or partly paid payments qualify.
	/// </summary>
	public bool HasPaymentAlert
	{
		get
		{
			if (DaysTilDueDate <= 5 && DaysTilDueDate >= 0 && (NextPayment == NextPayment.UpcomingPayment || NextPayment == NextPayment.SomePaid))
			{
				return true;
			}
			return false;
		}
	}

	public bool HasPaymentOrangeAlert
	{
		get
		{
			if ((DaysTilDueDate == 5 || DaysTilDueDate == 4) && (NextPayment == NextPayment.UpcomingPayment || NextPayment == NextPayment.SomePaid))
			{
				return true;
			}
			return false;
		}
	}

	public bool HasPaymentRedAlert
	{
		get
		{
			if (DaysTilDueDate >= 0 && DaysTilDueDate < 4 && (NextPayment == NextPayment.UpcomingPayment || NextPayment == NextPayment.SomePaid))
			{
				return true;
			}
			return false;
		}
	}

	public bool HasPaymentBlueAlert
	{
		get
		{
			if (DaysTilDueDate > 5 && DaysTilDueDate < 10 && (NextPayment == NextPayment.UpcomingPayment || NextPayment == NextPayment.SomePaid))
			{
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// A null day count converts to an empty string, giving " days".
	/// </summary>
	public string ClipText => Convert.ToString(DaysTilDueDate) + " days";

	public string ClipTitle
	{
		get
		{
			int? daysTilDueDate = DaysTilDueDate;
			// A null count becomes 0 and reads "Payment due today". A negative count, e.g. -2,
			// gives "-2 days left to pay".
			if (daysTilDueDate.GetValueOrDefault() != 0)
			{
				return Convert.ToString(DaysTilDueDate) + " days left to pay";
			}
			return "Payment due today";
		}
	}

	public string MinPaymentDueDate
	{
		get
		{
			ProductDetails productDetails = details;
			if (productDetails == null)
			{
				return string.Empty;
			}
			return details.CurrentPaymentDueDate.ToNewPaymentDateString();
		}
	}

	public bool HasMissedPaymentandOverLimit
	{
		get
		{
			ProductDetails productDetails = details;
			if (productDetails == null)
			{
				return false;
			}
			return productDetails.Status == SummaryState.OverLimitMissedPayment;
		}
	}

	/// <summary>
	/// This and the two similar properties below all hide while a promise to pay exists.
	/// Missed-only and over-limit-only exclude the combined state.
	/// </summary>
	public bool ShowMissedAndOverLimit
	{
		get
		{
			if (HasMissedPaymentandOverLimit)
			{
				return !details.HasPromiseToPay;
			}
			return false;
		}
	}

	public bool ShowMissedPayment
	{
		get
		{
			ProductDetails productDetails = details;
			bool isMissedPayment = productDetails != null && productDetails.Status == SummaryState.MissedPayment;
			if (isMissedPayment && !HasMissedPaymentandOverLimit)
			{
				return !details.HasPromiseToPay;
			}
			return false;
		}
	}

	public bool HasOverLimit
	{
		get
		{
			ProductDetails productDetails = details;
			if (productDetails == null)
			{
				return false;
			}
			return productDetails.Status == SummaryState.OverLimit;
		}
	}

	public bool ShowOverLimit
	{
		get
		{
			ProductDetails productDetails = details;
			bool isOverLimit = productDetails != null && productDetails.Status == SummaryState.OverLimit;
			if (isOverLimit && !HasMissedPaymentandOverLimit)
			{
				return !details.HasPromiseToPay;
			}
			return false;
		}
	}

	public int MinPaymentDue => details?.CurrentMinimumPaymentAmount ?? 0;

	/// <summary>
	/// True with a visible CPA, or otherwise with a direct debit.
	/// </summary>
	public bool HasRecurringPayment
	{
		get
		{
			if (!HasCpa)
			{
				return HasDirectDebit;
			}
			return true;
		}
	}

	public bool ShowMissedDue
	{
		get
		{
			if (!HasMissedPayment && !HasOverLimit && !HasMissedPaymentandOverLimit)
			{
				return false;
			}
			return !details.HasPromiseToPay;
		}
	}

	public string MissedDueText
	{
		get
		{
			// A tie counts as over limit, e.g. missed 40 and over limit 40 shows the over-limit
			// text and 40 due now.
			if (MissedPaymentAmount <= OverLimitAmount)
			{
				return "You’re over your credit limit";
			}
			return "You've missed a payment";
		}
	}

	public string MissedDueAmountText
	{
		get
		{
			if (MissedPaymentAmount <= OverLimitAmount)
			{
				return CurrencyFormatter.FormatAmount(OverLimitAmount) + " due now";
			}
			return CurrencyFormatter.FormatAmount(MissedPaymentAmount) + " due now";
		}
	}

	public bool HasPayLaterOffer => details?.OfferPromiseToPay ?? false;

	public ICommand EditDirectDebitCommand => new LockingAsyncCommand(async delegate
	{
		base.IsLoading = true;
		await api.PostMiActivity(new Activity
		{
			Category = "PaymentJourney",
			Screen = "AccountSummary",
			Component = "DirectdebitEditCTA",
			Action = "Click"
		});
		await ShowPage(delegate(ViewDirectDebitViewModel x)
		{
			x.CreditLimit = CreditLimit;
		});
		base.IsLoading = false;
	});

	/// <summary>
	/// Checked in priority order. Close to the limit applies only when direct debit covers the
	/// payment or it is not due within 5 days; e.g. 92% used and due in 3 days without cover falls
	/// through to the loan and offer checks.
	/// </summary>
	public NextAction NextAction
	{
		get
		{
			if (details.HasPromiseToPay)
			{
				return NextAction.PromiseToPay;
			}
			if (details.OnPaymentArrangement)
			{
				return NextAction.PaymentArrangement;
			}
			if (State == SummaryState.OverLimitMissedPayment)
			{
				return NextAction.MissedPaymentAndIsOverLimit;
			}
			if (State == SummaryState.MissedPayment)
			{
				return NextAction.MissedPaymentNotOverLimit;
			}
			if (State == SummaryState.OverLimit)
			{
				return NextAction.OverLimit;
			}
			if (CloseToCreditLimit && (details.NextPaymentCoveredByDirectDebit || !IsDueSoon))
			{
				return NextAction.CloseToCreditLimit;
			}
			if (details.LoanBalance > 0)
			{
				return NextAction.YourRepaymentPlan;
			}
			if (FeatureExtension.IsEnabled(Feature.CreditLimitIncrease) && cliOfferAvailable)
			{
				return NextAction.CliOffer;
			}
			if (FeatureExtension.IsEnabled(Feature.BalanceTransfer) && hasBalanceTransferOffer)
			{
				return NextAction.BalanceTransferOffer;
			}
			if (FeatureExtension.IsEnabled(Feature.Loans) && FeatureExtension.IsEnabled(Feature.LoansOffer) && hasLoansOffer)
			{
				return NextAction.LoansOffer;
			}
			return NextAction.None;
		}
	}

	/// <summary>
	/// Limits the fractions to 0–1 so a negative or over-limit balance cannot overflow the bars,
	/// e.g. 1.2 becomes 1.0.
	/// </summary>
	private double FractionClamp(double value)
	{
		if (value < 0.0)
		{
			return 0.0;
		}
		if (value > 1.0)
		{
			return 1.0;
		}
		return value;
	}

	public override string AutoTrackedScreenName => "AccountSummary";

	public enum AccountsState
	{
		NotLoaded,
		Loading,
		Loaded,
		FailedConnectionError,
		FailedServerError,
		Reloading,
		LoadedNoAccounts
	}
}
