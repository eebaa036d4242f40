/*
 * Builds UI.Core XAML on the app's UI thread: every XAML type in the App assembly that has a
 * parameterless constructor must construct, and one money transfer page must render its fee text.
 */
using System.Reflection;
using Lanmerix.Mobile.UI.Core;
using Microsoft.Maui.Controls.Xaml;

namespace Lanmerix.Mobile.Tests.UICore;

[Collection("App")]
public class PageTests(AppHost host)
{
    /// <summary>Every page, view, cell and dictionary written in XAML inflates with the app's resources.</summary>
    [Fact]
    public void Every_XAML_type_can_be_created()
    {
        // Keeps the types with XamlFilePathAttribute that can be built with no arguments, and
        // leaves out App, since the fixture already holds one.
        var types = typeof(App).Assembly.GetTypes()
            .Where(t => t.GetCustomAttribute<XamlFilePathAttribute>() != null && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null && t != typeof(App))
            .ToList();
        var failures = host.Ui.Invoke(() => types.Select(type =>
        {
            // Activator wraps constructor errors in TargetInvocationException, so the inner
            // message names the real fault; every failure is gathered into one report.
            try { Activator.CreateInstance(type); return null; }
            catch (Exception e) { return $"{type.Name}: {(e.InnerException ?? e).Message}"; }
        }).Where(f => f != null).ToList());

        // The count keeps an empty type list from passing.
        Assert.True(types.Count > 150, $"{types.Count} XAML types");
        Assert.True(failures.Count == 0, string.Join("\n", failures));
    }

    /// <summary>A standard-rate money transfer offer states its minimum fee in pounds, not its fee rate.</summary>
    [Fact]
    public void The_standard_money_transfer_offer_states_the_minimum_fee() => host.Ui.Invoke(() =>
    {
        var offer = new Lanmerix.Mobile.UI.Model.MoneyTransfer.SetupYourMoneyTransferInfoViewModel(new Lanmerix.Mobile.Common.DefaultMessengerHub(), null) { Fee = 5 };
        var page = new Lanmerix.Mobile.UI.Core.MoneyTransfer.SetupYourMoneyTransferInfo(offer);

        var texts = page.GetVisualTreeDescendants().OfType<Label>().Select(l => l.FormattedText?.ToString()).ToList();
        Assert.Contains("Subject to a minimum fee of £3", texts);
    });
}
