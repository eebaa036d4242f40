/*
 * Defines a full-page dialog page whose layout comes entirely from its XAML markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Payments
{
    public partial class AddCardRequiresPaymentPage : FullPageDialogPage
    {
        public AddCardRequiresPaymentPage()
        {
            // Loads the XAML-declared content; must run before those controls are touched.
            InitializeComponent();
        }
    }
}
