/*
 * Page code-behind whose constructor only loads its XAML-defined layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class PinLocked : LanmerixContentPage
{
	public PinLocked()
	{
		// Named elements from the XAML stay null until this runs.
		InitializeComponent();
	}
}
