/*
 * Code-behind for a XAML page based on LanmerixContentPage, whose constructor only builds its
 * markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Core.Effects;

namespace Lanmerix.Mobile.UI.Core.Registration;

public partial class RegistrationCLIConsentsPage : LanmerixContentPage
{
    public RegistrationCLIConsentsPage()
    {
        InitializeComponent();
    }
}
