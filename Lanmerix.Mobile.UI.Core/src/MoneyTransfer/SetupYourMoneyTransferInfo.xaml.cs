/*
 * Page code-behind whose constructor only loads its XAML-defined layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.MoneyTransfer;

public partial class SetupYourMoneyTransferInfo : LanmerixContentPage
{
    public SetupYourMoneyTransferInfo()
    {
        InitializeComponent();
    }
}
