/*
 * Fetches step-up requests from the API, drops those whose ID is already in the viewed-request
 * storage, and offers the rest one at a time, with a flag saying whether more are waiting. Approve
 * and decline both copy a request into an outcome, set its result and post it back. Every fetch or
 * outcome post is followed by activity entries posted through the same API. Failures raised by the
 * API are re-raised through this service's own RequestFailed event. IDs saved by
 * RecordStepUpAsViewed are the ones GetPriorityStepUp later filters out.
 */
namespace Lanmerix.Mobile.Common.Domain.ECommerce;

using System.Web;
using Network;
using Newtonsoft.Json;

public class ECommerceService : IECommerceService, INetworkDefinition
{
    private readonly ILanmerixApi api;
    private readonly IStepUpViewingStorage stepUpStorage;

    public ECommerceService(ILanmerixApi api, IStepUpViewingStorage stepUpStorage)
    {
        this.api = api;
        this.stepUpStorage = stepUpStorage;
        // Forwards the shared API's failures with this service as sender; null event args are
        // dropped rather than passed on.
        this.api.RequestFailed += (sender, args) =>
        {
            if (args == null)
            {
                return;
            }

            RequestFailed?.Invoke(this, args);
        };
    }

	public async Task<PriorityStepUpResponse> GetPriorityStepUp()
    {
        // Both tasks are started before either is awaited, so the server fetch and the storage
        // read run at the same time.
        var stepUpsTask = api.GetStepUpRequests().TryGetResult();
        var stepUpViewingTask = stepUpStorage.ReadAsync();

        await Task.WhenAll(stepUpsTask, stepUpViewingTask);

        var stepUps = await stepUpsTask;
        var viewed = await stepUpViewingTask;
        // Keeps only requests whose ID matches no viewed entry, in server order; for example,
        // server A,B,C with A viewed gives B,C.
        var queue = stepUps.Where(x => !viewed.Select(y => y.StepUpRequestId).Contains(x.StepUpRequestId)).ToList();
        // One activity is posted for each unviewed request, one after another, before the response
        // is built.
        foreach(var stepupjson in queue)
        {
            await api.PostMiActivity(new Activity { Category = "ECommerceService - GetPriorityStepUp", 
                Screen = $"StepUpIDRequest - {stepupjson?.StepUpRequestId} , TransactionId is - {stepupjson?.TransactionId}", 
                Component = $"Request Timestamp is - {stepupjson?.RequestTimeStamp}", 
                Action = $"Request Status is - {stepupjson?.RequestStatusId}" });
        }
        
        // Queue B,C gives StepUpRequest B and HasFurtherRequests true; an empty queue gives null
        // and false.
        var priorityJson=new PriorityStepUpResponse
        {
            StepUpRequest = queue.FirstOrDefault(),
            HasFurtherRequests = queue.Count() > 1
        };
        return priorityJson;

    }

    public async Task<StepUpRequestList> GetAllStepUps()
    {
        // Unlike GetPriorityStepUp, this returns every request, viewed or not, and posts an
        // activity for each.
        var stepUps = await api.GetStepUpRequests().TryGetResult();
        foreach (var stepupjson in stepUps)
        {
            await api.PostMiActivity(new Activity
            {
                Category = "ECommerceService - GetAllStepUps",
                Screen = $"StepUpIDRequest - {stepupjson?.StepUpRequestId}" + " , TransactionId is - " + $"{stepupjson?.TransactionId}", 
                Component = $"Request Timestamp is - {stepupjson?.RequestTimeStamp}",
                Action = $"Request Status is - {stepupjson?.RequestStatusId}"
            });
            
        }
        return stepUps;
    }

    public async Task<PostStepUpRequestOutcomeResult> ApproveStepUp(StepUpRequest request)
    {
        var stepUp = StepUpRequestOutcome.CreateFromStepUpRequest(request);
        // Overrides the None outcome set by CreateFromStepUpRequest; without this the server would
        // receive None.
        stepUp.RequestOutcome = StepUpOutcome.Approved;

        var stepUpRes = await api.PostStepUpRequestOutcome(stepUp).TryGetResult();
        // The activity is posted only after the outcome post has completed.
        await api.PostMiActivity(new Activity { Category = "ECommerceService - ApproveStepUp", 
            Screen = $"StepUpIDRequest - {request?.StepUpRequestId}", 
            Component = $"Request Timestamp is - {request?.RequestTimeStamp}",
            Action = $"Request Status is - {request?.RequestStatusId}" });
       
        return stepUpRes;
        
    }

    public async Task<PostStepUpRequestOutcomeResult> DeclineStepUp(StepUpRequest request)
    {
        var stepUp = StepUpRequestOutcome.CreateFromStepUpRequest(request);
        // Same flow as ApproveStepUp, differing only in the outcome sent and the activity
        // category.
        stepUp.RequestOutcome = StepUpOutcome.Declined;

        var stepUpres = await api.PostStepUpRequestOutcome(stepUp).TryGetResult();

        await api.PostMiActivity(new Activity { Category = "ECommerceService - DeclineStepUp", 
            Screen = $"StepUpIDRequest - {request?.StepUpRequestId}", 
            Component = $"Request Timestamp is - {request?.RequestTimeStamp}",
            Action = $"Request Status is - {request?.RequestStatusId}" });
       
        return stepUpres;
    }

    public async Task RecordStepUpAsViewed(StepUpRequest request)
    {
        // Only the ID is passed; this ID is what later excludes the request from
        // GetPriorityStepUp.
        await this.stepUpStorage.WriteAsync(request.StepUpRequestId);
    }

    public StepUpJourneyType CurrentJourney { get; set; }

    public event EventHandler<RequestFailedEventArgs> RequestFailed;
}
