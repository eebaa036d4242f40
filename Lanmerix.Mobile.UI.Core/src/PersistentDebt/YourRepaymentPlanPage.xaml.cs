/*
 * Code-behind for a XAML page, derived from LanmerixContentPage, whose constructor loads its
 * markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.PersistentDebt;

public partial class YourRepaymentPlanPage : LanmerixContentPage
{
    public YourRepaymentPlanPage()
    {
        InitializeComponent();
    }
}
