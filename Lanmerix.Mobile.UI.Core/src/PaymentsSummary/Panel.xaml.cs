/*
 * A rounded panel with bindable Title and Icon, whose XAML child elements go to InnerContent (the
 * ContentProperty) and are then placed into the innerContent host from its markup.
 */
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.UI.Core.PaymentsSummary;

[ContentProperty(nameof(InnerContent))]
public partial class Panel : PanelRoundedContentView
{
    public Panel()
    {
        // This must run before InnerContent is assigned, because UpdateInnerContent writes to the
        // innerContent element that this call creates.
        InitializeComponent();
    }

    public static BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(Panel), string.Empty,
            BindingMode.TwoWay);

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }
    
    public static BindableProperty IconProperty =
        BindableProperty.Create(nameof(Icon), typeof(ImageSource), typeof(Panel), null,
            BindingMode.TwoWay);

    public ImageSource Icon
    {
        get => (ImageSource)GetValue(IconProperty);
        set => SetValue(IconProperty, value);
    }
    
    /// <summary>
    /// The callback forwards only the new value, so assigning null empties the host.
    /// </summary>
    public static BindableProperty InnerContentProperty =
        BindableProperty.Create(nameof(InnerContent), typeof(View), typeof(Panel), null,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((Panel)bindable).UpdateInnerContent((View)newValue));

    public View InnerContent
    {
        get => (View)GetValue(InnerContentProperty);
        set => SetValue(InnerContentProperty, value);
    }

    /// <summary>
    /// The previous view is simply replaced, not kept or disposed.
    /// </summary>
    private void UpdateInnerContent(View newContent)
    {
        innerContent.Content = newContent;
    }
}
