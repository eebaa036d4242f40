/*
 * Code-behind whose constructor only loads the page's XAML layout.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Cpa;

public partial class CpaInfoPage : LanmerixContentPage
{
    public CpaInfoPage()
    {
        InitializeComponent();
    }
}
