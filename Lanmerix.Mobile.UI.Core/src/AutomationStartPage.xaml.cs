/*
 * A full-page dialog page whose content InitializeComponent loads from its XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class AutomationStartPage : FullPageDialogPage
{
    public AutomationStartPage()
    {
        InitializeComponent();
    }
}
