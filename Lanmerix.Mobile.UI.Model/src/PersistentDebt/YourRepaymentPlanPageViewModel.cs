/*
 * Runs the repayment plan page, which shows LoanBalance as passed in from the persistent debt
 * popup. Each time the page appears, it posts a "Show" activity and records a persistent "visited"
 * flag, running both at once. The flag lives in a device-specific storage file and is only written
 * the first time, when it is empty.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.PersistentDebt;

public class YourRepaymentPlanPageViewModel : PageViewModelBase
{
    private readonly IPersistentStorage persistentStorage;
    private readonly IPlatformService platform;
    private readonly ILanmerixApi api;
    private int loanBalance;

    public YourRepaymentPlanPageViewModel(IMessengerHub messenger, IPersistentStorage persistentStorage, IPlatformService platform, ILanmerixApi api) : base(messenger)
    {
        this.persistentStorage = persistentStorage;
        this.platform = platform;
        this.api = api;
    }

    public override string AutoTrackedScreenName => "YourRepaymentPlan";

    /// <summary>
    /// Raises a change notification through SetProperty, so a value set after the page is bound
    /// still updates the view.
    /// </summary>
    public int LoanBalance { get => loanBalance; set => SetProperty(ref loanBalance, value); }

    public override async Task OnAppearingAsync()
    {
        // Tracking and the flag update do not depend on each other, so they run concurrently. The
        // base appearing logic runs only after both finish.
        await Task.WhenAll(
            PostMiActivity(component: "Screen", action: "Show"),
            UpdateVisitedFlag());

        await base.OnAppearingAsync();
    }

    /// <summary>
    /// Opens the "MoreMenuFlags.dat" store with the device fingerprint, reads the
    /// "PersistentDebtVisited" key, and only when it is null or empty sets it to "visited".
    /// </summary>
    private async Task UpdateVisitedFlag()
    {
        string fingerPrint = platform.DeviceFingerprint;
        await persistentStorage.OpenAsync("MoreMenuFlags.dat", fingerPrint);

        var flagValue = await persistentStorage.GetDataAsync<string>("MoreMenuFlags.dat", "PersistentDebtVisited");
        if (String.IsNullOrEmpty(flagValue))
        {
            await persistentStorage.PutDataAsync("MoreMenuFlags.dat", "PersistentDebtVisited", "visited");
            // PutDataAsync alone does not save the change. WriteAsync with the same fingerprint
            // persists it, and it is skipped when the flag was already set.
            await persistentStorage.WriteAsync("MoreMenuFlags.dat", fingerPrint);
        }
    }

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
