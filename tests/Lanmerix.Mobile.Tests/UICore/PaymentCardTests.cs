using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.Tests.UICore;

[Collection("App")]
public class PaymentCardTests(AppHost host)
{
    /// <summary>Each card layout shows the title and description the page sets on the card, also when they change later.</summary>
    [Theory]
    [InlineData(nameof(PaymentCard.IsCardWithActionIcon))]
    [InlineData(nameof(PaymentCard.IsPlainCard))]
    [InlineData(nameof(PaymentCard.IsPaymentDueCard))]
    [InlineData(nameof(PaymentCard.IsHighlightCardWithIcon))]
    public void A_card_shows_the_title_and_description_the_page_sets(string layout) => host.Ui.Invoke(() =>
    {
        var card = new PaymentCard { Title = "Pay by bank", PrimaryDesc = "Fast and secure" };
        typeof(PaymentCard).GetProperty(layout)!.SetValue(card, true);
        card.PrimaryDesc = "No card details";

        var texts = card.GetVisualTreeDescendants().OfType<Label>().Select(l => l.Text).ToList();
        Assert.Contains("Pay by bank", texts);
        Assert.Contains("No card details", texts);
    });
}
