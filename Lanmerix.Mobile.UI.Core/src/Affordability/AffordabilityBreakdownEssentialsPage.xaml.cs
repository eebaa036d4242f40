/*
 * Page whose constructor only builds its layout from the paired XAML, adding no behavior of its
 * own.
 */
using System.Runtime.CompilerServices;
using Lanmerix.Mobile.UI.Core.Controls;
namespace Lanmerix.Mobile.UI.Core.Affordability
{
    public partial class AffordabilityBreakdownEssentialsPage : LanmerixContentPage
    {
        public AffordabilityBreakdownEssentialsPage()
        {
            // Controls declared in the XAML stay unset until this call runs.
            InitializeComponent();
        }
    }
}
