/*
 * The page's layout comes from its XAML, loaded in the constructor.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.DirectDebits;

public partial class ViewDirectDebitPage : LanmerixContentPage
{
    public ViewDirectDebitPage()
    {
        InitializeComponent();
    }
}
