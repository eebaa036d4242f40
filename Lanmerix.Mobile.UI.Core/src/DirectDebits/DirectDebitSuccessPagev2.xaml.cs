/*
 * Page code-behind whose constructor only builds the layout declared in its paired XAML.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Effects;

namespace Lanmerix.Mobile.UI.Core.DirectDebits;
public partial class DirectDebitSuccessPagev2 : LanmerixContentPage
{
    public DirectDebitSuccessPagev2()
    {
        InitializeComponent();
    }
}
