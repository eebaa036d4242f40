/*
 * Builds four carousel slides as anonymous objects holding an image, a heading, subtext and a
 * margin, and binds them to the carousel once the page's elements exist. The platform picks the
 * store button image, and Android also gets two grid rows. When the slide changes, the curve is
 * recoloured and each arrow is enabled only if there is a slide on that side. Arrow taps move the
 * position one step and stay in range.
 */
using Microsoft.Maui.Graphics.Text;

namespace Lanmerix.Mobile.UI.Core.NMA;

public partial class NMAC2Carousel : ContentPage
{
    public NMAC2Carousel()
    {
        var imagelist = new List<object>
        {
            new { ImageSrc = "nma_caro_1.png", HeadText = "No change to your account",SubText= "Your info, payments, balance and credit limit will all be the same.", SetMargin = new Thickness(-15, 0, 0, 0) },
            new { ImageSrc = "nma_caro_2.png", HeadText = "Better security", SubText= "Simpler authentication, payment approvals, card controls and more.", SetMargin = new Thickness(0, 0, -15, 0) },
            new { ImageSrc = "nma_caro_3.png", HeadText = "Easier to navigate",SubText= "Fewer taps to manage your card and stay on top of your payments.", SetMargin = new Thickness(0, 0, 0, 0)},
            new { ImageSrc = "nma_caro_4.png", HeadText = "Get set up with no fuss",SubText= "It's even quicker and easier for existing customers.", SetMargin = new Thickness(-15, 0, 0, 0) },
        };
        // Must run before CarouselView1, StoreBtn or CarouselGrid are used, because these named
        // elements are only assigned here.
        InitializeComponent();
       CarouselView1.ItemsSource= (imagelist);
       if (DeviceInfo.Current.Platform == DevicePlatform.Android)
       {
           StoreBtn.Source="nmagplaystore.png";
           CarouselGrid.RowDefinitions = new RowDefinitionCollection()
           {
               new RowDefinition{Height = GridLength.Star},
               new RowDefinition{Height = GridLength.Auto},
           };
       }
       else
       {
           StoreBtn.Source = "nmaappstore.png";
       }
    }

    private void CarouselView1_OnPositionChanged(object? sender, PositionChangedEventArgs e)
    {
        var carouselView = sender as CarouselView;
        // The count falls to 0 if the sender is not a CarouselView or has no items. With four
        // items, the right arrow is enabled at positions 0 to 2.
        int n = (sender is CarouselView ? ((CarouselView)sender).ItemsSource?.Cast<object>().Count() : 0) ?? 0;

        // Even positions (0 and 2) get the first colour and odd positions (1 and 3) get the
        // second.
        PathCurve.Fill = e.CurrentPosition % 2 == 0 ? Color.FromArgb("#5856E8") : Color.FromArgb("#4CD7F5");
        LeftArrow.IsEnabled = e.CurrentPosition > 0;
        RightArrow.IsEnabled = e.CurrentPosition < n - 1;
    }

    private void LeftArrow_OnTapped(object? sender, TappedEventArgs e)
    {
        if(CarouselView1.Position>0){CarouselView1.Position--;}
    }

    private void RightArrow_OnTapped(object? sender, TappedEventArgs e)
    {
        // With four items the limit is 3, so a tap on the last slide leaves the position
        // unchanged.
        if(CarouselView1.Position<CarouselView1.ItemsSource.Cast<object>().Count() - 1){CarouselView1.Position++;}
    }
}
