namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A row of options of which one is selected; the platform handler draws it from Children.
/// </summary>
[ContentProperty(nameof(Children))]
public class SegmentedControl : View
{
    public static readonly BindableProperty SelectedSegmentProperty =
        BindableProperty.Create(nameof(SelectedSegment), typeof(int), typeof(SegmentedControl), 0, BindingMode.TwoWay);

    public IList<SegmentedControlOption> Children { get; } = new List<SegmentedControlOption>();

    public int SelectedSegment
    {
        get => (int)GetValue(SelectedSegmentProperty);
        set => SetValue(SelectedSegmentProperty, value);
    }
}
