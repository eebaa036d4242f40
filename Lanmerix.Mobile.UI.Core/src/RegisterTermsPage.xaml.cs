/*
 * Page code-behind whose constructor only builds the layout declared in its XAML markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core;

public partial class RegisterTermsPage : LanmerixContentPage
{
    public RegisterTermsPage()
    {
        InitializeComponent();
    }
}
