/*
 * Backs the locked-PIN screen: it logs analytics activity on appearing and on button presses, and
 * it leaves or moves forward by broadcasting navigation messages. HasOverLimit decides how many
 * earlier pages are removed on the way out and how many the PIN view is told to treat as previous,
 * so it must be set before the commands are read.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model;

public class PinLockedViewModel : PageViewModelBase
{
    readonly ILanmerixApi api;

    public PinLockedViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
    {
        this.api = api;
    }

    public bool HasOverLimit { get; set; }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();

        await PostMiActivity("Screen", "Show", "ViewPIN");
    }

    /// <summary>
    /// The command is built on each read, so HasOverLimit is checked at that moment. True sends two
    /// RemovePreviousPageMessage broadcasts and false sends one, each alongside a PopViewMessage
    /// and a click record, all started together under Task.WhenAll.
    /// </summary>
    public ICommand CloseCommand => HasOverLimit ?
        new LockingAsyncCommand(_ => Task.WhenAll(Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
            Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
            Messenger.BroadcastAsync(new PopViewMessage()),
            PostMiActivity("CloseButton", "Click", "ViewPIN"))) :
        new LockingAsyncCommand(_ => Task.WhenAll(Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
            Messenger.BroadcastAsync(new PopViewMessage()),
            PostMiActivity("CloseButton", "Click", "ViewPIN")));

    public ICommand ViewPinCommand => new LockingAsyncCommand(async _ =>
    {
        await PostMiActivity("ViewPINButton", "Click", "ViewPIN");

        // Mirrors the close commands: the PIN view gets 2 previous pages when HasOverLimit is
        // true, otherwise 1.
        if (HasOverLimit)
            await ShowPage<ViewPinViewModel>(x => x.PreviousPageCount = 2);
        else
            await ShowPage<ViewPinViewModel>(x => x.PreviousPageCount = 1);
    });

    /// <summary>
    /// Sends the same messages and the same CloseButton record as CloseCommand.
    /// </summary>
    public ICommand BackCommand => HasOverLimit ?
       new LockingAsyncCommand(_ => Task.WhenAll(Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
           Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
           Messenger.BroadcastAsync(new PopViewMessage()),
           PostMiActivity("CloseButton", "Click", "ViewPIN"))) :
       new LockingAsyncCommand(_ => Task.WhenAll(Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
           Messenger.BroadcastAsync(new PopViewMessage()),
           PostMiActivity("CloseButton", "Click", "ViewPIN")));

    /// <summary>
    /// Every record uses the LockedPIN screen, and the call runs through the base TryRequest with
    /// the api.
    /// </summary>
    async Task PostMiActivity(string component, string action = "Click", string category = "ViewPIN")
    {
        await TryRequest(api, async () =>
        {
            await api.PostMiActivity(new Activity
            {
                Category = category,
                Screen = "LockedPIN",
                Component = component,
                Action = action
            });
        });
    }
}
