/*
 * Binds the generic wizard page to the balance transfer wizard's step type and adds nothing else.
 */
using Lanmerix.Mobile.UI.Model.BalanceTransfer;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.BalanceTransfer
{
    public class WizardPage : WizardPage<BalanceTransferWizardViewModel.Steps>
    {
        public WizardPage()
        {
        }
    }
}
