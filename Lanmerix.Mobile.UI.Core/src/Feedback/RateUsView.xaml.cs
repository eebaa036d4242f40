/*
 * Whenever the binding context changes, looks up platform, messenger and API services from the
 * app's service container and passes them to the context if it is a RateUsViewModel; any other
 * context is ignored.
 */
using Microsoft.Extensions.DependencyInjection;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Feedback;

namespace Lanmerix.Mobile.UI.Core.Feedback;

public partial class RateUsView
{
    public RateUsView()
    {
        InitializeComponent();
    }
    
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        // Errors are logged as warnings instead of rethrown, so a failed lookup does not break the
        // binding change.
        try
        {
            // GetService returns null for an unregistered service rather than throwing.
            var platformService = App.Services.GetService<IPlatformService>();
            var messengerHub = App.Services.GetService<IMessengerHub>();
            var lanmerixApi = App.Services.GetService<ILanmerixApi>();
            (BindingContext as RateUsViewModel)?.SetServices(platformService, messengerHub, lanmerixApi);
        }
        catch (Exception ex)
        {
            Logger.Warn("Exception setting services for RateUsViewModel");
            Logger.Exception(ex);
        }
    }
}
