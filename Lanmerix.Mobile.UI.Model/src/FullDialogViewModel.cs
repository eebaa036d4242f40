/*
 * Holds the two message texts of a full dialog page; both setters go through SetProperty so bound
 * views are notified when they change.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model;

public class FullDialogViewModel : PageViewModelBase, IFullDialogViewModel
{
	private string primaryMessage;
	private string secondaryMessage;

	public FullDialogViewModel(IMessengerHub messenger) : base(messenger)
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
