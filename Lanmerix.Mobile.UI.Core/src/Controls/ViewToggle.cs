/*
 * Shows one child of the grid at a time by fading. Each visual child added after the first starts
 * hidden, and changing ActiveChildIndex fades the old child out and the new one in together,
 * without awaiting the animation.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Core.Controls;

public class ViewToggle : Microsoft.Maui.Controls.Compatibility.Grid
{
    public ViewToggle()
    {

    }
    
    /// <summary>
    /// The default of 0 points at the first child, which is never hidden, so it starts as the
    /// visible one.
    /// </summary>
    public static BindableProperty ActiveChildIndexProperty = BindableProperty.Create(
        nameof(ActiveChildIndex),
        typeof(int),
        typeof(ViewToggle),
        0, BindingMode.OneWay,
        propertyChanged: ActiveChildIndexChanged);
    
    public int ActiveChildIndex
    {
        get => (int)GetValue(ActiveChildIndexProperty);
        set => SetValue(ActiveChildIndexProperty, value);
    }

    //when a new index is active, fade to it
    //when adding a new child, make it's opacity 0
    private static void ActiveChildIndexChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is not ViewToggle foo) return;
        
        foo.Animate((int)oldValue, (int)newValue).LogIfFaulted(nameof(ActiveChildIndexChanged));
    }

    private async Task Animate(int oldIndex, int newIndex)
    {
        // Both indices must lie within Children; an index out of range throws here and faults the
        // returned task.
        var oldVisual = Children[oldIndex];
        var newVisual = Children[newIndex];
        
        // Both fades start before the await, so they run at the same time.
        var oldFadeTask = oldVisual.FadeTo(0);
        var newFadeTask = newVisual.FadeTo(1);

        await Task.WhenAll(oldFadeTask, newFadeTask);
    }

    //make any new children invisible
    protected override void OnChildAdded(Element child)
    {
        base.OnChildAdded(child);
        // Count already includes the new child, so the first child (count 1) keeps its opacity.
        if (Children.Count <= 1) return;
        {
            if(child is VisualElement ve) ve.Opacity = 0;
        }

    }
}
