/*
 * Contract for an object that is set up by awaiting its asynchronous Initialize call.
 */
using System.Threading.Tasks;
namespace Lanmerix.Mobile.UI.Model
{
    public interface IResultBuilder
    {
        Task Initialize();
    }
}
