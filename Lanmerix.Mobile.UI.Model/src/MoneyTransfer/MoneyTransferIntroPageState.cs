/*
 * Each subclass maps one money transfer eligibility outcome to fixed page text, a tracking
 * component name and a button action. MoneyTransferIntroViewModel picks one subclass in
 * CalculateState and copies its texts and visibility flags into its own bindable properties. It
 * posts MiComponentName with "Show" when the page appears and with "Click" when the button is
 * pressed. It then switches on Action to choose the next page. The states hold no data, so a new
 * instance carries nothing over from an earlier one.
 */
using System;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;

namespace Lanmerix.Mobile.UI.Model.MoneyTransfer;

/// <summary>
/// One subclass per eligibility outcome. Each supplies the button text, the warning and the action
/// the intro page's button takes.
/// </summary>
public abstract class MoneyTransferIntroState
{
    /// <summary>
    /// Keep the spelling: MoneyTransferIntroViewModel reads this member by name.
    /// </summary>
    public virtual string ButonText { get; }

    /// <summary>
    /// Null and empty are treated the same: either one hides the warning and shows the opening
    /// hours and the call link.
    /// </summary>
    public virtual string WarningText { get; }

    public bool WarningTextIsVisible => !string.IsNullOrEmpty(WarningText);

    /// <summary>
    /// Always true in every state; OnAppearingAsync and NextCommand still check it.
    /// </summary>
    public bool ShouldPostMi => true;

    /// <summary>
    /// Several states share a name, such as CallLanmerix in four of them, so tracking posts cannot
    /// tell those states apart.
    /// </summary>
    public virtual string MiComponentName { get; }

    /// <summary>
    /// Proceed opens the setup page. MakePayment opens a payment page chosen by the
    /// UpdatedDashboard flag. CallUs opens the contact page.
    /// </summary>
    public virtual NextAction Action { get; }

    /// <summary>
    /// Opening hours and the call link show only when there is no warning, which happens in
    /// EligibleState and HasPromoMoneyTransfer.
    /// </summary>
    public bool OpeningHoursIsVisible => string.IsNullOrEmpty(WarningText);

    public bool CallLanmerixIsVisible => string.IsNullOrEmpty(WarningText);

    /// <summary>
    /// NextCommand's switch has no default case, so a new member here would only post tracking and
    /// open no page.
    /// </summary>
    public enum NextAction
    {
        Proceed,
        MakePayment,
        CallUs
    }
}

/// <summary>
/// This is the only state whose action is Proceed.
/// </summary>
public class EligibleState : MoneyTransferIntroState
{
    public override string ButonText => "Get started";

    public override string WarningText => string.Empty;

    public override NextAction Action => NextAction.Proceed;

    public override string MiComponentName => "GetStarted";
}

public class ArrearsState : MoneyTransferIntroState
{
    public override string ButonText => "Bring yourself up to date";

    public override string WarningText => "Please bring your account up to date to request a Money Transfer.";

    public override NextAction Action => NextAction.MakePayment;

    public override string MiComponentName => "BringUpToDateButton";
}

/// <summary>
/// This state and OverlimitState share the button text and component name, and only the warning
/// wording differs.
/// </summary>
public class InsufficientHeadroomState : MoneyTransferIntroState
{
    public override string ButonText => "Reduce your balance";

    public override string WarningText => "Your balance is too high to complete a Money Transfer.";

    public override NextAction Action => NextAction.MakePayment;

    public override string MiComponentName => "ReduceBalanceButton";
}

public class OverlimitState : MoneyTransferIntroState
{
    public override string ButonText => "Reduce your balance";

    public override string WarningText => "Your balance is too high to request a Money Transfer.";

    public override NextAction Action => NextAction.MakePayment;

    public override string MiComponentName => "ReduceBalanceButton";
}

public class HasBlockState : MoneyTransferIntroState
{
    public override string ButonText => "Call Lanmerix";

    public override string WarningText => "Please call us to discuss this.";

    public override NextAction Action => NextAction.CallUs;

    public override string MiComponentName => "CallLanmerix";
}

/// <summary>
/// This state matches HasBlockState in every member, so only the type tells them apart.
/// </summary>
public class InCreditState : MoneyTransferIntroState
{
    public override string ButonText => "Call Lanmerix";

    public override string WarningText => "Please call us to discuss this.";

    public override NextAction Action => NextAction.CallUs;

    public override string MiComponentName => "CallLanmerix";
}

public class HasMoneyTransferState : MoneyTransferIntroState
{
    public override string ButonText => "Call Lanmerix";

    public override string WarningText => "You may have a Money Transfer or Balance Transfer processing. Please call us.";

    public override NextAction Action => NextAction.CallUs;

    public override string MiComponentName => "CallLanmerix";
}

/// <summary>
/// This state matches HasMoneyTransferState in every member, including the warning text.
/// </summary>
public class HasBalanceTransferState : MoneyTransferIntroState
{
    public override string ButonText => "Call Lanmerix";

    public override string WarningText => "You may have a Money Transfer or Balance Transfer processing. Please call us.";

    public override NextAction Action => NextAction.CallUs;

    public override string MiComponentName => "CallLanmerix";
}

/// <summary>
/// The text matches EligibleState, but the button still takes the CallUs action.
/// </summary>
public class HasPromoMoneyTransfer : MoneyTransferIntroState
{
    public override string ButonText => "Get started";

    public override string WarningText => string.Empty;

    public override NextAction Action => NextAction.CallUs;

    public override string MiComponentName => "GetStarted";
}
