using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model;

/// <summary>
/// Placeholder choice that has no images or text, is never enabled and always yields an amount of
/// 0.
/// </summary>
public class NullChoiceWidget(ProductDetails productDetails) : PaymentChoiceWidget(productDetails)
{
    protected override string SelectedImage => "";
    protected override string InactiveImage => "";
    protected override string DeselectedImage => "";
    public override string Text => "";

    public override PaymentChoice PaymentChoice => PaymentChoice.none;
    protected override bool IsEnabled(ProductDetails productDetails) => false;
    public override int GetAmount(ProductDetails productDetails) => 0;
}
