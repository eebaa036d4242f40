/*
 * The route table is built by the same configurator the app uses. It is then flattened into every
 * mapping from modal, single-page and multi-page routes. For each mapping, the view model is
 * resolved from a mock service provider, filled when its callers fill it, and bound to a freshly
 * created page. Any exception, or a Popup modal whose page is not a popup page, becomes a failure
 * string. App.Services is swapped for the mock provider while pages are built and restored in
 * finally, so later tests see the original provider.
 */
using System.Collections.ObjectModel;
using Microsoft.Extensions.DependencyInjection;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Tests.Start;
using Lanmerix.Mobile.UI.Core;
using Lanmerix.Mobile.UI.Core.Routing;
using Lanmerix.Mobile.UI.Model;
using Lanmerix.Mobile.UI.Model.ContactDetails.ChangeOfAddress;

namespace Lanmerix.Mobile.Tests.UICore;

/// <summary>
/// The route table as the app builds it, each of its pages opened with its view model from the
/// mock build's services (the app's services while it runs).
/// </summary>
[Collection("App")]
public class RouteTests(AppHost host)
{
    /// <summary>The view models their callers fill before they open them, filled as those callers do.</summary>
    static readonly Dictionary<Type, Action<object>> openedWith = new()
    {
        [typeof(PopupViewModel)] = vm => ((PopupViewModel)vm).OfferPopUp = OfferPopUpFactory.BuildOfferPopUp(new Productoffer { PopupOfferType = PopupType.CLI }, new ProductDetails()),
        [typeof(ConfirmPaymentViewModel)] = vm => ((ConfirmPaymentViewModel)vm).PaymentCard = new PaymentCard(),
        [typeof(PostLoginMessageInfoViewModel)] = vm => ((PostLoginMessageInfoViewModel)vm).Html = "<p>Message</p>",
        [typeof(ChangeOfAddressChooseAddressViewModel)] = vm => ((ChangeOfAddressChooseAddressViewModel)vm).AddressList = new ObservableCollection<AddressListItem>(),
    };

    [Fact]
    public void Every_route_opens_its_page_with_its_view_model()
    {
        var builder = new RouteConfigBuilder();
        new ExistingCustomerServicingRouteConfigurator().Configure(builder);
        var routes = builder.Build();
        var mappings = routes.ModalPageRoutes.Select(r => r.Mapping)
            .Concat(routes.SinglePageRoutes.Select(r => r.Mapping))
            .Concat(routes.MultiPageRoutes.SelectMany(r => r.Mappings))
            .ToList();
        // Only modal mappings can be popups, and they are picked out by the word Popup in the view
        // model type's name.
        var popups = routes.ModalPageRoutes.Select(r => r.Mapping).Where(m => m.ViewType.Name.Contains("Popup")).ToHashSet();

        // App.Services is a static property set through reflection, so pages created below resolve
        // their services from the mock provider.
        var appServices = typeof(App).GetProperty(nameof(App.Services));
        var appProvider = appServices.GetValue(null);
        using var provider = RegistrationTests.MockBuild().BuildServiceProvider();
        appServices.SetValue(null, provider);
        try
        {
            // ToList runs inside Invoke. Without it the lazy Select would create the pages later,
            // off the UI thread.
            var failures = host.Ui.Invoke(() => mappings.Select(mapping =>
            {
                try
                {
                    // GetRequiredService throws for an unregistered view model, and the catch
                    // below records that as a failure.
                    var viewModel = provider.GetRequiredService(mapping.ViewType);
                    // GetValueOrDefault returns null for view models with no setup, so the
                    // null-conditional skips them.
                    openedWith.GetValueOrDefault(mapping.ViewType)?.Invoke(viewModel);
                    var page = mapping.PageFactory();
                    page.BindingContext = viewModel;
                    // The router shows a modal whose view model's name says Popup as a popup page.
                    return popups.Contains(mapping) && page is not Mopups.Pages.PopupPage ? $"{mapping.ViewType.Name}: {page.GetType().Name} is no popup page" : null;
                }
                catch (Exception e)
                {
                    // GetBaseException reaches the innermost exception, so a constructor error is
                    // not hidden behind its wrapper.
                    return $"{mapping.ViewType.Name}: {e.GetBaseException()}";
                }
            }).Where(f => f != null).ToList());

            // The count check makes sure an empty or half-built table cannot pass with zero
            // failures.
            Assert.True(mappings.Count > 200, $"{mappings.Count} routes");
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
        finally
        {
            appServices.SetValue(null, appProvider);
        }
    }
}
