using System.Text.RegularExpressions;

namespace Lanmerix.Mobile.Common.Extensions;

public static class EventNameExtensions
{
    /// <summary>
    /// An event name as Firebase Analytics takes it: letters, digits and underscores only (anything
    /// else becomes an underscore), starting with a letter, at most 40 characters.
    /// </summary>
    public static string FormatEventName(this string eventName)
    {
        var name = Regex.Replace(eventName.Trim(), "[^A-Za-z0-9_]", "_").TrimStart('_', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9');
        return name.Length > 40 ? name.Substring(0, 40) : name;
    }
}
