/*
 * Code-behind for a page whose layout comes from compiled XAML, built on the custom content page
 * base.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Effects;
using Lanmerix.Mobile.UI.Model.ECommerce;

namespace Lanmerix.Mobile.UI.Core.ECommerce
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApprovePaymentRequestPage : Controls.LanmerixContentPage {

        public ApprovePaymentRequestPage() {
            // Builds the page's controls from its XAML, so named elements exist only after this
            // call.
            InitializeComponent();
        }
    }
}
