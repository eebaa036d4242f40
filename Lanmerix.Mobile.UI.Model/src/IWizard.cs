/*
 * Generic contract through which a wizard step receives data of type T via SetWizardValues.
 */
namespace Lanmerix.Mobile.UI.Model
{
    public interface IWizard<T>
    {
        void SetWizardValues(T wizardData);
    }
}
