/*
 * Stores which step-up request ids have been viewed, with read, append and wipe.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common.Domain.ECommerce
{
    public interface IStepUpViewingStorage
    {
        Task<List<StepUpViewing>> ReadAsync();
        Task WriteAsync(string stepUpRequestId);
        Task NukeAsync();
    }
}
