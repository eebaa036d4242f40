/*
 * Keeps a RadioGroup and the control's SelectedSegment in step in both directions. The buttons are
 * built once, from the control's children, when the platform view is created. ConnectHandler
 * subscribes to check changes, which write the checked button's position back to SelectedSegment.
 * The mapper pushes SelectedSegment down by checking the button at that index.
 */
using Android.Widget;
using Microsoft.Maui.Handlers;
using Lanmerix.Mobile.UI.Core.Controls;
using RadioButton = Android.Widget.RadioButton;

namespace Lanmerix.Mobile.Platform.Droid.Handlers;

/// <summary>
/// Shows a SegmentedControl as a horizontal group of radio buttons, one per option: checking one
/// selects that segment, and a new SelectedSegment checks its button.
/// </summary>
public class SegmentedControlHandler : ViewHandler<SegmentedControl, RadioGroup>
{
    /// <summary>
    /// Starts from ViewMapper, so the standard view properties still map.
    /// </summary>
    public static readonly PropertyMapper<SegmentedControl, SegmentedControlHandler> SegmentedControlMapper = new(ViewMapper)
    {
        [nameof(SegmentedControl.SelectedSegment)] = MapSelectedSegment,
    };

    public SegmentedControlHandler() : base(SegmentedControlMapper)
    {
    }

    protected override RadioGroup CreatePlatformView()
    {
        var group = new RadioGroup(Microsoft.Maui.ApplicationModel.Platform.CurrentActivity) { Orientation = Orientation.Horizontal };
        foreach (var option in VirtualView.Children)
            group.AddView(new RadioButton(group.Context) { Text = option.Text });
        return group;
    }

    protected override void ConnectHandler(RadioGroup platformView)
    {
        base.ConnectHandler(platformView);
        platformView.CheckedChange += OnCheckedChange;
    }

    protected override void DisconnectHandler(RadioGroup platformView)
    {
        platformView.CheckedChange -= OnCheckedChange;
        base.DisconnectHandler(platformView);
    }

    /// <summary>
    /// The checked id becomes the button's position: checking the third button gives 2.
    /// </summary>
    private void OnCheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e) =>
        VirtualView.SelectedSegment = PlatformView.IndexOfChild(PlatformView.FindViewById(e.CheckedId));

    private static void MapSelectedSegment(SegmentedControlHandler handler, SegmentedControl control)
    {
        // GetChildAt returns null for an index outside the buttons, such as -1, and then nothing
        // is checked.
        if (handler.PlatformView.GetChildAt(control.SelectedSegment) is { } button)
            handler.PlatformView.Check(button.Id);
    }
}
