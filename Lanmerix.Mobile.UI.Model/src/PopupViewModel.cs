/*
 * Shows an offer popup described by an OfferPopUpDefinition. It takes its image, button text,
 * product offer and analytics screen name from that definition, and posts analytics activity when
 * it appears and when its buttons are pressed.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model;

public class PopupViewModel : PageViewModelBase
{
    readonly ILanmerixApi api;

    public override string? AutoTrackedScreenName => OfferPopUp.MiScreenName;
    /// <summary>
    /// Must be set before the page binds or appears, since every derived property reads it.
    /// </summary>
    public OfferPopUpDefinition OfferPopUp { get; set; }
    public Productoffer ProductOffer => OfferPopUp.ProductOffer;

    public string OnViewBtn => OfferPopUp.ButtonText;

    public string ImageSrc => OfferPopUp.Image;

    public PopupViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
    {
        this.api = api;
    }

    public override async Task OnAppearingAsync()
    {
        await PostMiActivity("Screen", "Show");
        await base.OnAppearingAsync();
    }

    public ICommand OnViewCommand =>
        new LockingAsyncCommand(async _ =>
        {
            // The click record and the broadcast of the definition's ViewMessage start together,
            // and the command completes when both finish.
            await Task.WhenAll(PostMiActivity(OfferPopUp.MiButtonName, "Click"), Messenger.BroadcastAsync(OfferPopUp.ViewMessage));
        });

    public ICommand CloseCommand =>
        new LockingAsyncCommand(async _ =>
        {
            await PostMiActivity("CloseButton");
        });

    /// <summary>
    /// Records go under the GenericPopup category with the definition's screen name, for example
    /// CLIPopUp.
    /// </summary>
    async Task PostMiActivity(string component, string action = "Click", string description = "")
    {
        await api.PostMiActivity(new Activity
        {
            Category = "GenericPopup",
            Screen = AutoTrackedScreenName,
            Component = component,
            Action = action,
            Description = description
        });
    }
}
