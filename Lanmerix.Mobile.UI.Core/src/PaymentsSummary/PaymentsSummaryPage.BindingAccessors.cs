/*
 * Exposes the properties and commands of a PaymentsSummaryViewModel through small static accessor
 * methods on the page, grouped by value. Each Get method reads one property and returns it paired
 * with a flag that is true only when a view model was supplied. With a null view model it returns
 * the tuple default instead, so the flag is false and the value is that type's default. Each
 * matching Source method hands back the view model it was given, unchanged and possibly null, and
 * seven properties also get a Set method that writes back and does nothing on a null model. The
 * methods share no state and need no call order.
 */
namespace Lanmerix.Mobile.UI.Core.PaymentsSummary;

public partial class PaymentsSummaryPage : global::Lanmerix.Mobile.UI.Core.Controls.LanmerixContentPage
{ 
    /// <summary>
    /// Returns IsLoading with true when a view model is present. The flag is what separates a real
    /// false from a missing source: a loaded model that is not loading gives (false, true), while a
    /// null model gives (false, false).
    /// </summary>
    private static (bool,bool) GetIsLoading(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        // The property is read once here, so the tuple holds its value at the moment of the call;
        // a later change on the model is only seen on the next call.
        if (viewModel != null) return (viewModel.IsLoading, true);
        // The default of a (bool, bool) tuple is (false, false); the false second item marks that
        // no view model was available, and every getter in this file ends the same way.
        return default;
    }
    /// <summary>
    /// Writes IsLoading back to the model; only seven properties in this file have a setter, and
    /// the rest are read-only here.
    /// </summary>
    private static void SetIsLoading(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel, bool value)
    {
        global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel target;
        // A null view model makes the write a silent no-op rather than an exception, so a caller
        // cannot tell from this method whether the value was stored.
        if ((target = viewModel) != null) target.IsLoading = value;
    }
    /// <summary>
    /// Returns the view model itself, unchanged and possibly null, as the object IsLoading is read
    /// from; every Source method in this file does the same.
    /// </summary>
    private static object GetIsLoadingSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        // Nothing is dereferenced here, so a null model is simply passed through without a check.
        return viewModel;
    }
    /// <summary>
    /// HasStatement has a getter and a Source method but no setter, so it can only be read through
    /// this page.
    /// </summary>
    private static (bool,bool) GetHasStatement(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.HasStatement, true);
        return default;
    }
    private static object GetHasStatementSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// Balance is an int, so a null view model yields (0, false); only the flag tells that apart
    /// from a model whose balance really is zero, which yields (0, true).
    /// </summary>
    private static (int,bool) GetBalance(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.Balance, true);
        return default;
    }
    private static object GetBalanceSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// BalanceDate is a string here, unlike PaymentDueDate below; a null model yields (null,
    /// false), while a model whose BalanceDate is null yields (null, true).
    /// </summary>
    private static (string,bool) GetBalanceDate(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.BalanceDate, true);
        return default;
    }
    private static object GetBalanceDateSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// PaymentDueDate is a DateTimeOffset struct, so the default tuple carries
    /// DateTimeOffset.MinValue with a false flag; a caller should check the flag before showing or
    /// comparing the date.
    /// </summary>
    private static (global::System.DateTimeOffset,bool) GetPaymentDueDate(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.PaymentDueDate, true);
        return default;
    }
    private static object GetPaymentDueDateSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// MinPaymentDue is an int like Balance, so a null model gives (0, false) and a real zero gives
    /// (0, true).
    /// </summary>
    private static (int,bool) GetMinPaymentDue(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.MinPaymentDue, true);
        return default;
    }
    private static object GetMinPaymentDueSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// This flag and the text and colour after it each have both a getter and a setter, so all
    /// three can be written back into the model through these methods.
    /// </summary>
    private static (bool,bool) GetShownotyetandnoDirectDebitMessage(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.ShownotyetandnoDirectDebitMessage, true);
        return default;
    }
    /// <summary>
    /// Stores the flag on the model when one is present; with a null model the value is dropped.
    /// </summary>
    private static void SetShownotyetandnoDirectDebitMessage(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel, bool value)
    {
        global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel target;
        if ((target = viewModel) != null) target.ShownotyetandnoDirectDebitMessage = value;
    }
    private static object GetShownotyetandnoDirectDebitMessageSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// A null view model yields (null, false); a model whose text is null yields (null, true), so
    /// the flag, not the string, says whether a model was read.
    /// </summary>
    private static (string,bool) GetNotyetandnoDDText(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.NotyetandnoDDText, true);
        return default;
    }
    private static void SetNotyetandnoDDText(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel, string value)
    {
        global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel target;
        if ((target = viewModel) != null) target.NotyetandnoDDText = value;
    }
    private static object GetNotyetandnoDDTextSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// Color is a reference type, so the default tuple carries a null colour; a caller that uses
    /// the colour without checking the flag may receive null.
    /// </summary>
    private static (global::Microsoft.Maui.Graphics.Color,bool) GetNotyetandnoDDTextColour(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.NotyetandnoDDTextColour, true);
        return default;
    }
    /// <summary>
    /// Assigns whatever colour reference is given, so passing null stores null on the model.
    /// </summary>
    private static void SetNotyetandnoDDTextColour(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel, global::Microsoft.Maui.Graphics.Color value)
    {
        global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel target;
        if ((target = viewModel) != null) target.NotyetandnoDDTextColour = value;
    }
    private static object GetNotyetandnoDDTextColourSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// Reads the ShowNextPaymentCoveredByDirectDebitMessage property and can also set it, whereas
    /// GetNextPaymentCoveredByDirectDebit further down reads a different property that has no
    /// setter here.
    /// </summary>
    private static (bool,bool) GetShowNextPaymentCoveredByDirectDebitMessage(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.ShowNextPaymentCoveredByDirectDebitMessage, true);
        return default;
    }
    private static void SetShowNextPaymentCoveredByDirectDebitMessage(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel, bool value)
    {
        global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel target;
        if ((target = viewModel) != null) target.ShowNextPaymentCoveredByDirectDebitMessage = value;
    }
    private static object GetShowNextPaymentCoveredByDirectDebitMessageSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// Text and colour for the direct debit message follow the same getter and setter pattern as
    /// the NotyetandnoDD pair above.
    /// </summary>
    private static (string,bool) GetDirectDebitText(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.DirectDebitText, true);
        return default;
    }
    private static void SetDirectDebitText(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel, string value)
    {
        global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel target;
        if ((target = viewModel) != null) target.DirectDebitText = value;
    }
    private static object GetDirectDebitTextSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (global::Microsoft.Maui.Graphics.Color,bool) GetDirectDebitMessageTextColour(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.DirectDebitMessageTextColour, true);
        return default;
    }
    /// <summary>
    /// Writes the colour back only when a model is present; a null model leaves nothing changed.
    /// </summary>
    private static void SetDirectDebitMessageTextColour(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel, global::Microsoft.Maui.Graphics.Color value)
    {
        global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel target;
        if ((target = viewModel) != null) target.DirectDebitMessageTextColour = value;
    }
    private static object GetDirectDebitMessageTextColourSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// A separate, read-only property from the Show flag above; nothing in this file keeps the two
    /// in step.
    /// </summary>
    private static (bool,bool) GetNextPaymentCoveredByDirectDebit(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.NextPaymentCoveredByDirectDebit, true);
        return default;
    }
    private static object GetNextPaymentCoveredByDirectDebitSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// Returns the ICommand reference itself; with a null model the command is null and the flag
    /// false, so there is nothing to execute.
    /// </summary>
    private static (global::System.Windows.Input.ICommand,bool) GetPayCommand(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.PayCommand, true);
        return default;
    }
    private static object GetPayCommandSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (bool,bool) GetHasDirectDebit(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.HasDirectDebit, true);
        return default;
    }
    private static object GetHasDirectDebitSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// Reads the same PayCommand property as GetPayCommand and returns the same reference; a change
    /// to which command is read has to be made in both methods.
    /// </summary>
    private static (global::System.Windows.Input.ICommand,bool) GetPayCommand2(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.PayCommand, true);
        return default;
    }
    private static object GetPayCommand2Source(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// Same read as GetHasDirectDebit; GetHasDirectDebit3 and GetHasDirectDebit4 below are
    /// identical too, so all four return the same value for the same model and must change
    /// together.
    /// </summary>
    private static (bool,bool) GetHasDirectDebit2(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.HasDirectDebit, true);
        return default;
    }
    private static object GetHasDirectDebit2Source(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// NoRecurringPayment is its own property; nothing in this file derives it from HasDirectDebit
    /// or the other way round.
    /// </summary>
    private static (bool,bool) GetNoRecurringPayment(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.NoRecurringPayment, true);
        return default;
    }
    private static object GetNoRecurringPaymentSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// Usual command contract: (command, true) when a model is present, (null, false) when it is
    /// not.
    /// </summary>
    private static (global::System.Windows.Input.ICommand,bool) GetSetupRecurringPaymentCommand(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.SetupRecurringPaymentCommand, true);
        return default;
    }
    private static object GetSetupRecurringPaymentCommandSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (bool,bool) GetHasDirectDebit3(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.HasDirectDebit, true);
        return default;
    }
    private static object GetHasDirectDebit3Source(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (global::System.Windows.Input.ICommand,bool) GetSetUpDirectDebitCommand(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.SetUpDirectDebitCommand, true);
        return default;
    }
    private static object GetSetUpDirectDebitCommandSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// Fourth identical reader of HasDirectDebit, giving the same result as the other three.
    /// </summary>
    private static (bool,bool) GetHasDirectDebit4(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.HasDirectDebit, true);
        return default;
    }
    private static object GetHasDirectDebit4Source(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// Account number, sort code and amount are all strings returned as the model holds them; a
    /// null model gives (null, false) for each.
    /// </summary>
    private static (string,bool) GetDirectDebitAccountNumber(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.DirectDebitAccountNumber, true);
        return default;
    }
    private static object GetDirectDebitAccountNumberSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (string,bool) GetDirectDebitSortCode(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.DirectDebitSortCode, true);
        return default;
    }
    private static object GetDirectDebitSortCodeSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (string,bool) GetDirectDebitAmount(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.DirectDebitAmount, true);
        return default;
    }
    private static object GetDirectDebitAmountSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// Like every command accessor here, this one is read-only; no setter exists for any command in
    /// this file.
    /// </summary>
    private static (global::System.Windows.Input.ICommand,bool) GetEditDirectDebitCommand(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.EditDirectDebitCommand, true);
        return default;
    }
    private static object GetEditDirectDebitCommandSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// HasCpa is followed by accessors for the card number, expiry, Cpa amount, when, end date and
    /// edit command; none of those accessors checks HasCpa, each reads its property whatever HasCpa
    /// holds.
    /// </summary>
    private static (bool,bool) GetHasCpa(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.HasCpa, true);
        return default;
    }
    private static object GetHasCpaSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// First of two readers of PaymentCardNumber; GetPaymentCardNumber2 below returns the same
    /// value for the same model.
    /// </summary>
    private static (string,bool) GetPaymentCardNumber(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.PaymentCardNumber, true);
        return default;
    }
    private static object GetPaymentCardNumberSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (string,bool) GetPaymentCardExpiry(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.PaymentCardExpiry, true);
        return default;
    }
    private static object GetPaymentCardExpirySource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (string,bool) GetCpaAmount(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.CpaAmount, true);
        return default;
    }
    private static object GetCpaAmountSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (string,bool) GetCpaWhen(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.CpaWhen, true);
        return default;
    }
    private static object GetCpaWhenSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// ShowCpaEndDate and CpaEndDate are read independently, so CpaEndDate is still returned with a
    /// true flag when ShowCpaEndDate is false.
    /// </summary>
    private static (bool,bool) GetShowCpaEndDate(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.ShowCpaEndDate, true);
        return default;
    }
    private static object GetShowCpaEndDateSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (string,bool) GetCpaEndDate(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.CpaEndDate, true);
        return default;
    }
    private static object GetCpaEndDateSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (global::System.Windows.Input.ICommand,bool) GetEditCpaCommand(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.EditCpaCommand, true);
        return default;
    }
    private static object GetEditCpaCommandSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// HasPaymentCard is read here and again by GetHasPaymentCard2, with the same result for the
    /// same model.
    /// </summary>
    private static (bool,bool) GetHasPaymentCard(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.HasPaymentCard, true);
        return default;
    }
    private static object GetHasPaymentCardSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (global::System.Windows.Input.ICommand,bool) GetRegisterCardCommand(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.RegisterCardCommand, true);
        return default;
    }
    private static object GetRegisterCardCommandSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (bool,bool) GetHasPaymentCard2(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.HasPaymentCard, true);
        return default;
    }
    private static object GetHasPaymentCard2Source(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// RegisteredCardHasExpired and ShowRegisteredCardSetUp are separate model properties; this
    /// file does not combine them with HasPaymentCard.
    /// </summary>
    private static (bool,bool) GetRegisteredCardHasExpired(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.RegisteredCardHasExpired, true);
        return default;
    }
    private static object GetRegisteredCardHasExpiredSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (bool,bool) GetShowRegisteredCardSetUp(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.ShowRegisteredCardSetUp, true);
        return default;
    }
    private static object GetShowRegisteredCardSetUpSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// Second read of PaymentCardNumber; together with GetPaymentCardExpiry2 it mirrors the earlier
    /// pair, so both pairs return the same values.
    /// </summary>
    private static (string,bool) GetPaymentCardNumber2(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.PaymentCardNumber, true);
        return default;
    }
    private static object GetPaymentCardNumber2Source(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (string,bool) GetPaymentCardExpiry2(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.PaymentCardExpiry, true);
        return default;
    }
    private static object GetPaymentCardExpiry2Source(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    /// <summary>
    /// EditCardCommand and OtherWaysToPayCommand follow the same command contract as the others,
    /// returning null with a false flag when there is no model.
    /// </summary>
    private static (global::System.Windows.Input.ICommand,bool) GetEditCardCommand(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.EditCardCommand, true);
        return default;
    }
    private static object GetEditCardCommandSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
    private static (global::System.Windows.Input.ICommand,bool) GetOtherWaysToPayCommand(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        if (viewModel != null) return (viewModel.OtherWaysToPayCommand, true);
        return default;
    }
    /// <summary>
    /// Like every Source method here, returns the model as given, so a null model comes back as
    /// null.
    /// </summary>
    private static object GetOtherWaysToPayCommandSource(global::Lanmerix.Mobile.UI.Model.PaymentsSummaryViewModel viewModel)
    {
        return viewModel;
    }
}
