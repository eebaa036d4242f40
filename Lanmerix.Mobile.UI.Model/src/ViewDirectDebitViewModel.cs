/*
 * Read-only direct debit page that reuses the direct debit wizard model in its View state. On
 * init, it fetches the product's first direct debit and copies its payment option, bank details
 * and date into the wizard's properties.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model;

public class ViewDirectDebitViewModel : DirectDebitWizardViewModel
{
    private ILanmerixApi api;

    public ViewDirectDebitViewModel(IMessengerHub messenger, ILanmerixApi api)
        : base(messenger)
    {
        CurrentPage = PageType.View;
        this.api = api;

        // Links Date to the two properties computed from it, so bindings to HasDate and
        // DateMessage can follow changes to Date.
        this.ForwardChangeEvent(nameof(Date), nameof(HasDate),nameof(DateMessage));
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();
        
        await TryRequestWithLoadingProgress(api, async () =>
        {
            // The product id is fetched first, and only the first direct debit returned is used.
            // When none exists, the properties are left as they were.
            var existingDirectDebit = (await api.GetDirectDebit(await api.GetSingleProductId())
                    .TryGetResult())
                .FirstOrDefault();
            
            if (existingDirectDebit != null)
            {
                PaymentType = existingDirectDebit.PaymentOption.PaymentType;
                Parameter = existingDirectDebit.PaymentOption.Value;
                SortCode = FormatSortCode(existingDirectDebit.SortCode);
                AccountName = existingDirectDebit.AccountName;
                AccountNumber = existingDirectDebit.AccountNumber;
                Date = existingDirectDebit.Date;
            }
        });
    }
    
    public override string AutoTrackedScreenName => "ViewDD";
    
    /// <summary>
    /// Formats a six-character sort code into pairs, for example "123456" becomes "12-34-56". Codes
    /// of any other length, such as "12345", are returned unchanged.
    /// </summary>
    private string FormatSortCode(string code)
    {
        if (code.Length != 6)
        {
            return code;
        }

        var part01 = code[..2];
        var part02 = code.Substring(2, 2);
        var part03 = code.Substring(4, 2);
        return $"{part01}-{part02}-{part03}";
    }

    public string DateMessage =>
        string.Format(Strings.DirectDebitDateMessage, Date.ToString(Strings.DirectDebitDateMessageFormat));

    /// <summary>
    /// A Date still at DateTimeOffset.MinValue counts as having no date.
    /// </summary>
    public bool HasDate => Date != DateTimeOffset.MinValue;

    /// <summary>
    /// The view page always allows continuing, regardless of the wizard's field values.
    /// </summary>
    protected override bool GetCanContinue()
    {
        return true;
    }
}
