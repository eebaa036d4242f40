// Stand-in for the phone's side of Android's own UI: what Android shows over the app (a permission
// dialog) is drawn as the phone's system dialogs. Part of the phone stand-in (stubs/Device), nothing more.
namespace DeviceStandIn;

static class SystemUI
{
    /// <summary>Android's dialogs go to this phone's screen, on its main thread.</summary>
    public static void Connect(UiThread ui, Dialogs dialogs) =>
        Android.App.SystemUI.ShowDialog = (title, choices, choose) => ui.Post(() => dialogs.Show(title, null, choices, choose));
}
