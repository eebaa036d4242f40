/*
 * Loads and shows the customer's card details. When the page appears, it requests the card number
 * and security code in encrypted form, decrypts them, and formats them together with the name and
 * expiry from CardDetails, which the opener must set first. Errors during loading are caught, so
 * the show activity is still logged and loading still ends. Back removes a number of earlier pages
 * chosen by PreviousPageCount.
 */
using System.Text.RegularExpressions;
using Lanmerix.Mobile.Common.Domain.ViewPin;

namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class CardDetailsViewModel : PageViewModelBase
{
    private readonly ILanmerixApi api;
    private readonly IRSACryptoService cryptoService;
    private readonly IToastMessage toastMessage;
    private string? cardNumber;
    private string? expiryDate;
    private string? name;
    private string? cvv;
    public override string? AutoTrackedScreenName => "CardDetails";
    
    public CardDetailsViewModel(IMessengerHub messenger, ILanmerixApi api, IRSACryptoService cryptoService, IToastMessage toastMessage) : base(messenger)
    {
        this.api = api;
        this.cryptoService = cryptoService;
        this.toastMessage = toastMessage;
        // OnAppearingAsync clears this after loading, whether or not the fetch succeeded.
        IsLoading = true;
    }

    public string? Pan { get; set; }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        try
        {
            if(CardDetails != null)
            {
                // Drops the first three characters of the decrypted value; a shorter value throws
                // and lands in the catch below.
                Pan = (await GetPan()).Substring(3);
                // Adds a space after every complete group of four, e.g. 1234567812345678 becomes
                // "1234 5678 1234 5678 ".
                CardNumber = Regex.Replace(Pan, ".{4}", "$0 ");
                Name = CardDetails.EmbossedName;
                if (CardDetails?.ExpiryDate != null)
                {
                    // Expects the year first, e.g. "2027-05" splits into "2027" and "05" and is
                    // shown as "05/27".
                    var dateSplit = CardDetails.ExpiryDate.Split('-');
                    ExpiryDate = string.Format(dateSplit[1] + "/" + dateSplit[0].Substring(2));
                }

                var cvv = await GetCvv();
                Cvv = cvv;
            }
        }
        catch
        {
        }

        // Reached even when loading fails.
        await PostMiActivity("Screen", nameof(EventActionType.Show), "DigitalCopy");
        IsLoading = false;
    }

    public int PreviousPageCount { get; set; }
    public InCollectionDetailsResponse? CardDetails { get; set; }

    public string? CardNumber
    {
        get => cardNumber;
        set => SetProperty(ref cardNumber, value);
    }

    public string? ExpiryDate
    {
        get => expiryDate;
        set => SetProperty(ref expiryDate, value);
    }

    public string? Name
    {
        get => name;
        set => SetProperty(ref name, value);
    }

    public string? Cvv
    {
        get => cvv;
        set => SetProperty(ref cvv, value);
    }

    public ICommand BackCommand  =>
        new LockingAsyncCommand(async _ =>
        {
            // A count of 0 removes one earlier page, 1 removes two, and any other value removes
            // three before the pop; all messages are broadcast together, not in sequence.
            if (PreviousPageCount == 0)
                await Task.WhenAll(Messenger.BroadcastAsync(new RemovePreviousPageMessage()), Messenger.BroadcastAsync(new PopViewMessage()));
            else if (PreviousPageCount == 1)
                await Task.WhenAll(Messenger.BroadcastAsync(new RemovePreviousPageMessage()), Messenger.BroadcastAsync(new RemovePreviousPageMessage()), Messenger.BroadcastAsync(new PopViewMessage() ));
            else
                await Task.WhenAll(Messenger.BroadcastAsync(new RemovePreviousPageMessage()), Messenger.BroadcastAsync(new RemovePreviousPageMessage()), Messenger.BroadcastAsync(new RemovePreviousPageMessage()), Messenger.BroadcastAsync(new PopViewMessage()));

            await PostMiActivity("BackButton");
        });

    /// <summary>
    /// Wrapped in TryRequest; Screen is always the literal "CardDetails" from nameof, not the
    /// tracked screen name.
    /// </summary>
    public async Task PostMiActivity(string component, string action = nameof(EventActionType.Click), string category = "DigitalCopy") 
    {
        await TryRequest(api, async () =>
        {
        await api.PostMiActivity(new Common.Domain.Activity
            {
                Category = category,
                Screen = nameof(CardDetails),
                Component = component,
                Action = action
            });
        });
    }

    public ICommand CopyCardNumberCommand => new LockingAsyncCommand(async _ =>
    {
        // Copies Pan, the unspaced digits, rather than the spaced CardNumber.
        await Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard.SetTextAsync(Pan);
        toastMessage.ShowToast("Card number successfully copied", 2);
    });


    private async Task<string> GetCvv()
    {
        // The key from GetPublicKey goes into the request, and the returned EncryptedCvv is
        // decrypted by the same service; GetPan follows the same steps for EncryptedPan.
        var aesKey = await cryptoService.GetPublicKey();
        var encryptedCvv = (await api.GetEncryptedCvv(new GetEncryptedRequest()
        {
            AppPublicKey = aesKey
        })).TryGetResult();

       return await cryptoService.Decrypt(encryptedCvv.EncryptedCvv);
    }
    
    private async Task<string> GetPan()
    {
        var aesKey = await cryptoService.GetPublicKey();
        var encryptedPan = (await api.GetEncryptedPan(new GetEncryptedRequest()
        {
            AppPublicKey = aesKey
        })).TryGetResult();

        return await cryptoService.Decrypt(encryptedPan.EncryptedPan);
    }
}
