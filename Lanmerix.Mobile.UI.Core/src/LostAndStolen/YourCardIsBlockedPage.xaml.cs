/*
 * Page whose only code loads its XAML-defined layout at construction.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.LostAndStolen;

public partial class YourCardIsBlockedPage : LanmerixContentPage
{
	public YourCardIsBlockedPage()
	{
		InitializeComponent();
	}
}
