/*
 * Loads its XAML layout and derives from ContentPage rather than LanmerixContentPage.
 */
namespace Lanmerix.Mobile.UI.Core.NMA;

public partial class NMAC1Carousel : ContentPage
{
    public NMAC1Carousel()
    {
        InitializeComponent();
    }
}
