/*
 * Page code-behind whose constructor only builds the layout declared in its XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.MoneyTransfer;

public partial class BankWizardFailedPage : LanmerixContentPage
{
    public BankWizardFailedPage()
    {
        InitializeComponent();
    }
}
