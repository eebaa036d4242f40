/*
 * Builds the contact panel's view model from services resolved through App.Services.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class ContactUsPanelView : ContentView
{
    public ContactUsPanelView()
    {
        // The XAML elements are created before the binding context is assigned.
        InitializeComponent();

        var platformService = App.Services.GetService<IPlatformService>();
        var lanmerixApi = App.Services.GetService<ILanmerixApi>();
        var messengerHub = App.Services.GetService<IMessengerHub>();

        // The view model gets the messenger hub, the API client and the platform service.
        BindingContext = new ContactUsPanelViewModel(messengerHub, lanmerixApi, platformService);
    }
}
