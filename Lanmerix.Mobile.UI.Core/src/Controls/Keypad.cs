/*
 * Lays out twelve keys in a 3 by 4 grid of equal star-sized cells. Each key is a KeypadButton
 * whose Clicked event raises KeyPressed with the type and value the key was created with.
 * BottomLeftEnabled and BottomLeftImage reach the bottom-left key through property-changed
 * callbacks.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A phone keypad: digits 1 to 9 and 0, a bottom-left key (BottomLeftImage, shown while
/// BottomLeftEnabled, e.g. biometrics) and a bottom-right delete key. Each press raises KeyPressed.
/// </summary>
public class Keypad : Grid, IKeyPad
{
    public static readonly BindableProperty BottomLeftEnabledProperty =
        BindableProperty.Create(nameof(BottomLeftEnabled), typeof(bool), typeof(Keypad), false,
            propertyChanged: (bindable, _, newValue) => ((Keypad)bindable).bottomLeft.IsVisible = (bool)newValue);

    public static readonly BindableProperty BottomLeftImageProperty =
        BindableProperty.Create(nameof(BottomLeftImage), typeof(ImageSource), typeof(Keypad),
            propertyChanged: (bindable, _, newValue) => ((Keypad)bindable).bottomLeft.ButtonImage = (ImageSource)newValue);

    private readonly KeypadButton bottomLeft;

    public Keypad()
    {
        for (var i = 0; i < 3; i++)
            ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
        for (var i = 0; i < 4; i++)
            RowDefinitions.Add(new RowDefinition(GridLength.Star));

        // Digit d goes to column (d−1)%3 and row (d−1)/3. For example, 5 lands in column 1, row 1,
        // and 9 in column 2, row 2.
        for (var digit = 1; digit <= 9; digit++)
            this.Add(CreateKey(KeypadButtonType.Digit, digit.ToString()), (digit - 1) % 3, (digit - 1) / 3);
        // The value is null, so listeners tell the corner keys apart by Type. The key starts
        // hidden to match BottomLeftEnabled's default of false, because the callback does not run
        // for a default.
        bottomLeft = CreateKey(KeypadButtonType.BottomLeft, null);
        bottomLeft.IsVisible = false;
        this.Add(bottomLeft, 0, 3);
        this.Add(CreateKey(KeypadButtonType.Digit, "0"), 1, 3);
        var delete = CreateKey(KeypadButtonType.BottomRight, null);
        // The delete key shows a glyph, but its events still carry a null Value.
        delete.Text = "⌫";
        delete.AutomationId = "KeypadDelete";
        this.Add(delete, 2, 3);
    }

    public event EventHandler<KeypadPressedEventArgs>? KeyPressed;

    public bool BottomLeftEnabled
    {
        get => (bool)GetValue(BottomLeftEnabledProperty);
        set => SetValue(BottomLeftEnabledProperty, value);
    }

    public ImageSource BottomLeftImage
    {
        get => (ImageSource)GetValue(BottomLeftImageProperty);
        set => SetValue(BottomLeftImageProperty, value);
    }

    private KeypadButton CreateKey(KeypadButtonType type, string value)
    {
        var key = new KeypadButton { Text = value, FontSize = 28 };
        // The lambda captures this key's own type and value, so each key reports itself.
        key.Clicked += (_, _) => KeyPressed?.Invoke(this, new KeypadPressedEventArgs(type, value));
        return key;
    }
}
