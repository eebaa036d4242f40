/*
 * Shows the bundled directDebitGuarantee.html page as a local web screen with a fixed title and
 * tracked screen name.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
	public class DirectDebitGuaranteeViewModel : LocalWebViewModel
	{
		/// <summary>
		/// Keeps no state of its own; both services go straight to the LocalWebViewModel
		/// constructor.
		/// </summary>
		public DirectDebitGuaranteeViewModel(IPlatformService platform, IMessengerHub messenger) : base(platform, messenger)
		{
		}

		/// <inheritdoc cref="WebViewModelBase.ResourceFilename" />
		public override string ResourceFilename => "directDebitGuarantee.html";

		/// <inheritdoc cref="ViewModelBase.Title" />
		public override string Title => "The Direct Debit Guarantee";

		/// <summary>
		///     The screen name to track.
		/// </summary>
		public override string AutoTrackedScreenName => "DirectDebitGuarantee";
	}
}
