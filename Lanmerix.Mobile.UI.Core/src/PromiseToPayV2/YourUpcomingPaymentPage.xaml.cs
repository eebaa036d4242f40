/*
 * Page code-behind whose constructor only builds its XAML-declared layout.
 */
using System.CodeDom.Compiler;
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.PromiseToPayV2;

public partial class YourUpcomingPaymentPage : LanmerixContentPage
{	
	public YourUpcomingPaymentPage()
	{
		// Without this call, the controls declared in XAML are never created.
		InitializeComponent();
	}
}
