namespace Lanmerix.Mobile.Common.Domain
{
    /// <summary>
    /// Bank account sent for validation; the server answers with the status code only.
    /// </summary>
    public class AccountDetails
    {
    }
}
