/*
 * Page code-behind whose only logic is building its markup-defined layout when constructed.
 */
using Microsoft.Extensions.DependencyInjection;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model.LostAndStolen;

namespace Lanmerix.Mobile.UI.Core.LostAndStolen;

public partial class LostAndStolenBlockedCardPage : LanmerixContentPage
{
	public LostAndStolenBlockedCardPage()
	{
		// Builds the elements declared in the page's XAML; named elements stay unset until this
		// runs.
		InitializeComponent();
	}
}
