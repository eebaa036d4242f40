/*
 * Construct awaits Initialize on the given IResultBuilder and does nothing else.
 */
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model;

public class PayitResultBuilder
{
    public async Task Construct(IResultBuilder builder)
    {
        await builder.Initialize();
    }
}
