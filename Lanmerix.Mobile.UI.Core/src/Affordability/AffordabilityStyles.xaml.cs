/*
 * Code-behind for a XAML resource dictionary of styles.
 */
namespace Lanmerix.Mobile.UI.Core.Affordability
{
    public partial class AffordabilityStyles : ResourceDictionary
    {
        public AffordabilityStyles()
        {
            // Loads the resources declared in the paired XAML.
            InitializeComponent();
        }
    }
}
