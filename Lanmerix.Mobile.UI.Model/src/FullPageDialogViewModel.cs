/*
 * Holds the primary and secondary message texts for full-page dialogs; subclasses such as
 * ForgotPasscodeViewModel set them in their constructors, and SetProperty notifies bound views.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model;

public class FullPageDialogViewModel : PageViewModelBase, IFullPageDialogViewModel
{
	private string primaryMessage;
	private string secondaryMessage;

	public FullPageDialogViewModel(IMessengerHub messenger) : base(messenger)
	{
	}

	public string PrimaryMessage
	{
		get => primaryMessage;
		set => SetProperty(ref primaryMessage, value);
	}

	public string SecondaryMessage
	{
		get => secondaryMessage;
		set => SetProperty(ref secondaryMessage, value);
	}
}
