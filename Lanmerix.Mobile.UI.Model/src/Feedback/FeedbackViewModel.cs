/*
 * Backs the feedback form: it counts the typed characters against a 25-character minimum and a
 * 350-character maximum, and exposes a counter text, three remaining-level flags and a send gate,
 * all derived from FeedbackText. Sending looks up the single product to get its type, posts the
 * feedback with it, then opens the confirmation page.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Feedback;

public class FeedbackViewModel : PageViewModelBase
{
    private readonly ILanmerixApi api;
    private string feedbackText;

    public FeedbackViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
    {
        this.api = api;
        // The listed properties are computed from FeedbackText and hold no state of their own, so
        // they are tied to its change notification.
        ForwardChangeEvent(nameof(FeedbackText),
            nameof(RemainingString),
            nameof(IsRemainingLow),
            nameof(IsRemainingHigh),
            nameof(IsRemainingNone),
            nameof(CanSend));
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        // Re-announces CanSend on each appearance so the send button reflects whatever text is
        // already held.
        OnPropertyChanged(nameof(CanSend));
    }

    private int characterCount => FeedbackText?.Length ?? 0;
    private int minCharacters => 25;
    private int charactersRemaining => MaxCharacters - characterCount;
    private int remainingLowThreshold => 30;

    public int MaxCharacters => 350;

    /// <summary>
    /// Below the minimum it shows the minimum instead. For example, 10 characters gives the minimum
    /// message with 25, and 330 characters gives the remaining message with 20.
    /// </summary>
    public string RemainingString => characterCount >= minCharacters
        ? string.Format(Strings.FeedbackRemainingWarning, charactersRemaining)
        : string.Format(Strings.FeedbackMinimumWarning, minCharacters);

    public bool IsRemainingHigh => charactersRemaining > remainingLowThreshold;

    /// <summary>
    /// The three levels never overlap. At 330 characters, 20 remain, so only Low is true; at 350 or
    /// more, 0 or fewer remain, so only None is true.
    /// </summary>
    public bool IsRemainingLow => charactersRemaining <= remainingLowThreshold && !IsRemainingNone;

    public bool IsRemainingNone => charactersRemaining <= 0;

    public bool CanSend => characterCount >= minCharacters;

    public string FeedbackText
    {
        get => feedbackText;
        set => SetProperty(ref feedbackText, value);
    }

    public ICommand SendCommand => new AsyncCommand(_ =>
    {
        // A short message returns a completed task without sending anything.
        if (!CanSend)
            return Task.FromResult(0);

        return TryRequestWithLoadingProgress(api, async () =>
        {
            // The product details are fetched first because the submission needs their
            // ProductType.
            var productId = await LanmerixApiSingleProduct.GetSingleProductId(api);
            var productDetails = await api.GetProductDetails(productId).TryGetResult();

            await api.PostFeedback(
                new FeedbackSubmission
                {
                    Message = FeedbackText,
                    ProductType = productDetails.ProductType,
                }).TryGetResult();

            await ShowPage<FeedbackReceivedViewModel>();
        });
    });

    public override string AutoTrackedScreenName => "Feedback";
}
