/*
 * Configures a local web page for the privacy notice, choosing its HTML resource by device
 * platform and supplying a fixed title and tracked screen name.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model;

public class PrivacyViewModel : LocalWebViewModel
{
    public PrivacyViewModel(IPlatformService platform, IMessengerHub messenger) : base(platform, messenger) {}

    public override string ResourceFilename
    {
        // Only iOS gets the iOS file; every other platform falls back to the Android file.
        get => DeviceInfo.Platform == DevicePlatform.iOS ? "privacyNotice_iOS.html" : "privacyNotice_Android.html";
    }

    public override string Title
    {
        get
        {
            return "Privacy Notice";
        }
    }

    public override string AutoTrackedScreenName
    {
        get
        {
            return "PrivacyNotice";
        }
    }
}
