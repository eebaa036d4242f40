/*
 * Carries one step-up request and a flag saying whether more requests follow.
 */
namespace Lanmerix.Mobile.Common.Domain.ECommerce
{
    public class PriorityStepUpResponse
    {
        public StepUpRequest StepUpRequest { get; set; }

        public bool HasFurtherRequests { get; set; }
    }
}
