/*
 * Code-behind for a StackLayout whose child views are declared in XAML.
 */
using Microsoft.Maui.Controls;

namespace Lanmerix.Mobile.UI.Core.Account
{
    public partial class NextPayment : StackLayout
    {
        public NextPayment()
        {
            // Loads the XAML markup, so named elements are null before this call.
            InitializeComponent();
        }
    }
}
