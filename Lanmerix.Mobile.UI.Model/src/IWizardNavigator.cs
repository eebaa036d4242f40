/*
 * Asynchronous navigation contract: go to or sleeve-show a wizard step, show subscreens, and pop
 * sleeves or subscreens.
 */
using System.Threading.Tasks;
namespace Lanmerix.Mobile.UI.Model
{
    public interface IWizardNavigator
    {
        Task GotoStep<T>(T step);

        Task ShowStepInSleeve<T>(T step);

        Task PopSleeve();

        Task ShowSubscreen(object subscreen);

        Task PopSubscreen();
    }
}
