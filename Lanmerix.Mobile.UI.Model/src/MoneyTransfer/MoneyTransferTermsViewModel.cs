/*
 * Subclasses MoneyTransferViewModel without adding state or behaviour; its constructor and
 * InitAsync only pass through to the base class.
 */
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.MoneyTransfer
{
	public class MoneyTransferTermsViewModel : MoneyTransferViewModel
	{
		public MoneyTransferTermsViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
		{
		}

		public override async Task InitAsync()
		{
			// Base initialization is awaited, so callers awaiting InitAsync wait for it.
			await base.InitAsync();
		}
	}
}
