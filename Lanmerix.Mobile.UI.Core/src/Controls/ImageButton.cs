/*
 * Makes a ContentButton whose only content is an aspect-fit image bound to this button's Source;
 * taps, Clicked and Command all come from ContentButton.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A button showing only an image.
/// </summary>
public class ImageButton : ContentButton
{
    public static readonly BindableProperty SourceProperty =
        BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(ImageButton));

    public ImageButton()
    {
        var image = new Image { Aspect = Aspect.AspectFit };
        image.SetBinding(Image.SourceProperty, new Binding(nameof(Source), source: this));
        Content = image;
    }

    public ImageSource Source
    {
        get => (ImageSource)GetValue(SourceProperty);
        set => SetValue(SourceProperty, value);
    }
}
