using Android.Content;
using Android.Views.Accessibility;

namespace Lanmerix.Mobile.Platform.Droid;

/// <summary>
/// Follows whether a screen reader explores the screen by touch (the accessibility manager's touch
/// exploration state) and tells when that changes, until disposed.
/// </summary>
public class AccessibilityStateWatcher : Java.Lang.Object, AccessibilityManager.ITouchExplorationStateChangeListener
{
    private readonly AccessibilityManager accessibilityManager;

    public AccessibilityStateWatcher(Context context)
    {
        accessibilityManager = (AccessibilityManager)context.GetSystemService(Context.AccessibilityService);
        accessibilityManager.AddTouchExplorationStateChangeListener(this);
    }

    public event EventHandler TouchExplorationStateChanged;

    public bool IsTouchExplorationEnabled => accessibilityManager.IsTouchExplorationEnabled;

    public void OnTouchExplorationStateChanged(bool enabled) => TouchExplorationStateChanged?.Invoke(this, EventArgs.Empty);

    protected override void Dispose(bool disposing)
    {
        if (disposing)
            accessibilityManager.RemoveTouchExplorationStateChangeListener(this);
        base.Dispose(disposing);
    }
}
