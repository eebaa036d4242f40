/*
 * Shows a label next to a box whose colour is Color. Whenever Text or Color changes, the label's
 * formatted text is rebuilt by passing Text, the label's font size and family, and a block table
 * to FormatAttributedString. In that table, '_' is mapped to bold text in Color.
 */
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.UI.Core.Extensions;

namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// Inline message.
/// </summary>
public partial class LanmerixInlineMessageView
{
    /// <summary>
    /// Both properties share one change handler, so changing either one re-renders the label and
    /// recolours the box together.
    /// </summary>
    public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(LanmerixInlineMessageView), Colors.Black, BindingMode.OneWay, propertyChanged: FormatBlocksPropertyChanged);
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(LanmerixInlineMessageView), string.Empty, BindingMode.OneWay, propertyChanged: FormatBlocksPropertyChanged);

    public LanmerixInlineMessageView()
    {
        InitializeComponent();
    }

    public Color Color
    {
        get => (Color)GetValue(ColorProperty);
        set => SetValue(ColorProperty, value);
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    /// <summary>
    /// Reads the view's current properties instead of oldValue and newValue, so it can serve both
    /// properties.
    /// </summary>
    static void FormatBlocksPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var view = bindable as LanmerixInlineMessageView;

        view.label.FormattedText = view.Text
            .FormatAttributedString(view.label.FontSize, view.label.FontFamily, view.FormatBlocks);
        
        view.box.Color = view.Color;
    }

    /// <summary>
    /// A new table is built on every read, so the '_' block always carries the Color in effect at
    /// formatting time.
    /// </summary>
    public FormatBlockCollection FormatBlocks
    {
        get => new FormatBlockCollection
        {
            {
                '_', new CompositeBlock(new FontAttributesBlock(FontAttributes.Bold),
                    new ForegroundColorBlock(Color))
            },
        };
    }
}
