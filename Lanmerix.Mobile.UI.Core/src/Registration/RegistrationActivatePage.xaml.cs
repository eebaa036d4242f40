/*
 * Registration page code-behind whose constructor only builds its XAML-defined layout.
 */
using CommunityToolkit.Maui;
using Lanmerix.Mobile.UI.Core.Behaviors;

namespace Lanmerix.Mobile.UI.Core.Registration;

public partial class RegistrationActivatePage : RegistrationBasePage
{
    public RegistrationActivatePage()
    {
        // Named XAML elements stay unset until this call runs.
        InitializeComponent();
    }
}
