/*
 * Constructs a page whose whole layout comes from its XAML markup, loaded by InitializeComponent.
 */
namespace Lanmerix.Mobile.UI.Core.Payments
{
    public partial class BeginPaymentPage : global::Lanmerix.Mobile.UI.Core.Controls.LanmerixContentPage
    {
        public BeginPaymentPage()
        {
            InitializeComponent();
        }
    }
}
