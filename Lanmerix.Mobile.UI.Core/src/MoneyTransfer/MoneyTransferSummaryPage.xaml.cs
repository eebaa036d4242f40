/*
 * Code-behind page whose constructor only loads the layout declared in its XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.MoneyTransfer;

public partial class MoneyTransferSummaryPage : LanmerixContentPage
{
    public MoneyTransferSummaryPage()
    {
        InitializeComponent();
    }
}
