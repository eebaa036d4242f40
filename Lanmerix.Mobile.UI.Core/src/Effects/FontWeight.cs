namespace Lanmerix.Mobile.UI.Core.Effects;

/// <summary>
/// Members run from lightest to heaviest, with implicit values 0 for Thin up to 8 for Black. Code
/// that compares weights or stores them as numbers relies on this order, so inserting or reordering
/// members shifts the number of every later member. Regular is 3, not 0, so an unset field reads as
/// Thin.
/// </summary>
public enum FontWeight
{
    /// <summary>
    /// Thin font weight. See: https://developer.apple.com/documentation/uikit/uifont/weight/1623000-thin.
    /// </summary>
    Thin,

    /// <summary>
    /// Ultralight font weight. See: https://developer.apple.com/documentation/uikit/uifont/weight/1623001-ultralight.
    /// </summary>
    Ultralight,

    /// <summary>
    /// Light font weight. See: https://developer.apple.com/documentation/uikit/uifont/weight/1623002-light.
    /// </summary>
    Light,

    /// <summary>
    /// Regular font weight. See: https://developer.apple.com/documentation/uikit/uifont/weight/1624629-regular.
    /// </summary>
    Regular,

    /// <summary>
    /// Medium font weight. See: https://developer.apple.com/documentation/uikit/uifont/weight/1623009-medium.
    /// </summary>
    Medium,

    /// <summary>
    /// Semibold font weight. See: https://developer.apple.com/documentation/uikit/uifont/weight/1623010-semibold.
    /// </summary>
    Semibold,

    /// <summary>
    /// Bold font weight. See: https://developer.apple.com/documentation/uikit/uifont/weight/1624530-bold.
    /// </summary>
    Bold,

    /// <summary>
    /// Heavy font weight. See: https://developer.apple.com/documentation/uikit/uifont/weight/1624509-heavy.
    /// </summary>
    Heavy,

    /// <summary>
    /// Black font weight. See: https://developer.apple.com/documentation/uikit/uifont/weight/1623003-black.
    /// </summary>
    Black
}
