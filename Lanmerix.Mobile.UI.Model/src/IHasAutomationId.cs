/*
 * Lets a type expose a read-only AutomationId string for UI automation lookups.
 */
namespace Lanmerix.Mobile.UI.Model
{
    public interface IHasAutomationId
    {
        string AutomationId { get;  }
    }
}
