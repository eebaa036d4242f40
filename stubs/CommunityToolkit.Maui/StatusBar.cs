// Stand-in for CommunityToolkit.Maui.Core.Platform.StatusBar (CommunityToolkit.Maui package): the colour of
// the phone's status bar, kept here for the phone stand-in.
namespace CommunityToolkit.Maui.Core.Platform;

public static class StatusBar
{
    public static Color? Color { get; private set; }

    public static void SetColor(Color? color) => Color = color;
}
