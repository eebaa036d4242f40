/*
 * Code-behind for a XAML page compiled at build time; its constructor only builds the
 * markup-defined layout.
 */
using Microsoft.Maui.Controls.Xaml;

namespace Lanmerix.Mobile.UI.Core.LostAndStolen
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CallToUpdateAddressPage : Controls.LanmerixContentPage
    {
        public CallToUpdateAddressPage()
        {
            // Creates the controls declared in the page's XAML; without this call the page stays
            // empty.
            InitializeComponent();
        }
    }
}
