/*
 * Runs the Payit view models the way the app meets them: the result page is driven through
 * WeakReferenceMessenger, and the web view through its own messenger hub.
 */
using CommunityToolkit.Mvvm.Messaging;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Messages;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.Tests.UICore;

/// <summary>What the app does for the Payit result page: the loader over the page, then the bank's page in the browser.</summary>
[Collection("App")]
public class AppTests(AppHost host)
{
    [Fact]
    public void The_Payit_check_shows_the_loader_and_opens_the_browser() => host.Ui.Invoke(() =>
    {
        // IsLoading starts false, so the assertion can only pass if the "ShowLoader" message
        // turned it on.
        var viewModel = new PayitPaymentResultViewModel(new DefaultMessengerHub(), null) { IsLoading = false };
        host.App.MainPage = new NavigationPage(new ContentPage { BindingContext = viewModel });

        WeakReferenceMessenger.Default.Send("ShowLoader");
        WeakReferenceMessenger.Default.Send(new LaunchBrowserMessage("https://payit.example/miscope2?ParticipantSessionId=1"));

        Assert.True(viewModel.IsLoading);
        // Opened is filled by the AppHost stub of IPlatformService.OpenUri, so this checks that
        // the link reached the platform service.
        Assert.Contains(new Uri("https://payit.example/miscope2?ParticipantSessionId=1"), host.Opened);
    });

    [Fact]
    public void Backgrounding_opens_the_accounts_only_while_the_Payit_web_view_that_sent_the_customer_to_the_browser_is_shown()
    {
        var messenger = new DefaultMessengerHub();
        var opened = new List<OpenViewMessage>();
        messenger.Subscribe<OpenViewMessage>(opened.Add);
        var viewModel = new PayitWebViewViewModel(messenger, null, new UniversalLinkService());

        viewModel.OpenedExternalBrowserCommand.Execute(null);
        // Only this broadcast comes after the browser was opened and before the page disappeared,
        // so exactly one OpenViewMessage is expected.
        messenger.Broadcast(new AppEnteredBackgroundMessage());
        viewModel.OnDisappearingAsync().Wait();
        messenger.Broadcast(new AppEnteredBackgroundMessage());

        Assert.Single(opened);
    }
}
