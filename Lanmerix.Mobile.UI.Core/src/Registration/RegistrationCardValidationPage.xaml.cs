/*
 * Loads its XAML onto RegistrationBasePage, which shows the progress bar and the inner view at
 * CurrentViewIndex.
 */
namespace Lanmerix.Mobile.UI.Core.Registration;

public partial class RegistrationCardValidationPage : RegistrationBasePage
{
    public RegistrationCardValidationPage()
    {
        InitializeComponent();
    }
}
