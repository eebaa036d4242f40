using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model;

public class PaymentErrorViewModel: PageViewModelBase
{
    private readonly ILanmerixApi api;

    public override string AutoTrackedScreenName => "PaymentError";

    public PaymentErrorViewModel(IMessengerHub messenger, ILanmerixApi lanmerixApi)
    : base(messenger)
    {
        this.api = lanmerixApi;
    }

    public ICommand CloseCommand => new LockingAsyncCommand(async _ =>
    {
        // Logging and navigation run together; the TopUpInitiatePayment feature picks which
        // accounts screen opens.
        await Task.WhenAll(
            PostMiActivityAsync("CloseButton"),
            FeatureExtension.IsEnabled(Feature.TopUpInitiatePayment)
                ? Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>())
                : Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModelOld>()));
    });

    /// <summary>
    /// Unlike the other screens, this call is not wrapped in TryRequest, so an API failure faults
    /// the close command.
    /// </summary>
    private Task PostMiActivityAsync(string component, string action = "Click", string description = "") => api.PostMiActivity(new Activity()
    {
        Category = "PaymentJourney",
        Screen = AutoTrackedScreenName,
        Component = component,
        Action = action,
        Description = description
    });
}
