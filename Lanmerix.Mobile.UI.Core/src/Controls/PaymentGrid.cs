/*
 * Arranges the visible children of a two-column grid in pairs, two to a row, in child order. When
 * the visible count is odd, the first visible child fills row 0 across both columns. Rows that are
 * not needed shrink to zero height, and they get their saved height back when they are needed
 * again. Adding or removing a child, or setting ChildVisibility, runs the layout again.
 */
namespace Lanmerix.Mobile.UI.Core.Controls;

public class PaymentGrid : Microsoft.Maui.Controls.Compatibility.Grid
{
    /// <summary>
    /// Holds each collapsed row's height from before it first went to zero, keyed by row index, so
    /// it can be put back later.
    /// </summary>
    private Dictionary<int, GridLength> originalRowDefinitions = new();

    public PaymentGrid()
    {
    }

    public IReadOnlyList<bool> ChildVisibility
    {
        get => (IReadOnlyList<bool>)GetValue(ChildVisibilityProperty);
        set => SetValue(ChildVisibilityProperty, value);
    }

    public static readonly BindableProperty ChildVisibilityProperty = BindableProperty.Create(nameof(ChildVisibility),
        typeof(IReadOnlyList<bool>), typeof(PaymentGrid), propertyChanged: ChildVisibilityChanged);

    /// <summary>
    /// Applies the flags by index to children, up to the shorter of the two lists, so extra
    /// children keep their visibility, then runs the layout again.
    /// </summary>
    private static void ChildVisibilityChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is PaymentGrid grid && newValue is IReadOnlyList<bool> newValues)
        {
            for (var i = 0; i < newValues.Count && i < grid.Children.Count; i++)
                grid.Children[i].IsVisible = newValues[i];

            grid.UpdateGrid();
        }
    }

    protected override void OnAdded(View view)
    {
        base.OnAdded(view);
        UpdateGrid();
    }

    protected override void OnRemoved(View view)
    {
        base.OnRemoved(view);
        UpdateGrid();
    }

    private void UpdateGrid()
    {
        var visibleChildren = Children.Where(x => x.IsVisible).ToList();
        // For example, 5 visible children give 3 rows and an offset of -1: row 0 holds child 0
        // across both columns, row 1 holds children 1 and 2, and row 2 holds children 3 and 4.
        var odd = visibleChildren.Count % 2 == 1;
        var offset = odd ? -1 : 0;
        var desiredRows = (visibleChildren.Count + 1) / 2;

        for (var i = 0; i < RowDefinitions.Count(); i++)
        {
            if (i < desiredRows)
            {
                if (originalRowDefinitions.TryGetValue(i, out var height))
                    RowDefinitions[i].Height = height;

                if (i == 0 && odd)
                {
                    var item = visibleChildren[0];
                    SetBothColumns(item, i);
                }
                else
                {
                    var leftItem = visibleChildren[offset + i * 2];
                    var rightItem = visibleChildren[offset + i * 2 + 1];
                    SetLeftColumn(leftItem, i);
                    SetRightColumn(rightItem, i);
                }
            }
            else
            {
                // The height is saved only the first time, so a row collapsed again does not
                // overwrite its real height with zero.
                if (!originalRowDefinitions.ContainsKey(i))
                    originalRowDefinitions[i] = RowDefinitions[i].Height;

                RowDefinitions[i].Height = new GridLength(0);
            }
        }

        // Hidden children are all parked at row 0, column 0, with a span of one.
        foreach (var child in Children.Where(x => !x.IsVisible)) SetLeftColumn(child, 0);
    }

    private void SetLeftColumn(View view, int row)
    {
        SetColumn(view, 0);
        SetColumnSpan(view, 1);
        SetRow(view, row);
    }

    private void SetRightColumn(View view, int row)
    {
        SetColumn(view, 1);
        SetColumnSpan(view, 1);
        SetRow(view, row);
    }

    private void SetBothColumns(View view, int row)
    {
        SetColumn(view, 0);
        SetColumnSpan(view, 2);
        SetRow(view, row);
    }
}
