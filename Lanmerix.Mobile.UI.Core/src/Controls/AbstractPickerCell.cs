namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A form row (Cell) showing a title and the selected item's title; a tap on the row shows the
/// picker below it, a second tap hides it.
/// </summary>
public abstract class AbstractPickerCell : StackLayout
{
    public static readonly BindableProperty TitleProperty =
        BindableProperty.Create(nameof(Title), typeof(string), typeof(AbstractPickerCell));

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    protected abstract StackLayout Cell { get; }

    protected abstract View Picker { get; }

    protected abstract int PickerHeight { get; }

    protected virtual void ShowPicker()
    {
        Picker.IsVisible = true;
    }

    /// <summary>The selected item's title as a label at the end of the row (iOS).</summary>
    protected void FormsLabelSetup() => SetupRow();

    /// <summary>The selected item's title as a label at the end of the row (Android).</summary>
    protected void RendererLabelSetup() => SetupRow();

    private void SetupRow()
    {
        var selected = new Label { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.EndAndExpand };
        selected.SetBinding(Label.TextProperty, new Binding(nameof(IPickerView.SelectedItemTitle), source: Picker));
        Cell.Children.Add(selected);
        Cell.GestureRecognizers.Add(new TapGestureRecognizer
        {
            Command = new Command(() =>
            {
                if (Picker.IsVisible)
                    Picker.IsVisible = false;
                else
                    ShowPicker();
            })
        });
        Picker.IsVisible = false;
        Picker.HeightRequest = PickerHeight;
        Children.Add(Picker);
    }
}
