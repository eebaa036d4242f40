/*
 * Describes the kinds of offer popup and builds the right one for a product offer. Each subclass
 * fixes its image, button text and analytics prefix. In its constructor, each subclass also stores
 * the offer and prepares the OpenViewMessage that the popup's view button will broadcast.
 * OfferPopUpFactory picks the subclass from the offer's PopupOfferType, and PopupViewModel reads
 * the result through its OfferPopUp property.
 */
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Model.BalanceTransfer;
using Lanmerix.Mobile.UI.Model.CreditLimit;

namespace Lanmerix.Mobile.UI.Model;

public abstract class OfferPopUpDefinition
{
    public OpenViewMessage ViewMessage { get; protected set; }

    public abstract string Image { get; }
    public abstract string ButtonText { get; }

    /// <summary>
    /// Both names come from the subclass prefix: with MiPrefix "Loans" they are "LoansButton" and
    /// "LoansPopUp".
    /// </summary>
    public string MiButtonName => MiPrefix + "Button";
    public string MiScreenName => MiPrefix + "PopUp";
    protected abstract string MiPrefix { get; }

    public Productoffer ProductOffer { get; protected set; }
}

public static class OfferPopUpFactory
{
    /// <summary>
    /// Only the CLI case uses details. Any PopupType other than CLI, BT, MT and LOANS throws
    /// InvalidOperationException.
    /// </summary>
    public static OfferPopUpDefinition BuildOfferPopUp(Productoffer offer, ProductDetails details)
    {
        switch (offer.PopupOfferType)
        {
            case PopupType.CLI:
                return new CliOfferPopUp(offer, details);
            case PopupType.BT:
                return new BtOfferPopUp(offer);
            case PopupType.MT:
                return new MtOfferPopUp(offer);
            case PopupType.LOANS:
                return new LoansOfferPopUp(offer);
            default:
                throw new InvalidOperationException();
        }
    }
}

public class CliOfferPopUp : OfferPopUpDefinition
{
    public override string ButtonText => "Check now";
    public override string Image => "poundUp.png";

    protected override string MiPrefix => "CLI";

    public CliOfferPopUp(Productoffer productProductOffer, ProductDetails productDetails)
    {
        ProductOffer = productProductOffer;
        // The initializer copies the CLI details into the decision view model. A missing new limit
        // becomes 0 and a missing expiry becomes DateTimeOffset.MinValue, while the reference
        // number is copied as is.
        ViewMessage = OpenViewMessage.For<CliDecisionViewModel>(x =>
        {
            x.CliOfferNewCreditLimit = productDetails.CliOfferNewCreditLimit ?? 0;
            x.CliOfferReferenceNumber = productDetails.CliOfferReferenceNumber;
            x.CliOfferExpiryDate = productDetails.CliOfferExpiryDate ?? DateTimeOffset.MinValue;
        });
    }
}

public class BtOfferPopUp : OfferPopUpDefinition
{
    public override string ButtonText => "Set up Balance Transfer";
    public override string Image => "BT.png";

    protected override string MiPrefix => "BalanceTransfer";

    public BtOfferPopUp(Productoffer productProductOffer)
    {
        ProductOffer = productProductOffer;
        // Null is passed as the initializer, so no fields are set on the wizard here, and the same
        // holds for the money transfer and loans popups.
        ViewMessage = OpenViewMessage.For<BalanceTransferWizardViewModel>(null);
    }
}

public class MtOfferPopUp : OfferPopUpDefinition
{
    public override string ButtonText => "Take a look";
    public override string Image => "moneyTransferPopup.png";

    protected override string MiPrefix => "MoneyTransfer";

    public MtOfferPopUp(Productoffer productProductOffer)
    {
        ProductOffer = productProductOffer;
        ViewMessage = OpenViewMessage.For<TransfersViewModel>(null);
    }
}

public class LoansOfferPopUp : OfferPopUpDefinition
{
    public override string ButtonText => "View my offer";
    public override string Image => "pound.png";

    protected override string MiPrefix => "Loans";

    public LoansOfferPopUp(Productoffer productProductOffer)
    {
        ProductOffer = productProductOffer;
        ViewMessage = OpenViewMessage.For<LoansViewModel>(null);
    }
}
