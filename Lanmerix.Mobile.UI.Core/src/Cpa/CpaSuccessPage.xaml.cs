/*
 * Full-page dialog page code-behind whose constructor only builds its XAML-declared UI.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.Cpa;

public partial class CpaSuccessPage : FullPageDialogPage
{
    public CpaSuccessPage()
    {
        InitializeComponent();
    }
}
