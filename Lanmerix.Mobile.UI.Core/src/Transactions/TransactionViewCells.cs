using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Core.Transactions;

/// <summary>A posted transaction.</summary>
public class TransactionViewCell : TransactionTemplate
{
    public TransactionViewCell()
    {
        SetDynamicResource(AmountColorProperty, "GlobalColorTextBlack");
    }
}

/// <summary>A pending transaction, marked with the pending colour.</summary>
public class TransactionViewCell_Pending : TransactionTemplate
{
    public TransactionViewCell_Pending()
    {
        SetDynamicResource(AmountColorProperty, "GlobalColorTextBlack");
        SetDynamicResource(IndicatorColorProperty, "PendingTransactionIndicatorColor");
    }
}

/// <summary>A payment received, in the call-to-action colour.</summary>
public class TransactionViewCell_Payment : TransactionTemplate
{
    public TransactionViewCell_Payment()
    {
        SetDynamicResource(AmountColorProperty, "GlobalBrandCallToActionColor");
        SetDynamicResource(IndicatorColorProperty, "GlobalBrandCallToActionColor");
    }
}

/// <summary>A pending payment: the payment colour, marked as pending.</summary>
public class TransactionViewCell_Pending_Pay : TransactionTemplate
{
    public TransactionViewCell_Pending_Pay()
    {
        SetDynamicResource(AmountColorProperty, "GlobalBrandCallToActionColor");
        SetDynamicResource(IndicatorColorProperty, "PendingTransactionIndicatorColor");
    }
}

/// <summary>A month (or pending) header: its PrimaryDescription.</summary>
public class TransactionViewCell_Header : ViewCell
{
    public TransactionViewCell_Header()
    {
        var label = new Label { Margin = new Thickness(16, 12, 16, 4), FontAttributes = FontAttributes.Bold };
        label.SetBinding(Label.TextProperty, "PrimaryDescription");
        View = label;
    }
}

/// <summary>A note under the pending transactions: its Text.</summary>
public class TransactionViewCell_Postscript : ViewCell
{
    public TransactionViewCell_Postscript()
    {
        var label = new Label { Margin = new Thickness(16, 8), FontSize = 12 };
        label.SetBinding(Label.TextProperty, "Text");
        View = label;
    }
}

/// <summary>A banner in the list: title and text; a tap runs the item's Command.</summary>
public abstract class TransactionBannerViewCell : ViewCell
{
    protected TransactionBannerViewCell(string title, string text)
    {
        var layout = new StackLayout
        {
            Padding = new Thickness(16, 12),
            Children =
            {
                new Label { Text = title, FontAttributes = FontAttributes.Bold },
                new Label { Text = text }
            }
        };
        var tap = new TapGestureRecognizer();
        tap.SetBinding(TapGestureRecognizer.CommandProperty, "Command");
        layout.GestureRecognizers.Add(tap);
        View = layout;
    }
}

/// <summary>The refer-a-friend banner.</summary>
public class TransactionViewCell_Mgm : TransactionBannerViewCell
{
    public TransactionViewCell_Mgm() : base(Strings.MgmTitle, Strings.MgmHeadline)
    {
    }
}

/// <summary>The pay-by-debit-card banner.</summary>
public class TransactionViewCell_Alert : TransactionBannerViewCell
{
    public TransactionViewCell_Alert() : base(Strings.PayByDebitCardTitle, Strings.PayByDebitCardDesc)
    {
    }
}

/// <summary>The loans banner; its appearing runs the item's AppearingCommand.</summary>
public class TransactionViewCell_LoanSummary : TransactionBannerViewCell
{
    public TransactionViewCell_LoanSummary() : base(Strings.LoansTitle, Strings.LoansHeadline)
    {
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (BindingContext is Lanmerix.Mobile.UI.Model.Transactions.Improved.TransactionListItemViewModel item && item.AppearingCommand?.CanExecute(null) == true)
            item.AppearingCommand.Execute(null);
    }
}
