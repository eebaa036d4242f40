/*
 * Code-behind for a LanmerixContentPage whose constructor only loads the content declared in its
 * XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class LanmerixPickerTestPage : LanmerixContentPage
{
	public LanmerixPickerTestPage()
	{
		InitializeComponent();
	}
}
