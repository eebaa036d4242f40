/*
 * Runs each time the page appears and decides where the user goes after loading. It asks the
 * e-commerce service for a pending priority step-up request. With no request, it queues the
 * accounts screen, picking the new or the old one by a feature flag. With a request, it marks the
 * journey as not started in the app, posts an activity record, then queues either the timed-out
 * screen or the review screen and hands that screen the request. The whole lookup runs inside the
 * base class's loading-progress wrapper.
 */
using System;
using System.Threading.Tasks;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;
using Lanmerix.Mobile.UI.Model.ECommerce;

namespace Lanmerix.Mobile.UI.Model
{
    public class PreAccountLoadingViewModel : PageViewModelBase
    {
        private readonly IECommerceService eCommerceService;
        private readonly ILanmerixApi api;

        public override string AutoTrackedScreenName => "PreAccountLoading";

        public PreAccountLoadingViewModel(IMessengerHub messenger,
                                          IECommerceService eCommerceService,
                                          ILanmerixApi lanmerixApi)
            : base(messenger)
        {
            this.eCommerceService = eCommerceService;
            this.api =lanmerixApi;
        }

        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();

            // Run the lookup through the base helper with the e-commerce service, so the loading
            // indicator and the request share one wrapper.
            await TryRequestWithLoadingProgress(eCommerceService, async () =>
            {
                 
                PriorityStepUpResponse result = await eCommerceService.GetPriorityStepUp();

                // A null StepUpRequest means nothing is pending, so the user goes straight on to
                // their accounts.
                if (result.StepUpRequest == null)
                {
                    // The NewAccountScreen feature flag picks between the two accounts view
                    // models. Both are queued with no setup action.
                    if (FeatureExtension.IsEnabled(Feature.NewAccountScreen)) {
                        await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<AccountsViewModel>(null));
                    }
                    else
                    {
                        await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<AccountsViewModelOld>(null));
                    }
                }
                else
                {
                    // Set the journey before the activity post and the navigation, so the next
                    // screen can read it.
                    eCommerceService.CurrentJourney = StepUpJourneyType.NotInApp;

                    // The expiry check picks the destination. An expired request goes to the
                    // timed-out screen, and a live one goes to review.
                    if (result.StepUpRequest.HasExpired)
                    {

                        // The activity record puts the remaining seconds, the expiry time, the
                        // request timestamp and the current UTC time into its text fields for this
                        // branch.
                        await api.PostMiActivity(new Activity
                        {
                            Category = "ECommerceNotification - HasExpired",
                            Screen = "Reached PreAccountLoading Screen with Remaining seconds of -" + result?.StepUpRequest?.RemainingSeconds.ToString() + " sec and Expiry Time is -" + result?.StepUpRequest?.ExpiryTime.ToString(),
                            Component = "RequestTimestamp " + result?.StepUpRequest?.RequestTimeStamp.ToString(),
                            Action = "MovingToPaymentRequestTimedOutScreen at -" + DateTime.UtcNow,
                        });

                        // The setup lambda passes the same request object to the new view model
                        // through SetRequest.
                        await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<PaymentRequestTimedOutViewModel>(x => x.SetRequest(result.StepUpRequest)));
                    }
                    else
                    {
                        await api.PostMiActivity(new Activity
                        {
                            Category = "ECommerceNotification - Active",
                            Screen = "Reached PreAccountLoading Screen with Remaining seconds of -" + result?.StepUpRequest?.RemainingSeconds.ToString() + " sec and Expiry Time is -" + result?.StepUpRequest?.ExpiryTime.ToString(),
                            Component ="RequestTimestamp " + result?.StepUpRequest?.RequestTimeStamp.ToString(),
                            Action = "MovingToReviewPaymentRequestScreen at -" + DateTime.UtcNow,
                        });

                        await Messenger.BroadcastAsync(OpenViewMessage.ForQueue<ReviewPaymentRequestViewModel>(x => x.SetRequest(result.StepUpRequest)));
                    }
                }
            });
        }
    }
}
