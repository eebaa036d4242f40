/*
 * Backs the help page of the promise-to-pay flow. Its three commands dial a fixed telephone
 * number, open an enquiry web address, or go back, and each one also posts an activity record
 * through the API. PostMIActivity builds every record with the same category and screen, so only
 * the component, action and description change.
 */
namespace Lanmerix.Mobile.UI.Model.PromiseToPayV2;

using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using System.Threading.Tasks;
using System.Windows.Input;

public class PTPHelpViewModel : PageViewModelBase
{
    private readonly ILanmerixApi Api;
    private readonly IPlatformService platformService;
    private readonly string CALL_LANMERIX_COLLECTION_NUMBER = "tel:+441632960000";
    
    public PTPHelpViewModel(IPlatformService platformService, ILanmerixApi api, IMessengerHub messengerHub) : base(messengerHub)
    {
        this.platformService = platformService;
        Api = api;
    }

    /// <summary>
    /// The property is expression-bodied, so each read builds a new command. The activity post is
    /// awaited before the dialler opens, so if the post fails the call is not placed.
    /// </summary>
    public ICommand CallLanmerixCommand => new LockingAsyncCommand(
        async _ =>
        {
            await PostMIActivity("CallLanmerix");
            
            platformService.OpenTelephoneNumber(CALL_LANMERIX_COLLECTION_NUMBER);
        });

    public ICommand BackCommand => new LockingAsyncCommand(_ =>
        Task.WhenAll(
            Messenger.BroadcastAsync(new PopViewMessage()),
            PostMIActivity("BackButton")
        ));

    /// <summary>
    /// Action defaults to Click, so callers pass only the component for an ordinary tap.
    /// </summary>
    public Task PostMIActivity(string component, string action = "Click", string? description = null)
    {
        var activity = new Activity
        {
            Category = "PromiseToPay",
            Screen = "NeedHelp?",
            Component = component,
            Action = action,
            Description = description
        };

        return Api.PostMiActivity(activity);
    }
    
    public ICommand CallChargeandOpeninghoursCommand => new LockingAsyncCommand(async _ =>
    {
        await PostMIActivity("HttpLink", "Click", Common.BuildData.Instance.Constants.EnquiryUri);    

        await platformService.OpenUri(new Uri(Common.BuildData.Instance.Constants.EnquiryUri));
    });

}
