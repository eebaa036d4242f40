/*
 * Page code-behind that only loads its XAML-declared layout on construction.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.LostAndStolen;

public partial class CheckRecentTransactionsPage : LanmerixContentPage
{
    public CheckRecentTransactionsPage()
    {
        InitializeComponent();
    }
}
