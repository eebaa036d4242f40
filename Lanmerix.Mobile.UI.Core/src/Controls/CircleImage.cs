namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// An image clipped to a circle (see the platform renderer).
/// </summary>
public class CircleImage : Image
{
}
