namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A text button drawn without a background or shadow (see the platform renderer).
/// </summary>
public class FlatButton : Button
{
}
