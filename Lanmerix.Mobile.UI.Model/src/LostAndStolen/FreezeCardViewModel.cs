/*
 * Backs a screen that shows a card number and a single toggle for freezing the card.
 * OnAppearingAsync reads the restriction from the API, records it in _existingValue and then sets
 * Istoggled. A PropertyChanged handler wired in the constructor sends a change to the server only
 * when Istoggled differs from _existingValue, then logs the click. UpdateRestriction puts the new
 * state and flips the toggle back if the server refuses. SetTitle derives the cell labels from
 * Istoggled after each of these steps.
 */
using System.ComponentModel;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;


namespace Lanmerix.Mobile.UI.Model.LostAndStolen;

public class FreezeCardViewModel : PageViewModelBase
{    
    string cardNumber;    
    public override string AutoTrackedScreenName => "Freeze card";
    /// <summary>
    /// Holds the last state known from the server, or the value about to be set by code. Null means
    /// no such state, so any toggle counts as a user change: a bool compared with a null bool? is
    /// always unequal.
    /// </summary>
    bool? _existingValue { get; set; } = null;


    public string CardNumber
    {
        get => cardNumber;
        protected set
        {
            this.SetProperty(ref cardNumber, value);
        }
    }

    public string CardNumberToShow { get; set; }

    private bool _istoggled;
    public bool Istoggled
    {
        get => _istoggled;
        set
        {
            this.SetProperty(ref _istoggled, value);
        }
    }

    private string _cellTitle;
    public string CellTitle
    {
        get => _cellTitle;
        set
        {
            this.SetProperty(ref _cellTitle, value);
        }
    }

    private string _cellSubTitle;
    public string CellSubTitle
    {
        get => _cellSubTitle;
        set
        {
            this.SetProperty(ref _cellSubTitle, value);
        }
    }

    private readonly ILanmerixApi api;

    public override async Task InitAsync()
    {
        // IsLoading stays true after InitAsync and is cleared only at the end of OnAppearingAsync.
        IsLoading = true;
        
        if (!string.IsNullOrEmpty(CardNumberToShow))
        {
            CardNumber = CardNumberToShow;
        }
        else
        {
            CardNumber = "****   ****   ****   ****";
        }
              
        SetTitle();
    }


    public FreezeCardViewModel(IMessengerHub messenger, IPlatformService platformService,ILanmerixApi api) 
        : base(messenger)
    {
        this.api = api;        

        // Every change to Istoggled reaches this handler through SetProperty. The async lambda
        // runs as an async void handler, so the setter returns before the server call finishes.
        PropertyChanged += async (sender,e) =>
        {
            if (e.PropertyName == nameof(Istoggled))
            {
                if (Istoggled != _existingValue)
                {
                    await UpdateRestriction();

                    // Istoggled is read after UpdateRestriction returns, so it reflects any revert
                    // made there.
                    if (Istoggled)
                    {
                        await PostMiActivity("FreezeCardON", AutoTrackedScreenName, "FreezeCardToggle", "Click");
                    }
                    else
                    {
                        await PostMiActivity("FreezeCardOFF", AutoTrackedScreenName, "FreezeCardToggle", "Click");
                    }
                    // Clearing the marker makes the next toggle by the user count as a change
                    // again.
                    _existingValue = null;
                }                
            }
        };

    }


    public override async Task OnAppearingAsync()
    {

        await TryRequest(api, async () =>
        {
            var restrictionStatus = await api.GetCardRestriction().TryGetResult();


            // Set before Istoggled so that the change event this assignment raises sees equal
            // values and sends nothing back. A null CardRestricted shows the toggle as off.
            _existingValue = restrictionStatus.CardRestricted;
            Istoggled = restrictionStatus.CardRestricted.GetValueOrDefault();

            SetTitle();


        });

        IsLoading = false;

        await base.OnAppearingAsync();

        await PostMiActivity("FreezeCard", AutoTrackedScreenName, "ManageFreezeCardScreenView", "View");

    }

    private async Task PostMiActivity(string category, string screen, string component, string action = "Click")
    {
        await TryRequest(api, async () =>
        {
            await api.PostMiActivity(new Activity { Category = category, Screen = screen, Component = component, Action = action});
        });
    }

    private void SetTitle()
    {
        if (Istoggled)
        {
            CellTitle = "Unfreeze Card";
            CellSubTitle = "Card is frozen and cannot be used";
        }
        else
        {
            CellTitle = "Freeze Card";
            CellSubTitle = "Freeze all card functions";
        }
    }

    private async Task UpdateRestriction()
    {

        await TryRequestWithLoadingProgress(api, async () =>
        {
            var cardControl = new CardControl { CardRestricted = Istoggled };
                      

            if (!await api.PutCardRestriction(cardControl).TryGetResult())
            {
               
                // If the server rejects the change, flip the toggle back. This raises Istoggled
                // again, so _existingValue is set to the reverted value first and the handler does
                // not send it.
                _existingValue = !Istoggled;
                Istoggled = !Istoggled;
            }
            SetTitle();

        });

    }
}
