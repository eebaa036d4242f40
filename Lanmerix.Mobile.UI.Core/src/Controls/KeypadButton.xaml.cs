
/*
 * A keypad-style button that exposes bindable properties and forwards them to three child views
 * built from XAML: a label for the text, an image, and a circle view for the background and
 * border. The constructor creates those children first. It then binds each child property to one
 * of this control's properties by name and sets each child's binding context to the control
 * itself. Setting a property on the button, directly or through a page binding, therefore updates
 * the matching child. Every binding is one-way, so the children never write values back.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class KeypadButton : ContentButton
{
    /// <summary>
    /// Each property below has a wrapper that only calls GetValue or SetValue and keeps no state of
    /// its own. The defaults apply until a value is set: no text, font size 12, black text, and a
    /// transparent circle with zero border.
    /// </summary>
    public static readonly BindableProperty ButtonImageProperty =
          BindableProperty.Create(nameof(ButtonImage), typeof(ImageSource), typeof(KeypadButton), null, BindingMode.OneWay);
    /// <summary>
    /// This defaults to true, so the image shows whenever a source is set unless this property is
    /// turned off.
    /// </summary>
    public static readonly BindableProperty ImageIsVisibleProperty =
          BindableProperty.Create(nameof(ImageIsVisible),     typeof(bool),     typeof(KeypadButton), true, BindingMode.OneWay);
    public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text),             typeof(string),   typeof(KeypadButton), null, BindingMode.OneWay);
    public static readonly BindableProperty ButtonBorderThicknessProperty =
          BindableProperty.Create(nameof(ButtonBorderThickness), typeof(float), typeof(KeypadButton), 0f, BindingMode.OneWay);
    public static readonly BindableProperty ButtonBorderColorProperty = 
          BindableProperty.Create(nameof(ButtonBorderColor), typeof(Color), typeof(KeypadButton), Colors.Transparent, BindingMode.OneWay);
    public static readonly BindableProperty ButtonBackgroundColorProperty =
          BindableProperty.Create(nameof(ButtonBackgroundColor), typeof(Color), typeof(KeypadButton), Colors.Transparent, BindingMode.OneWay);
    public static readonly BindableProperty TextColorProperty =
          BindableProperty.Create(nameof(TextColor),        typeof(Color),    typeof(KeypadButton), Colors.Black, BindingMode.OneWay);
    public static readonly BindableProperty FontSizeProperty =
          BindableProperty.Create(nameof(FontSize),         typeof(int),      typeof(KeypadButton), 12, BindingMode.OneWay);
    public static readonly BindableProperty FontFamilyProperty =
          BindableProperty.Create(nameof(FontFamily),       typeof(string),   typeof(KeypadButton), string.Empty, BindingMode.OneWay);

    public ImageSource ButtonImage 
    {
        get => (ImageSource)GetValue(ButtonImageProperty);
        set => SetValue(ButtonImageProperty, value);
    }
    public bool ImageIsVisible
    {
        get => (bool)GetValue(ImageIsVisibleProperty);
        set => SetValue(ImageIsVisibleProperty, value);
    }
    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }    
    public float ButtonBorderThickness
    {
        get => (float)GetValue(ButtonBorderThicknessProperty);
        set => SetValue(ButtonBorderThicknessProperty, value);
    }
    public Color ButtonBorderColor
    {
        get => (Color)GetValue(ButtonBorderColorProperty);
        set => SetValue(ButtonBorderColorProperty, value);
    }
    public Color ButtonBackgroundColor
    {
        get => (Color)GetValue(ButtonBackgroundColorProperty);
        set => SetValue(ButtonBackgroundColorProperty, value);
    }
    public Color TextColor
    {
        get => (Color)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }
    public int FontSize
    {
        get => (int)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }
    public string FontFamily
    {
        get => (string)GetValue(FontFamilyProperty);
        set => SetValue(FontFamilyProperty, value);
    }

    public KeypadButton()
	{
		// This must run first because it creates the label, image and circle fields used below.
		InitializeComponent();

        // label
        label.SetBinding(Label.TextProperty, nameof(Text));
        // The paths are this control's property names rather than the page's data. nameof keeps
        // each path in step if a property is renamed.
        label.SetBinding(Label.FontFamilyProperty, nameof(FontFamily));
        label.SetBinding(Label.FontSizeProperty, nameof(FontSize));
        label.SetBinding(Label.TextColorProperty, nameof(TextColor));
        // The label's context is set to the control itself, so the paths above resolve against it
        // instead of any context inherited from the page.
        label.BindingContext = this;

        // image
        image.SetBinding(Image.IsVisibleProperty, nameof(ImageIsVisible));
        image.SetBinding(Image.SourceProperty, nameof(ButtonImage));
        image.BindingContext = this;

        // circle
        circle.SetBinding(CircleView.CircleColorProperty, nameof(ButtonBackgroundColor));
        circle.SetBinding(CircleView.BorderColorProperty, nameof(ButtonBorderColor));
        circle.SetBinding(CircleView.BorderThicknessProperty, nameof(ButtonBorderThickness));
        circle.BindingContext = this;
    }
}
