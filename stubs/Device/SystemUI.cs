// Stand-in for the phone's side of Android's own parts: what Android shows over the app (a permission
// dialog) is drawn as the phone's system dialogs, `touch` puts a finger on the fingerprint sensor, and
// `add finger` enrols another finger, as a person does in Android's settings.
// Part of the phone stand-in (stubs/Device), nothing more.
namespace DeviceStandIn;

static class SystemUI
{
    /// <summary>Android's dialogs go to this phone's screen, on its main thread.</summary>
    public static void Connect(UiThread ui, Dialogs dialogs) =>
        Android.App.SystemUI.ShowDialog = (title, choices, choose) => ui.Post(() => dialogs.Show(title, null, choices, choose));

    /// <summary>
    /// `touch`: the enrolled finger on the sensor; `touch other`: a finger not enrolled. Android calls the app back
    /// on the main thread. An app about to listen again (within UiThread.LongWait, as pending work) is waited for.
    /// </summary>
    public static string Touch(UiThread ui, string finger)
    {
        if (finger is not ("" or "other"))
            return "touch: the enrolled finger (touch) or another (touch other)";
        for (var end = DateTime.UtcNow + UiThread.LongWait; !ui.Invoke(() => Android.App.SystemUI.Touch(finger == "")); Thread.Sleep(50))
            if (DateTime.UtcNow > end)
                return "touch: nothing is listening for a finger";
        return null;
    }

    /// <summary>`add finger`: a person enrols another finger in Android's settings, which invalidates the keys bound to the fingers.</summary>
    public static string Add(string what)
    {
        if (what != "finger")
            return "add: a finger (add finger)";
        Android.App.SystemUI.AddFinger();
        return null;
    }
}
