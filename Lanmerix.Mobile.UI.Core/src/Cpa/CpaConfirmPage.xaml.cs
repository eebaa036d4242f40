/*
 * Code-behind that builds a XAML-defined page on the shared content-page base.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Cpa;

public partial class CpaConfirmPage : LanmerixContentPage
{
    public CpaConfirmPage()
    {
        // Builds the controls declared in the XAML markup.
        InitializeComponent();
    }
}
