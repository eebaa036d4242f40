/*
 * Sets the transfer card width from the current window width each time the page appears, and
 * writes it to the bound view model.
 */
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core;
public partial class TransfersPage : LanmerixContentPage
{


    TransfersViewModel ViewModel => BindingContext as TransfersViewModel;

    public TransfersPage()
    {
        IsTabPage = true;
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        CalculateCardWidth();
    }

    private void CalculateCardWidth()
    {
        var width = App.Current.MainPage.Width;
        // Before layout the page width can still be zero, so the display's pixel width divided by
        // its density gives the same device-independent units.
        if (width <= 0)
            width = DeviceDisplay.Current.MainDisplayInfo.Width / DeviceDisplay.Current.MainDisplayInfo.Density;

        // One column up to 300 units, three above 600, otherwise two; for example, a width of 400
        // gives (400 - 56) / 2 = 172.
        if (width <= 300)
            ViewModel.CardWidth = (int)width - 30;
        else if (width > 600)
            ViewModel.CardWidth = ((int)width - 70) / 3;
        else
            ViewModel.CardWidth = ((int)width - 56) / 2;

    }
}
