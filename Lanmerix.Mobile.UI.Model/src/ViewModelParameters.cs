namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// Values handed from one view model to another, e.g. the MI category of a passcode check.
    /// </summary>
    public static class ViewModelParameters
    {
        public const string MoneyTransfer = "MoneyTransfer";
    }
}
