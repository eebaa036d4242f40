/*
 * Shows a loading indicator by stacking a spinning ring image and a logo image, both centered in
 * an absolute layout. The logo file follows the SpinnerStyle bindable property and is reloaded
 * whenever that property changes, while changes to the control's own IsVisible are copied onto the
 * ring.
 */
using Microsoft.Maui.Layouts;
namespace Lanmerix.Mobile.UI.Core.Controls;

public class LanmerixSpinner: AbsoluteLayout {

    public LanmerixSpinner() {
        // Loads the logo for the default style before the images join the layout.
        UpdateImage();
        Children.Add(spinnerImage);
        Children.Add(logoImage);

        // A left margin of 12 nudges the logo right of the exact center.
        logoImage.Margin = new Thickness(12, 0, 0, 0);
        Center(spinnerImage);
        Center(logoImage);

        spinnerImage.Effects.Add(new Effects.SpinEffect());
    }

    Image spinnerImage = new Image {
        Source = ImageSource.FromFile("registerLoadingGreenloop.png")
    };
    Image logoImage = new Image();

    protected override void OnPropertyChanged(string propertyName = null) {
        base.OnPropertyChanged(propertyName);

        if (propertyName == nameof(SpinnerStyle))
            UpdateImage();
        if (propertyName == nameof(IsVisible))
            spinnerImage.IsVisible = IsVisible;
    }

    void Center(Image image) {
        AbsoluteLayout.SetLayoutFlags(image, AbsoluteLayoutFlags.PositionProportional);
        // Position 0.5, 0.5 puts each image's center at the layout's center, and AutoSize keeps
        // the image's natural size.
        AbsoluteLayout.SetLayoutBounds(image, new Rect(0.5, 0.5, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
    }

    public SpinnerStyle SpinnerStyle {
        get => (SpinnerStyle)GetValue(SpinnerStyleProperty);
        set => SetValue(SpinnerStyleProperty, value);
    }

    public static readonly BindableProperty SpinnerStyleProperty = BindableProperty.Create(
        nameof(SpinnerStyle),
        returnType: typeof(SpinnerStyle),
        declaringType: typeof(LanmerixSpinner),
        defaultValue: SpinnerStyle.Default,
        defaultBindingMode: BindingMode.TwoWay);

    void UpdateImage() {
        logoImage.Source = (ImageSource)new ImageSourceConverter().ConvertFromInvariantString(ImageFile);
    }

    /// <summary>
    /// Default gives the non-white logo, and White or any other value gives the white one.
    /// </summary>
    string ImageFile => SpinnerStyle switch {
        SpinnerStyle.Default => "registerLoadingLogoLanmerix.png",
        _ => "registerLoadingLogoLanmerixWhite.png"
    };
}
