/*
 * Holds an account number and sort code to be validated.
 */
namespace Lanmerix.Mobile.Common.Domain.BankWizard;

public class AccountValidationRequest
{
    public string AccountNumber { get; set; }
    public string SortCode { get; set; }
}
