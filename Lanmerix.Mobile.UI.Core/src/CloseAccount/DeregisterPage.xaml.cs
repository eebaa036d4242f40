/*
 * Code-behind for a XAML page whose constructor only loads its markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model.CloseAccount;

namespace Lanmerix.Mobile.UI.Core.CloseAccount;

public partial class DeregisterPage : LanmerixContentPage
{
	public DeregisterPage()
	{
        // Builds the controls declared in the XAML; without it the page is empty.
        InitializeComponent();
    }
}
