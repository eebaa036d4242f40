namespace Lanmerix.Mobile.UI.Core.Controls;

/// <summary>
/// A view cell for rows found by their AutomationId.
/// </summary>
public class AutomationViewCell : ViewCell
{
}
