/*
 * Declares the enums and service interfaces that domain and service code share, with no
 * implementations of their own. Platform details reach the rest of the app through
 * IPlatformService, which also supplies the native security layer as ISecurityNative and the
 * DeviceFingerprint string. StepUpViewingStorage shows the storage order. It calls
 * IPersistentStorage.OpenAsync with a file name and passphrase, then GetDataAsync or PutDataAsync
 * on that file name, then WriteAsync with the same passphrase, and reports failures through
 * IMessengerHub.BroadcastAsync. Enums without explicit values, such as Feature and LogLevel,
 * number their members from zero in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Domain.Security;
using Lanmerix.Mobile.Common.Network;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Graphics;
using BuildData = Lanmerix.Mobile.Common.BuildData;


namespace Lanmerix.Mobile.Common
{
	/*

	This file contains enums and interfaces which need to be shared across Domain and / or Services.

	*/
	#region LanmerixOpenBanking.Domain

	#region AppTabbars

	public enum AppTabbars
	{
		/// <summary>
		/// Five tab identifiers; TabbedPages below lists the same five in the same order.
		/// </summary>
		AccountSummaryTab,
		TransactionsTab,
		PaymentsTab,
		TransfersTab,
		MoreTab
	}

	#endregion

	#region APIDefinitionHttpMethod

	public enum APIDefinitionHttpMethod
	{
		Get,
		Post,
		Put,
		Delete
	}

	#endregion

	#region APIDefinitionIdentifier

	/// <summary>
	/// A flags enum whose members are single bits from 1 &lt;&lt; 1 (2) up to 1 &lt;&lt; 10 (1024),
	/// so they can be OR-ed: ExternalLanmerix | Production is 2 | 128 = 130. No member has the
	/// value 0 or 1, so default(APIDefinitionIdentifier) has no name.
	/// </summary>
	[Flags]
	public enum APIDefinitionIdentifier
	{
		ExternalLanmerix = 1 << 1,
		ExternalSecurity = 1 << 2,
		ExternalPushNotification = 1 << 3,
		Dev = 1 << 4,
		ExternalOpenBanking = 1 << 5,
		UAT = 1 << 6,
		Production = 1 << 7,
		Staging = 1 << 8,
		Release = 1 << 9,
		Prerelease = 1 << 10
	}

	#endregion

	#region Feature

	/// <summary>
	/// Members have no explicit values, so each one's number is its position counted from zero.
	/// Inserting a member anywhere but the end renumbers every member after it.
	/// </summary>
	public enum Feature
	{
		MemberGetMember,
		MoneyTransfer,
		SolreTix,
		Loans,
		MoneyTransferOffer,
		BalanceTransfer,
		Cpa,
		CliConsents,
		PaymentsJourney,
		ShowRecommendedAmount,
		MoneyTransferV2,
		PendingPayments,
		PreferencesHub,
		CliOffers,
		CreditLimitDecrease,
		Authenticator,
		DigitalStatementsConsent,
		StatementPreferences,
		DigitalStatementsDownload,
		CliAffordabilityBreakdownTotal,
		OpenBankingConsent,
		ContactDetails,
		ContactDetailsEmailDeletable,
		LostAndStolen,
		Psd2ScaHighRiskReauth,
		AppMessaging,
		LoansNba,
		PayIt,
		ChangeOfAddress,
		TakeFive,
		SendFeedback,
		OfferPopup,
		ThreeDsecureTwo,
		WalletGoogle,
		WalletApple,
		SplashScreenGoogle,
		SplashScreenApple,
		ViewPin,
		DigitalCopy,
		Snoop,
		PaymentDueDateChange,
		FreezeCard,
		PaymentJourneyNew,
		FreezeCardNew,
		TwoWaySms,
		UnLinking,
		AntiFraudMsg,
		Rbc,
		RbcNew,
		NmaTile,
		ForceNma,
		NmaSelection,
		NmaTicker,
		Account2UpInApp,
		AccountHub,
		AccountsAndNewDashboard,
		AccountsCardIssueGooglePayActivationCode,
		AccountsCardIssueJPMCActivationCode,
		AccountsOffers,
		AccountsRedesign,
		AccountsUpdateToAIR,
		AffordabilityDividedBreakdown,
		CPA_Setup,
		CreditLimitIncrease,
		DisablePayitPayment,
		FinancialAccountScreen,
		FullAccountRedesign,
		GoToAccountsFromReminderClose,
		HousingAndOtherBillsMethods,
		ICA_VAN_3385_ACCOUNT_OVERVIEW,
		ImprovedTransactions,
		LoanReferralTransactions,
		LoansOffer,
		LoansUpdate,
		MinPaymentPlusFAV,
		MobileWebPaymentTDS,
		MultipleRegisteredCards,
		NMA_C2,
		NMA_C4,
		NMA_Login_Limit_0,
		NativeAccounts,
		NewAccountScreen,
		NewDeviceRegistration,
		NmaAccountsScreenMigration,
		NwoPrePost,
		OneClickRedirect_108701,
		OneOffPay,
		PayByBankInformationPopUp,
		RPDApplyForMoreInfo,
		RecommendedPaymentChoice,
		RegistrationDeviceLimit,
		RemoteConfigAccounts,
		Revolution,
		SelectLetters,
		StatementPreferencesPrompt,
		StepUpAuthentication,
		TabbedHome,
		TopUpInitiatePayment,
		UpdatedDashboard,
		UseNewNavigator,
		UsePayITV2,
		WalletExtensions,
		WalletUpdate,
		WalletUpdateiOS,
		WarnPaymentsExceptions,
		overhaul_account_repayment,
		NewNav,
		ApplePayPaymentMethod,
		NewMobileApp_SWIT
	}

	#endregion

	#region IActivityService

	public interface IActivityService
	{
		void StartTracking();

		void StopTracking();

		void TrackActivity();
	}

	#endregion

	#region IAnalyticsProvider

	public interface IAnalyticsProvider
	{
        /// <summary>
        /// Exposes the Plugin.GoogleAnalytics IGoogleAnalytics instance directly instead of
        /// wrapping its calls.
        /// </summary>
        Plugin.GoogleAnalytics.Abstractions.IGoogleAnalytics Current { get; }
	}

	#endregion

	#region IAnalyticsService

	public interface IAnalyticsService
	{
		void TrackView(string screenName);

		/// <summary>
		/// label and value default to null, so an event may carry only a category and an action.
		/// </summary>
		void TrackEvent(string category, string action, string label = null, long? value = null);
	}

	#endregion

	#region IAnalyticsAutoTrackedScreen

	public interface IAnalyticsAutoTrackedScreen
	{
		string AutoTrackedScreenName { get; }

	}

	#endregion

	#region IAppController

	public interface IAppController
	{
		Task StartAsync();
	}

	#endregion

	#region IBaseUrlWebView

	public interface IBaseUrlWebView
	{
		string Get();
	}

	#endregion

	#region IBiometricService

	public interface IBiometricService
	{
		bool IsBiometricScanningAvailable();

		BiometricType GetBiometricType();

		Task<BiometricLoginResult> CheckBiometricsAsync(string reason);

		Task<bool> HaveBiometricsChangedAsync();

		/// <summary>
		/// Enrolment takes the passcode along with the reason and reports one of the four
		/// BiometricResult values.
		/// </summary>
		Task<BiometricResult> EnrolBiometricsAsync(string passcode, string reason);

		Task<string> GetStoredFingerprintsAsync();

		Task NukeAsync();
	}

	#endregion

	#region ICalendar

	public interface ICalendar
	{
		Task AddCalendarEntry(DateTimeOffset date, string title, string description);
	}

	#endregion

	#region ICertificateService

	public interface ICertificateService
	{
		/// <summary>
		/// additionalDomains is a params array, so callers may pass none, one or many extra domain
		/// names after the resource name.
		/// </summary>
		void AddCertificate(string resourceName, params string[] additionalDomains);

		Task<bool> CheckHttpsUrl(string url);
	}

	#endregion

	#region ILogger

	public interface ILogger
	{
		Task WriteLogAsync(LogLevel logLevel, string message);
	}

	#endregion

	#region IMessengerHub

	/// <summary>
	/// The two Subscribe overloads take either a synchronous Action&lt;T&gt; or an asynchronous
	/// Func&lt;T, Task&gt; callback, and each returns an IDisposable. Unsubscribe exists only for
	/// the Func form.
	/// </summary>
	public interface IMessengerHub
	{
		void Broadcast<T>(T message);

		Task BroadcastAsync<T>(T message);

		IDisposable Subscribe<T>(Action<T> callback);

		IDisposable Subscribe<T>(Func<T, Task> callback);

		void Unsubscribe<T>(Func<T, Task> callback);
	}

	#endregion

	#region IPasscodeService

	public interface IPasscodeService
	{
		/// <summary>
		/// The passcode is saved under a passphrase, and LoadPasscodeAsync needs a passphrase to
		/// read it back. HasPasscodeStoredAsync checks for a stored passcode without one.
		/// </summary>
		Task SavePasscodeAsync(string passcode, string passphrase);

		Task<string> LoadPasscodeAsync(string passphrase);

		Task ClearPasscodeAsync();

		Task<bool> HasPasscodeStoredAsync();
	}

	#endregion

	#region IPermissionsService

	public interface IPermissionsService
	{
		Task<PermissionStatus> AcquireCameraPermissionAsync();

		Task<PermissionStatus> GetCameraPermissionStatus();

		Task InitialisePushNotifications();

		Task<PermissionStatus> GetPhoneStatePermissionState();

		Task<PermissionStatus> AcquirePhoneStatePermissionAsync();

		bool ShouldShowRequestPermissionRationaleReadPhoneState();

		bool HasReadPhoneStateBeenRequestedPreviously();

        Task<bool> CheckAndRequestNotificationPermissions();

        Task<bool> CheckAndRequestFineLocationPermissions();
    }

	#endregion

	#region IPersistentStorage

	/// <summary>
	/// Every member names the storage file explicitly. OpenAsync and WriteAsync both take the
	/// passphrase, and GetDataAsync and PutDataAsync choose their type per call and use a string
	/// key.
	/// </summary>
	public interface IPersistentStorage
	{
		Task<bool> OpenAsync(string storageFileName, string storagePassphrase);

		Task<T> GetDataAsync<T>(string storageFileName, string key);

		Task<bool> PutDataAsync<T>(string storageFileName, string key, T data);

		Task RemoveDataAsync(string storageFileName, string key);

		Task NukeAsync(string storageFileName);

		Task WriteAsync(string storageFileName, string storagePassphrase);

		Task<bool> StorageFileExists(string storageFileName);
	}

	#endregion

	#region IPlatformService

	public interface IPlatformService
	{
		string ApplicationVersion { get; }
		string ApplicationVersionDescription { get; }
		CultureInfo CurrentCulture { get; }
		PlatformType CurrentPlatformType { get; }
		bool CurrentPlatformSimulated { get; }
		Task OpenUri(Uri uri);
		void OpenTelephoneNumber(string telephoneNumber);
		double ScreenHeight { get; }
		double ScreenWidth { get; }
		string DeviceName { get; }
		string DeviceType { get; }
		string DeviceOSVersion { get; }
		string DeviceModel { get; }
		bool IsDevicePhone { get; }
		bool IsScreenHeightShort { get; }
		string DeviceFingerprint { get; }

		string DeviceIdentifier { get;}

		ISecurityNative Security { get; }

        bool IsCardScanningAvailable { get; }

        string ResourceBaseUrl { get; }

        bool IsAnimationDisabled { get; }

		/// <summary>
		/// RunOnMainThread is a delegate property, so callers invoke it with the action to run, as
		/// in platform.RunOnMainThread(() =&gt; ...).
		/// </summary>
		Action<Action> RunOnMainThread { get; }
		Task OpenInStore();
		Task OpenStoreForReview();
		void RegistrationStarted();
		string CacheDirectory { get; }
		FileStream Create(string path);
		bool SupportsExtensions { get; }

		/// <summary>
		/// Firebase event properties are string-to-string pairs.
		/// </summary>
		void FirebaseAnalyticsTrackEvent(string messageEventName,
			Dictionary<string, string> messageProperties);

		void FirebaseAnalyticsSetUserId(string userId);
	}

	#endregion

	#region ISessionService

	public interface ISessionService
	{
		string Login
		{
			get;
		}

		/// <summary>
		/// The dev login receives the ILanmerixApi to use as an argument and does not hold one.
		/// </summary>
		Task DevLoginAsync(ILanmerixApi api, string login);
	}

	#endregion

	#region IStaticDataService

	/// <summary>
	/// Read-only view of LatestTermsAcceptedVersion. IWritableStaticDataService below adds a
	/// setter, SaveAsync, ClearAsync and arbitrary string keys.
	/// </summary>
	public interface IStaticDataService
	{
		string LatestTermsAcceptedVersion { get; }
	}

	#endregion

	#region IWritableStaticDataService

	public interface IWritableStaticDataService
	{
		string LatestTermsAcceptedVersion { get; set; }

		Task SaveAsync();

		Task ClearAsync();

		Task SetKeyAsync(string key, string value);

		Task<string> GetKeyAsync(string key);
	}

	#endregion

	#region IPreferencesDataService

	/// <summary>
	/// Keys hold bool or int values. SaveKey is overloaded for both, but reads are split into
	/// GetKey for bool and GetKeyInt for int.
	/// </summary>
	public interface IPreferencesDataService
	{
		void SaveKey(string key, bool value);
		bool GetKey(string key);
		void SaveKey(string key, int value);
		int GetKeyInt(string key);
		void RemoveKey(string key);
		bool ContainsKey(string key);
	}

	#endregion

	#region IToastMessage

	public interface IToastMessage
	{
		void ShowToast(string message, double delay);
	}

	#endregion

	#region LogLevel

	/// <summary>
	/// Levels run from Debug (0) to Exception (4), so comparing their numbers orders them as
	/// listed.
	/// </summary>
	public enum LogLevel
	{
		Debug,
		Info,
		Warn,
		Crit,
		Exception
	}

	#endregion

	#region PayItState

	public enum PayItState
	{
		Inactive,
		Active
	}
	#endregion

	#region PlatformType

	/// <summary>
	/// Returned by IPlatformService.CurrentPlatformType.
	/// </summary>
	public enum PlatformType
	{
		iOS,
		Android
	}

	#endregion

	#region TabbedPages

	public enum TabbedPages
	{
		AccountSummary,
		Transactions,
		Payments,
		Transfers,
		More
	}

	#endregion

	#region BiometricType

	/// <summary>
	/// The kind of biometrics IBiometricService.GetBiometricType reports.
	/// </summary>
	public enum BiometricType
	{
		None,
		FingerPrint,
		FacialRecognition
	}

	#endregion

	#region BiometricResult

	/// <summary>
	/// Returned by IBiometricService.EnrolBiometricsAsync.
	/// </summary>
	public enum BiometricResult
	{
		Success,
		Cancelled,
		Error,
		Failure
	}

	#endregion

	#region IPostLoginMessageService

	public interface IPostLoginMessageService
	{
		Task<string> GetPostLoginMessage();
	}

	#endregion

	#endregion
}
