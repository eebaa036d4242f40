/*
 * Runs a three-question rating prompt on the payment-received screen. Q1 asks whether the user
 * enjoys the app; yes leads to Q2, which offers a store review, and no leads to Q3, which offers
 * the feedback form. Accepting Q2 or Q3 resets to Q1, and declining hides the prompt through
 * IsShowing. The Show setters keep at most one question shown by clearing the other two. The class
 * is built without services, so SetServices must run before any command is used.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Feedback;

public class RateUsViewModel : ViewModelBase
{
    private bool showQ1 = true;
    private bool showQ2;
    private bool showQ3;
    private bool isShowing = true;

    /// <summary>
    /// Filled only through SetServices. PostMiAsync dereferences it without a null check, unlike
    /// platformService and messenger.
    /// </summary>
    public ILanmerixApi Api;
    private IPlatformService platformService;
    private IMessengerHub messenger;

    public RateUsViewModel()
    {
        Q1Positive = new DelegateCommand(async _ =>
        {
            await PostMiAsync("EnjoyingAppYesButton");
            ShowQ2 = true;
        });
        Q1Negative = new DelegateCommand(async _ =>
        {
            await PostMiAsync("EnjoyingAppNoButton");
            ShowQ3 = true;
        });

        Q2Positive = new DelegateCommand(async _ =>
        {
            // When platformService has not been set, a completed task stands in for the store review.
            await Task.WhenAll(PostMiAsync("RateUsYesButton"), platformService?.OpenStoreForReview() ?? Task.CompletedTask);
            Reset();
        });
        Q2Negative = new DelegateCommand(async _ =>
        {
            await PostMiAsync("RateUsNoButton");
            IsShowing = false;
        });

        Q3Positive = new DelegateCommand(async _ =>
        {
            await PostMiAsync("SendFeedbackYesButton");
            messenger?.Broadcast(OpenViewMessage.For<FeedbackViewModel>());
            Reset();
        });
        Q3Negative = new DelegateCommand(async _ =>
        {
            await PostMiAsync("SendFeedbackNoButton");
            IsShowing = false;
        });
    }

    public bool ShowQ1
    {
        get => showQ1;
        set
        {
            // Other questions are cleared only when the value actually changed to true; setting
            // false leaves them as they are.
            if (SetProperty(ref showQ1, value) && value)
            {
                ShowQ2 = false;
                ShowQ3 = false;
            }
        }
    }

    public bool ShowQ2
    {
        get => showQ2;
        set
        {
            if (SetProperty(ref showQ2, value) && value)
            {
                ShowQ1 = false;
                ShowQ3 = false;
            }
        }
    }

    public bool ShowQ3
    {
        get => showQ3;
        set
        {
            if (SetProperty(ref showQ3, value) && value)
            {
                ShowQ1 = false;
                ShowQ2 = false;
            }
        }
    }

    public bool IsShowing
    {
        get => isShowing;
        set => SetProperty(ref isShowing, value);
    }

    public ICommand Q1Negative { get; }
    public ICommand Q1Positive { get; }
    public ICommand Q2Negative { get; }
    public ICommand Q2Positive { get; }
    public ICommand Q3Negative { get; }
    public ICommand Q3Positive { get; }

    /// <summary>
    /// Required before any command runs, since every command first posts an analytics activity
    /// through Api.
    /// </summary>
    public void SetServices(IPlatformService platformService, IMessengerHub messenger, ILanmerixApi api)
    {
        this.platformService = platformService;
        this.messenger = messenger;
        Api = api;
    }

    private void Reset()
    {
        // Setting ShowQ1 already clears the other two when it changes; the explicit assignments
        // also cover the case where ShowQ1 was already true and its setter did nothing.
        ShowQ1 = true;
        ShowQ2 = false;
        ShowQ3 = false;
    }

    /// <summary>
    /// Every answer is logged under the PaymentJourney category and the PaymentReceived screen,
    /// whichever question it belongs to.
    /// </summary>
    private async Task PostMiAsync(string component) =>
        await Api.PostMiActivity(new Activity
        {
            Category = "PaymentJourney",
            Screen = "PaymentReceived",
            Component = component,
            Action = "Click"
        });
}
