/*
 * Code-behind page that only loads its XAML markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.LostAndStolen
{
    public partial class CallUsFraudPage : LanmerixContentPage
    {
        public CallUsFraudPage()
        {
            // Builds the XAML-declared controls; named elements are null before this runs.
            InitializeComponent();
        }
    }
}
