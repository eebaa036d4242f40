/*
 * Code-behind for a LanmerixContentPage whose constructor only builds the layout declared in its
 * XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.MoneyTransfer;

public partial class SetupYourMoneyTransferAccountDetails : LanmerixContentPage
{
    public SetupYourMoneyTransferAccountDetails()
    {
        InitializeComponent();
    }
}
