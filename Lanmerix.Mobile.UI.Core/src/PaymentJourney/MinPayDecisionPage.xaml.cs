/*
 * Code-behind for a page where the user picks between paying the minimum or the minimum plus an
 * extra amount, kept in step with its view model. On appearing, it seeds the extra-amount label
 * and sets the total from the minimum plus any positive extra. Once a view model is bound, a
 * property-changed handler enables Continue for the chosen payment type, clears both cards and
 * highlights the chosen one. It also writes a positive extra amount, formatted, into the label.
 */
using System;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Model.PaymentJourneyModels;

namespace Lanmerix.Mobile.UI.Core.PaymentJourney;

public partial class MinPayDecisionPage : LanmerixContentPage
{
    /// <summary>
    /// Null when there is no binding context or it is another type, so each handler checks it
    /// before use.
    /// </summary>
    private MinPaymentDecisionViewModel? ViewModel => BindingContext as MinPaymentDecisionViewModel;
    public MinPayDecisionPage()
    {
        InitializeComponent();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        if(ViewModel is not null)
        {
            if (string.IsNullOrEmpty(ViewModel.AdditionalAmountText))
            {
                ViewModel.AdditionalAmountText = "+ Additional amount";
            }
            // Only a positive extra counts: a minimum of 25 with an extra of 0 gives a total of
            // 25, and with an extra of 10 gives 35.
            if (ViewModel.AdditionalAmount > 0)
            {
                ViewModel.TotalAmount = ViewModel.MinAmount + ViewModel.AdditionalAmount;
            }
            else
            {
                ViewModel.TotalAmount = ViewModel.MinAmount;
            }
        }
    }
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        if (ViewModel is null)
        {
            return;
        }
        ViewModel.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(ViewModel.ChosenPaymentType))
            {
                ChosenPaymentType cType;

                // An empty choice disables Continue and restores the placeholder label, and both
                // cards are still cleared below.
                if (string.IsNullOrEmpty(ViewModel.ChosenPaymentType))
                {
                    ViewModel.CanContinue = false;
                    cType = ChosenPaymentType.None;
                    ViewModel.AdditionalAmountText = "+ Additional amount";
                }
                else
                {
                    ViewModel.CanContinue = true;
                    // If parsing fails, cType holds default(ChosenPaymentType) while Continue
                    // stays enabled.
                    Enum.TryParse(ViewModel.ChosenPaymentType, out cType);
                }

                // Clearing both cards first leaves only the matching case below to highlight one.
                UnSelectAll();

                switch (cType)
                {
                    case ChosenPaymentType.MinPayment:
                        MinPaymentCard.CardColor = Color.FromHex("#F4F9ED");
                        MinPaymentCard.CardBorderColor = Color.FromHex("#8EC34A");
                        // Choosing the plain minimum discards any extra amount and restores the
                        // placeholder label.
                        ViewModel.AdditionalAmountText = "+ Additional amount";
                        ViewModel.HasAdditionalAmount = false;
                        ViewModel.AdditionalAmount = 0;
                        break;
                    case ChosenPaymentType.MinPaymentPlus:
                        CustomCard.CardColor = Color.FromHex("#F4F9ED");
                        CustomCard.CardBorderColor = Color.FromHex("#8EC34A");
                        break;
                }

            }
            if (e.PropertyName == nameof(ViewModel.AdditionalAmount))
            {
                // Setting the amount back to zero leaves the previous label unchanged here.
                if (ViewModel.AdditionalAmount > 0)
                {
                    ViewModel.AdditionalAmountText = "+ " + CurrencyFormatter.FormatAmount(ViewModel.AdditionalAmount);
                }
            }
        };
    }

    /// <summary>
    /// The unselected state paints the fill and border of both cards in one neutral colour.
    /// </summary>
    void UnSelectAll()
    {
        MinPaymentCard.CardColor = Color.FromHex("#F3F4F5");
        MinPaymentCard.CardBorderColor = Color.FromHex("#F3F4F5");

        CustomCard.CardColor = Color.FromHex("#F3F4F5");
        CustomCard.CardBorderColor = Color.FromHex("#F3F4F5");
    }

}
