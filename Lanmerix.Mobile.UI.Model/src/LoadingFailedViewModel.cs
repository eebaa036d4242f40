/*
 * Shows a connection-failed message with a retry action that pops this page first and then runs
 * the base class's RetryAction.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
	public class LoadingFailedViewModel : RetryPageViewModelBase
	{
		private readonly IMessengerHub messenger;

		public string Message { get; set; } = Lanmerix.Mobile.Common.Strings.ConnectionFailedMessage;

		public LoadingFailedViewModel(IMessengerHub messenger) : base(messenger)
		{
			this.messenger = messenger;
		}
		
		public ICommand RetryCommand
		{
			get => new DelegateCommand(_ =>
			{
				this.messenger.Broadcast(new PopViewMessage());
				// With no RetryAction set, retrying only dismisses the page.
				RetryAction?.Invoke();
			});
		}

		public override string AutoTrackedScreenName => "ErrorLoadingFailed";
	}
}
