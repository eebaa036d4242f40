/*
 * Code-behind for a MAUI page whose constructor only loads its XAML-declared layout.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class VerifyPasscodePage : LanmerixContentPage
{
	public VerifyPasscodePage()
	{
		// Builds the controls declared in the paired XAML; without it the page stays empty.
		InitializeComponent();
	}
}
