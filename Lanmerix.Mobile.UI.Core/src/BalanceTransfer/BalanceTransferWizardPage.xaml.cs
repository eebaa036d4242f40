/*
 * A wizard container page; InitializeComponent loads its content from the XAML declaring it.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.BalanceTransfer;

public partial class BalanceTransferWizardPage : WizardContainer
{
    public BalanceTransferWizardPage()
    {
        InitializeComponent();
    }
}
