/*
 * This code-behind keeps a payment-choice page's cards in step with a PaymentDecisionViewModel.
 * When the binding context changes, it subscribes a PropertyChanged handler that does four things:
 * greys or restores the statement card, highlights the card for the chosen payment type, formats
 * the custom amount, and recomputes totals for the minimum-plus option. OnAppearing first
 * normalises the placeholder text and calls UnSelectAll, which clears the highlights and resets
 * view-model state. It then re-raises notifications so the handler re-applies the current
 * selection on top of that reset.
 */
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

namespace Lanmerix.Mobile.UI.Core.PaymentJourney;

public partial class PaymentDecisionPage : LanmerixContentPage
{
    /// <summary>
    /// This is null whenever BindingContext is not a PaymentDecisionViewModel, so callers guard it
    /// with null checks or null-conditional access.
    /// </summary>
    private PaymentDecisionViewModel? ViewModel => BindingContext as PaymentDecisionViewModel;

    public PaymentDecisionPage()
    {
        InitializeComponent();
    }
    
    protected override void OnAppearing()
    {
        base.OnAppearing();
        
        // If the text still shows the placeholder, a CustomAmount choice has no entered value, so
        // the choice falls back to None before the cards are redrawn.
        if (ViewModel?.CustomAmountText == "Enter amount")
        {
            if(ViewModel?.ChosenPaymentType == ChosenPaymentType.CustomAmount.ToString())
            {
                ViewModel.ChosenPaymentType = ChosenPaymentType.None.ToString();
            }
        }
        
        // Empty text is replaced with the placeholder, so the comparison above can match on a
        // later appearance.
        if(ViewModel != null && string.IsNullOrEmpty(ViewModel.CustomAmountText))
            ViewModel.CustomAmountText = "Enter amount";

        // UnSelectAll sets CanContinue to false and restores the placeholder text. Re-raising
        // ChosenPaymentType below makes the handler highlight the selected card again and, for any
        // choice other than None, set CanContinue back to true.
        UnSelectAll();
        if (!string.IsNullOrEmpty(ViewModel?.ChosenPaymentType))
        {
            ViewModel.TriggerPropChanged(nameof(ViewModel.ChosenPaymentType));
            // Re-raising CustomAmount makes the handler re-format the text that UnSelectAll
            // overwrote, but only when the amount is above zero.
            if (ViewModel.ChosenPaymentType == ChosenPaymentType.CustomAmount.ToString())
                ViewModel.TriggerPropChanged(nameof(ViewModel.CustomAmount));
            // UnSelectAll reset MinAmountToShow to MinAmount alone, so this notification lets the
            // handler add the additional amount back.
            ViewModel.TriggerPropChanged(nameof(ViewModel.MinAdditionalPlusAmount));
        }
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        if (ViewModel == null) return;
        // Properties set inside this handler are the same view model's observable state, so the
        // order of assignments here matches what the page shows.
        ViewModel.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(ViewModel.StatementBalanceEnabled))
            {
                if (ViewModel != null && !ViewModel.StatementBalanceEnabled)
                {
                    StmtCard.PrimaryDescFontColor = Color.FromHex("#C3C8CC");
                    StmtCard.CardColor = Color.FromHex("#F9F9F9");
                    StmtCard.CardBorderColor = Color.FromHex("#EEEFF0");
                }
                else
                {
                    StmtCard.PrimaryDescFontColor = Color.FromHex("#172934");
                    StmtCard.CardColor = Color.FromHex("#F3F4F5");
                    StmtCard.CardBorderColor = Color.FromHex("#F3F4F5");
                }
            }
            
            if (e.PropertyName == nameof(ViewModel.ChosenPaymentType))
            {
                UnSelectAll();
                ChosenPaymentType chosenPaymentType;
                // An empty or "None" choice disables continuing and restores the placeholder. Any
                // other string is parsed with Enum.TryParse, and if parsing fails, the out value
                // is the enum's default, which then drives the switch.
                if (string.IsNullOrEmpty(ViewModel.ChosenPaymentType) || ViewModel.ChosenPaymentType == ChosenPaymentType.None.ToString())
                {
                    ViewModel.CanContinue = false;
                    chosenPaymentType = ChosenPaymentType.None;
                    ViewModel.CustomAmountText = "Enter amount";
                }
                else
                {
                    ViewModel.CanContinue = true;
                    Enum.TryParse(ViewModel.ChosenPaymentType, out chosenPaymentType);
                }
                // A selected card gets a green fill and border. MinPaymentPlus reuses MinPayCard
                // and retitles it, and UnSelectAll restores the plain "Minimum payment" title.
                switch (chosenPaymentType)
                {
                    case ChosenPaymentType.Incollection:
                        IncolCard.CardColor = Color.FromHex("#F4F9ED");
                        IncolCard.CardBorderColor = Color.FromHex("#8EC34A");
                        break;

                    case ChosenPaymentType.CustomAmount:
                        CustomCard.CardColor = Color.FromHex("#F4F9ED");
                        CustomCard.CardBorderColor = Color.FromHex("#8EC34A");
                        break;

                    case ChosenPaymentType.FullPayment:
                        FullAmtCard.CardColor = Color.FromHex("#F4F9ED");
                        FullAmtCard.CardBorderColor = Color.FromHex("#8EC34A");
                        break;
                    
                    case ChosenPaymentType.MinPayment:
                        MinPayCard.CardColor = Color.FromHex("#F4F9ED");
                        MinPayCard.CardBorderColor = Color.FromHex("#8EC34A");
                        break;

                    case ChosenPaymentType.StatementBal:
                        StmtCard.CardColor = Color.FromHex("#F4F9ED");
                        StmtCard.CardBorderColor = Color.FromHex("#8EC34A");
                        break;
                    
                    case ChosenPaymentType.MinPaymentPlus:
                        MinPayCard.CardColor = Color.FromHex("#F4F9ED");
                        MinPayCard.CardBorderColor = Color.FromHex("#8EC34A");
                        MinPayCard.Title = "Minimum payment (additional amount)";
                        break;
                }
            }

            if (e.PropertyName == nameof(ViewModel.CustomAmount))
            {
                // Zero or negative amounts leave the text unchanged. A positive amount is
                // formatted in GBP with "N2", giving two decimal places.
                if (ViewModel.CustomAmount > 0)
                    ViewModel.CustomAmountText = CurrencyFormatter.FormatAmount(ViewModel.CustomAmount, Currency.GBP,
                        format: "N2");
            }

            if (e.PropertyName == nameof(ViewModel.MinAdditionalPlusAmount) ||
                e.PropertyName == nameof(ViewModel.MinAmount))
            {
                // Example: MinAmount 25 with an additional 10 gives TotalAmount and
                // MinAmountToShow of 35. An empty choice string still passes the check below,
                // because only "None" is excluded.
                if (ViewModel.MinAdditionalPlusAmount > 0)
                {
                    if (ViewModel.ChosenPaymentType !=
                        ChosenPaymentType.None.ToString())
                    {
                        ViewModel.TotalAmount = ViewModel.MinAmount + ViewModel.MinAdditionalPlusAmount;
                        ViewModel.MinAmountToShow = ViewModel.MinAmount + ViewModel.MinAdditionalPlusAmount;
                    }
                }
            }
            
        };
    }

    /// <summary>
    /// All cards return to neutral colours here, except the statement card, whose look depends on
    /// StatementBalanceEnabled, matching the colours the handler applies.
    /// </summary>
    private void UnSelectAll()
    {
        IncolCard.CardColor = Color.FromHex("#F3F4F5");
        IncolCard.CardBorderColor = Color.FromHex("#F3F4F5");
        
        CustomCard.CardColor = Color.FromHex("#F3F4F5");
        CustomCard.CardBorderColor = Color.FromHex("#F3F4F5");
        
        MinPayCard.CardColor = Color.FromHex("#F3F4F5");
        MinPayCard.CardBorderColor = Color.FromHex("#F3F4F5");
        MinPayCard.Title = "Minimum payment";
        
        FullAmtCard.CardColor = Color.FromHex("#F3F4F5");
        FullAmtCard.CardBorderColor = Color.FromHex("#F3F4F5");

        if (ViewModel != null && !ViewModel.StatementBalanceEnabled)
        {
            StmtCard.PrimaryDescFontColor = Color.FromHex("#C3C8CC");
            StmtCard.CardColor = Color.FromHex("#F9F9F9");
            StmtCard.CardBorderColor = Color.FromHex("#EEEFF0");
        }
        else
        {
            StmtCard.PrimaryDescFontColor = Color.FromHex("#172934");
            StmtCard.CardColor = Color.FromHex("#F3F4F5");
            StmtCard.CardBorderColor = Color.FromHex("#F3F4F5");
        }

        // Card colours are reset even without a view model, but this view-model state is reset
        // only when one is bound.
        if (ViewModel == null) return;
        
        ViewModel.ShowMinPlusCard = false;
        ViewModel.CustomAmountText = "Enter amount";
        ViewModel.MinAmountToShow = ViewModel.MinAmount;
        ViewModel.CanContinue = false;
    }
}
