/*
 * Turns the final state of a Payit payment wizard into the view model for its result screen.
 * GetResultModel switches on the wizard's State and creates the matching result view model,
 * passing it the messenger, the API and the wizard view model itself. It then awaits
 * PayitResultBuilder.Construct on that model before handing it back. Several states share one
 * screen type. Every branch follows the same create, construct and return order, so a caller only
 * receives a model once Construct has completed.
 */
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model;

public static class PayitResultFactory
{
    /// <summary>
    /// Maps the wizard state to its result screen and initialises it before returning. Unknown
    /// states are treated as technical errors.
    /// </summary>
    public static async Task<PayitResultViewmodel> GetResultModel(ILanmerixApi api, IMessengerHub messenger, PayitPaymentWizardViewModel ViewModel)
    {
        // One builder is created per call and applied to whichever model the switch picks.
        var builder = new PayitResultBuilder();
        PayitResultViewmodel ResultModel;
        // State is read once here, so the chosen screen matches the wizard state at the moment of
        // the call.
        switch (ViewModel.State)
        {
            case PayitPaymentStatus.Approved:
                ResultModel = new PayitApprovedViewModel(messenger, api, ViewModel);
                // Construct is awaited before the return, so any exception it throws reaches the
                // caller and no model is returned.
                await builder.Construct(ResultModel);
                return ResultModel;
            case PayitPaymentStatus.Rejected:
                ResultModel = new PayitRejectedViewModel(messenger, api, ViewModel);
                await builder.Construct(ResultModel);
                return ResultModel;
            // A rejection with a payment still pending is shown as not processed.
            case PayitPaymentStatus.RejectedPendingPayment:
            case PayitPaymentStatus.PaymentNotTaken:
                ResultModel = new PayitNotProcessedViewModel(messenger, api, ViewModel);
                await builder.Construct(ResultModel);
                return ResultModel;
            // Pending approvals and duplicates are shown as status unknown, because the outcome
            // cannot be confirmed.
            case PayitPaymentStatus.ApprovedPendingCompletion:
            case PayitPaymentStatus.DuplicatePayment:
                ResultModel = new PayitStatusUnknownViewModel(messenger, api, ViewModel);
                await builder.Construct(ResultModel);
                return ResultModel;
            case PayitPaymentStatus.CustomerAbortedJourney:
                ResultModel = new PayitCustomerAbortedJourneyViewModel(messenger, api, ViewModel);
                await builder.Construct(ResultModel);
                return ResultModel;
            case PayitPaymentStatus.TechnicalError:
                ResultModel = new PayitTechnicalErrorViewModel(messenger, api, ViewModel);
                await builder.Construct(ResultModel);
                return ResultModel;
            case PayitPaymentStatus.OtherError:
                ResultModel = new PayitOtherErrorViewModel(messenger, api, ViewModel);
                await builder.Construct(ResultModel);
                return ResultModel;
            // This branch repeats the TechnicalError branch above, so both lead to the same
            // screen.
            default:
                ResultModel = new PayitTechnicalErrorViewModel(messenger, api, ViewModel);
                await builder.Construct(ResultModel);
                return ResultModel;
        }
    }
}
