/*
 * Wraps an InlinePicker in a cell and forwards the cell's items, converter, selected item and
 * default item to it. Both the cell layout and the picker bind to this instance, so values set on
 * the cell reach the picker. The label is set up one way on iOS and another way on Android, and
 * other platforms are refused in the constructor.
 */
using System.Collections;

namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class PickerCell : AbstractPickerCell
{
    public static readonly BindableProperty ItemsSourceProperty =
        BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(PickerCell), Enumerable.Empty<object>());

    /// <summary>
    /// This property binds two-way by default, so the picker's selection can be read back from the
    /// cell.
    /// </summary>
    public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem),
        typeof(object), typeof(PickerCell), null,
        BindingMode.TwoWay);

    public static readonly BindableProperty DefaultItemProperty =
        BindableProperty.Create(nameof(DefaultItem), typeof(object), typeof(PickerCell));

    public static readonly BindableProperty ConverterProperty = BindableProperty.Create(nameof(Converter),
        typeof(IValueConverter), typeof(PickerCell));

    public PickerCell()
    {
        InitializeComponent();
        Cell.BindingContext = this;

        // The picker binds to this cell rather than to an inherited context, so each path below
        // resolves to this class's own properties.
        Picker.BindingContext = this;
        Picker.SetBinding(InlinePicker.ItemsSourceProperty, nameof(ItemsSource));
        Picker.SetBinding(InlinePicker.ConverterProperty, nameof(Converter));
        Picker.SetBinding(InlinePicker.SelectedItemProperty, nameof(SelectedItem));
        Picker.SetBinding(InlinePicker.DefaultItemProperty, nameof(DefaultItem));

        // Any platform other than iOS or Android makes construction throw.
        if (DeviceInfo.Platform == DevicePlatform.iOS)
            FormsLabelSetup();
        else if (DeviceInfo.Platform == DevicePlatform.Android)
            RendererLabelSetup();
        else
            throw new PlatformNotSupportedException();
    }

    public IEnumerable ItemsSource
    {
        get => (IEnumerable)GetValue(ItemsSourceProperty);
        set => SetValue(ItemsSourceProperty, value);
    }

    public new object SelectedItem
    {
        get => GetValue(SelectedItemProperty);
        set => SetValue(SelectedItemProperty, value);
    }

    public object DefaultItem
    {
        get => GetValue(DefaultItemProperty);
        set => SetValue(DefaultItemProperty, value);
    }

    public IValueConverter Converter
    {
        get => (IValueConverter)GetValue(ConverterProperty);
        set => SetValue(ConverterProperty, value);
    }

    protected override StackLayout Cell => cell;

    protected override View Picker { get; } = new InlinePicker();

    protected override int PickerHeight => 150;

    protected override void ShowPicker()
    {
        base.ShowPicker();

        // When nothing but the default is selected, the picker is moved to index 0 as it opens.
        // object.Equals also treats two nulls as equal, so an unset selection with no default gets
        // the same reset.
        if (object.Equals(SelectedItem, DefaultItem)) ((InlinePicker)Picker).SetSelectedIndex(0);
    }
}
