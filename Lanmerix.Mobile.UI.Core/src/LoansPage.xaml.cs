/*
 * Page code-behind whose constructor only loads the UI declared in its XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Effects;

namespace Lanmerix.Mobile.UI.Core;

public partial class LoansPage : LanmerixContentPage
{
    public LoansPage()
    {
        InitializeComponent();
    }
}
