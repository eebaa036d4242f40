/*
 * MAUI page code-behind whose only work is loading its XAML layout.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;
namespace Lanmerix.Mobile.UI.Core;

public partial class CLIConsentsPage : LanmerixContentPage
{
	public CLIConsentsPage()
	{
		// Builds the controls declared in the page's XAML.
		InitializeComponent();
	}
}
