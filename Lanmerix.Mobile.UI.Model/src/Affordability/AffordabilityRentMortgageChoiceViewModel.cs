/*
 * Drives the affordability step where the user picks rent, mortgage or neither from a fixed list
 * and then moves forward or back. On init it forwards change events so that NextCommandEnabled is
 * re-raised when the choice or InMotion changes, and it loads the description text. Next marks the
 * view disabled, routes to the rent/mortgage capture screen or the zero-rent reason screen, and
 * sends tracking and activity calls in parallel. OnAppearingAsync clears Disabled when the screen
 * shows again.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilityRentMortgageChoiceViewModel : AffordabilityViewModelBase
{
    public List<string> RentMortgageChoices { get; } = ["Rent", "Mortgage", "Neither"];

    private string _descriptionText;
    private bool inMotion;
    
    public string DescriptionText { get => _descriptionText; private set => SetProperty(ref _descriptionText, value); }

    public bool InMotion
    {
        get => inMotion;
        set
        {
            SetProperty(ref inMotion, value);
            OnPropertyChanged(nameof(InMotion));
        }
    }
    
    private bool disabled;

    public bool Disabled
    {
        get => disabled;
        set
        {
            SetProperty(ref disabled, value);
            OnPropertyChanged(nameof(Disabled));
        }
    }

    public AffordabilityRentMortgageChoiceViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
    {  
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();
        ForwardChangeEvent(nameof(RentMortgageChoice), nameof(NextCommandEnabled));
        ForwardChangeEvent(nameof(InMotion), nameof(NextCommandEnabled));
        DescriptionText = GetDescriptionText("rent_mortgage_choice");
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        Disabled = false;
    }

    /// <summary>
    /// Next is enabled only with a non-blank choice and no transition in progress; for example
    /// "Rent" with InMotion false gives true, while "  " gives false.
    /// </summary>
    public bool NextCommandEnabled => !string.IsNullOrWhiteSpace(RentMortgageChoice) && !InMotion;

    public ICommand NextCommand => new LockingAsyncCommand((_) =>
    {
        // Navigation, tracking and the activity post start together, and the command completes
        // when all of them finish; Disabled is set to true here and reset to false in
        // OnAppearingAsync.
        return Task.WhenAll(
            Task.Run(()=>Disabled=true),
            NavigateNext(),
            Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityRentMortgageChoiceNextButton")),
            Api.PostMiActivity(new Activity
            {
                Category = "CLI",
                Screen = "AffordabilityRentMortgageChoice",
                Component = "NextButton",
                Action = "Click"
            })
        );
    });

    private Task NavigateNext()
    {
        // Only "Neither" leads to the zero-rent reason screen; "Rent", "Mortgage" or any other
        // value opens the capture screen, and both targets receive this view model's properties
        // through CopyProperties.
        if (RentMortgageChoice != "Neither")
            return Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityCaptureRentMortgageViewModel>(x =>
            {
                x.CopyProperties(this);
            }));
        return Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityZeroRentReasonViewModel>(x =>
        {
            x.CopyProperties(this);
        }));
    }
    
    public ICommand BackCommand => new LockingAsyncCommand((_) =>
    {
        return Task.WhenAll(
            Messenger.BroadcastAsync(new PopViewMessage()),
            Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityRentMortgageChoiceBackButton")),
            Api.PostMiActivity(new Activity
            {
                Category = "CLI",
                Screen = "AffordabilityRentMortgageChoice",
                Component = "BackButton",
                Action = "Click"
            })
        );
    });

    public override string AutoTrackedScreenName => "AffordabilityRentMortgageChoice";
}
