/*
 * Runs a popup that tells the customer about persistent debt. It records a "Show" activity before
 * the base appearing logic. Its view-plan command opens the repayment plan page, carrying
 * LoanBalance across, and records a click at the same time. The close command only records a
 * click.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.PersistentDebt;

public class PersistentDebtPopupViewModel : PageViewModelBase
{
    private readonly ILanmerixApi api;

    public override string AutoTrackedScreenName => "PersistentDebtPopup";

    public PersistentDebtPopupViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
    {
        this.api = api;
    }

    public override async Task OnAppearingAsync()
    {
        // The activity is awaited before the base appearing logic, so the show event is sent
        // first.
        await PostMiActivity(component: "Screen", action: "Show");
        await base.OnAppearingAsync();
    }

    /// <summary>
    /// Has no change notification. The caller sets it before the popup is used, and
    /// ViewYourRepaymentPlanCommand copies it to the next page.
    /// </summary>
    public int LoanBalance { get; set; }

    public ICommand ViewYourRepaymentPlanCommand => new LockingAsyncCommand(async _ =>
    {
        await Task.WhenAll(
            Messenger.BroadcastAsync(OpenViewMessage.For<YourRepaymentPlanPageViewModel>(x =>
            {
                x.LoanBalance = LoanBalance;
            })),
            PostMiActivity(component: "ViewYourPlanButton"));
    });

    public ICommand CloseCommand => new LockingAsyncCommand(async _ =>
    {
        await PostMiActivity(component: "CloseButton");
    });

    /// <summary>
    /// Builds an activity in the "PersistentDebt" category under the "PersistentDebtPopup" screen
    /// name. The action defaults to "Click".
    /// </summary>
    private async Task PostMiActivity(
        string component,
        string action = "Click",
        string description = "")
    {
        var activity = new Activity
        {
            Category = "PersistentDebt",
            Screen = this.AutoTrackedScreenName,
            Component = component,
            Action = action,
            Description = description
        };

        await api.PostMiActivity(activity);
    }
}
