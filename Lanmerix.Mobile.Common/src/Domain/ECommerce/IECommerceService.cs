/*
 * Step-up request operations: fetch the priority one or all of them, approve, decline or mark one
 * viewed. CurrentJourney holds the journey type the caller sets.
 */
using System.Threading.Tasks;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.Common.Domain.ECommerce;

public interface IECommerceService : INetworkDefinition
{
    StepUpJourneyType CurrentJourney { get; set; }
    Task<PriorityStepUpResponse> GetPriorityStepUp();
    Task<StepUpRequestList> GetAllStepUps();
    Task<PostStepUpRequestOutcomeResult> ApproveStepUp(StepUpRequest request);
    Task<PostStepUpRequestOutcomeResult> DeclineStepUp(StepUpRequest request);
    Task RecordStepUpAsViewed(StepUpRequest request);
}
