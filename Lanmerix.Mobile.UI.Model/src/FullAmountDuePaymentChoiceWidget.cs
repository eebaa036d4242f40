namespace Lanmerix.Mobile.UI.Model;

using Lanmerix.Mobile.Common.Domain;

/// <summary>
/// Payment choice that pays the full amount due, which is taken from the recommended payment amount
/// rather than the full balance.
/// </summary>
public class FullAmountDuePaymentChoiceWidget(ProductDetails productDetails) : PaymentChoiceWidget(productDetails)
{
    protected override string SelectedImage => "totalAmountDueSelected";
    protected override string InactiveImage => "totalAmountDueDeselectedInactive";
    protected override string DeselectedImage => "totalAmountDueDeselected";
    public override string Text => "Full amount\ndue";

    public override PaymentChoice PaymentChoice => PaymentChoice.FullAmountDue;
    /// <summary>
    /// Enabled only when the recommended amount is above 1, so a value of 0 or 1 leaves this choice
    /// inactive.
    /// </summary>
    protected override bool IsEnabled(ProductDetails productDetails) => productDetails.RecommendedPaymentAmount > 1;
    public override int GetAmount(ProductDetails productDetails) => productDetails.RecommendedPaymentAmount;
}
