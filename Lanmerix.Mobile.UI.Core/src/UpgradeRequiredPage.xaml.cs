/*
 * Code-behind for a FullPageDialogPage whose constructor only loads the content declared in its
 * XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class UpgradeRequiredPage : FullPageDialogPage
{
	public UpgradeRequiredPage()
	{
		InitializeComponent();
	}
}
