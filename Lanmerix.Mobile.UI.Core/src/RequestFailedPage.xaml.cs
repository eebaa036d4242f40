/*
 * Loads its XAML layout; it is a plain ContentPage, not a LanmerixContentPage.
 */
namespace Lanmerix.Mobile.UI.Core;

public partial class RequestFailedPage : ContentPage
{
    public RequestFailedPage()
    {
        InitializeComponent();
    }
}
