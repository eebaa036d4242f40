/*
 * Partial page type whose constructor only loads its XAML-defined layout.
 */
namespace Lanmerix.Mobile.UI.Core {
    
    
    public partial class PreferenceHubPage : global::Lanmerix.Mobile.UI.Core.Controls.LanmerixContentPage {
        
        public PreferenceHubPage() {
            // Run first so named XAML elements exist before use.
            this.InitializeComponent();
        }
    }
}
