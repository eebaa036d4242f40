/*
 * Shows the in-credit payment page; its only action, Close, broadcasts a pop of this page.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model;

public class InCreditPaymentViewModel : PageViewModelBase
{
	public InCreditPaymentViewModel(IMessengerHub messenger) : base(messenger)
	{
	}

	public ICommand CloseCommand
	{
		// Each read of the property creates a new DelegateCommand.
		get => new DelegateCommand(_ =>
		{
			this.Messenger.Broadcast(new PopViewMessage());
		});
	}

	public override string? AutoTrackedScreenName => "PayLanmerixCardInCredit";
}
