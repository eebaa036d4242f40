/*
 * Code-behind for a LanmerixContentPage whose constructor only builds the controls declared in its
 * XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Affordability;

public partial class AffordabilitySummaryTotalPage : LanmerixContentPage
{
	public AffordabilitySummaryTotalPage()
	{
		InitializeComponent();
	}
}
