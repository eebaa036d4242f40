using Microsoft.Maui.ApplicationModel.Communication;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model;

using System.Threading.Tasks;

public class PaymentDueDateChangeViewModel : PageViewModelBase
{
    public override string AutoTrackedScreenName => "Change payment due date screen";
    private readonly ILanmerixApi api;
    public PaymentDueDateChangeViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
    {
        this.api = api;
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        // A screen view is recorded on every appearance with the action "navigate" instead of the
        // default "Click".
        await PostMiActivity("view-change-payment-date", AutoTrackedScreenName, "navigate");
    }

    /// <summary>
    /// A new command is created on each get; popping the view and logging the tap run concurrently.
    /// </summary>
    public ICommand BackCommand =>
        new LockingAsyncCommand(_ => Task.WhenAll(
            Messenger.BroadcastAsync(new PopViewMessage()),
            PostMiActivity("BackButton", AutoTrackedScreenName)));

    /// <summary>
    /// The tap is logged before the SMS composer opens, so it is recorded even if composing fails
    /// or is cancelled.
    /// </summary>
    public ICommand TextLanmerixCommand => new LockingAsyncCommand(async _ =>
    {
        var smsPhoneNumber = Strings.PaymentDueDateContactDetail;
        var smsText = Strings.PaymentDueDateText;
        await PostMiActivity("change-payment-date-text-cta", "Change payment due date screen CTA");
        await Sms.ComposeAsync(new SmsMessage(smsText, smsPhoneNumber));
    });

    private async Task PostMiActivity(string component, string screen, string action = "Click", string category = "ChangePaymentDueDate")
    {
        // Tracking failures are passed through TryRequest so the screen's own flow carries on.
        await TryRequest(api, async () =>
        {
            await api.PostMiActivity(new Activity
            {
                Category = category,
                Screen = screen,
                Component = component,
                Action = action,
            });
        });
    }
}
