/*
 * Backs a maintenance page with retry, two phone-call actions and an online banking link, whose
 * targets are read once from build constants into static fields. While the page is visible, moving
 * the app to the background broadcasts ReloadAppMessage. The subscription is made on appearing and
 * disposed on disappearing.
 */
using System;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{

	public class MaintenanceViewModel : PageViewModelBase
	{
		static readonly string CALL_LANMERIX_URI = BuildData.Instance.Constants.CallCentreNumber;

		static readonly string CALL_PHONE_BANKING_URI = BuildData.Instance.Constants.PhoneBankingNumber;

		/// <summary>
		/// The Uri is built in a static initializer, so a malformed configured address throws when
		/// the type is first used, not when the command runs.
		/// </summary>
		static readonly Uri VISIT_ONLINE_BANKING_URI = new(BuildData.Instance.Constants.OnlineBankingUri);

		readonly IPlatformService platformService;
		private readonly ILanmerixApi api;

		private IDisposable? backgroundSubscription;

		public MaintenanceViewModel(IMessengerHub messenger, IPlatformService platform, ILanmerixApi lanmerixApi) : base(messenger)
		{
			platformService = platform;
			api = lanmerixApi;
			CallLanmerixCommand = new DelegateCommand(_ => platformService.OpenTelephoneNumber(CALL_LANMERIX_URI));

			CallPhoneBankingCommand = new DelegateCommand(_ => platformService.OpenTelephoneNumber(CALL_PHONE_BANKING_URI));

			VisitOnlineBanking = new DelegateCommand(_ => platformService.OpenUri(VISIT_ONLINE_BANKING_URI));
		}

		public override Task OnAppearingAsync()
		{
			// Disposing any earlier subscription first keeps repeated appearances from stacking
			// background handlers.
			backgroundSubscription?.Dispose();
			backgroundSubscription = Messenger.Subscribe<AppEnteredBackgroundMessage>(_ =>
			{
				Messenger.Broadcast(new ReloadAppMessage());
			});

			return base.OnAppearingAsync();
		}

		public override Task OnDisappearingAsync()
		{
			backgroundSubscription?.Dispose();

			return base.OnDisappearingAsync();
		}

		public string Title => "Maintenance";

		public string PrimaryMessage => "We're having some trouble, we should be back soon.";

		/// <summary>
		/// Awaits whatever RetryAction holds, so the caller that opens this page must assign it
		/// before the command is used.
		/// </summary>
		public ICommand RetryCommand => new AsyncCommand(async _ =>
		{
			await RetryAction.Invoke();
		});


		public Func<Task> RetryAction { get; set; }

		public override string AutoTrackedScreenName => "Maintenance";

		public ICommand CallLanmerixCommand { get; }

		public ICommand CallPhoneBankingCommand { get; }

		public ICommand VisitOnlineBanking { get; }
	}
}
