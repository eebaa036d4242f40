/*
 * Exposes the FAQ web page address from build constants and, each time the page appears, posts a
 * FAQs screen-show analytics activity through the shared API.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.InteractiveFaq;

public class InteractiveFaqWebViewModel : PageViewModelBase
{
    private readonly ILanmerixApi _api;

    public string RedirectURI => BuildData.Instance.Constants.InteractiveFaqWebPageUri;
    
    public InteractiveFaqWebViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
    {
        _api = api;
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        await PostMIActivityAsync(_api, "FAQs", "Screen", "Show", "", "FAQs");
    }
}
