/*
 * Defines a LanmerixContentPage whose constructor only builds its XAML-declared content.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class DevMenuEntryPage : LanmerixContentPage
{
	public DevMenuEntryPage()
	{
		InitializeComponent();
	}
}
