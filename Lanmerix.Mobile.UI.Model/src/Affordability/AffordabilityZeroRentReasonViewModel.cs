/*
 * Drives the screen where the user picks why they pay no rent or mortgage from a fixed list. After
 * the base loads the shared text, InitAsync links the Next button's enabled state to the reason
 * and InMotion and sets the description text. Next disables the screen, then either returns to a
 * page recorded on the navigation stack or opens the next outgoings page, copying all answers
 * forward. Both commands also post tracking activity.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilityZeroRentReasonViewModel : AffordabilityViewModelBase
{
    public List<string> ZeroRentReasons { get; } = new()
    {
        "My parent(s) pay",
        "My partner pays",
        "My employer pays",
        "Other family pays",
        "Housing benefit",
        "I own my house" 
    };
    
    public AffordabilityZeroRentReasonViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
    {
    }

    public override async Task InitAsync()
    {
        await base.InitAsync();
        
        // NextCommandEnabled is computed from ZeroRentReason and InMotion and has no setter of its
        // own to raise change notices.
        this.ForwardChangeEvent(nameof(ZeroRentReason), nameof(NextCommandEnabled));
        this.ForwardChangeEvent(nameof(InMotion), nameof(NextCommandEnabled));
        // Takes entry 1 of the "rent_mortgage" text, which comes back empty if the key is missing
        // or holds fewer than two entries.
        DescriptionText = GetDescriptionText("rent_mortgage", 1);
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();
        // NextCommand sets Disabled to true, so it is cleared each time the page appears, or a
        // return visit would stay disabled.
        Disabled = false;
    }

    public string DescriptionText
    {
        get => _descriptionText;
        private set => SetProperty(ref _descriptionText, value);
    }

    private string _descriptionText;

    public bool InMotion
    {
        get => inMotion;
        set
        {
            SetProperty(ref inMotion, value);
            OnPropertyChanged(nameof(InMotion));
        }
    }

    private bool inMotion = false;
    
    public bool Disabled
    {
        get => disabled;
        set
        {
            SetProperty(ref disabled, value);
            OnPropertyChanged(nameof(Disabled));
        }
    }

    private bool disabled = false;

    public bool NextCommandEnabled =>
        !string.IsNullOrWhiteSpace(ZeroRentReason) && !InMotion;

    /// <summary>
    /// All four tasks start together under Task.WhenAll, so navigation does not wait for the
    /// tracking calls.
    /// </summary>
    public ICommand NextCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        Task.Run(() => Disabled = true), NavigateNext(),
        Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityZeroRentReasonNextButton")),
        Api.PostMiActivity(new Activity
        {
            Category = "CLI",
            Screen = "AffordabilityZeroRentReason",
            Component = "NextButton",
            Action = "Click"
        })
    ));

    private Task NavigateNext()
    {
        // A popped return page takes priority; an empty stack or an unhandled entry falls through
        // to the feature flag choice.
        if (ReturningToCallingPage())
        {
            return Task.FromResult(true);
        }

        return Feature.HousingAndOtherBillsMethods.IsEnabled() 
            ? Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityBreakdownTotalViewModel>(x => x.CopyProperties(this))) 
            : Messenger.BroadcastAsync(OpenViewMessage.For<AffordabilityCaptureTotalFigureViewModel>(x => x.CopyProperties(this)));
    }

    public ICommand BackCommand => new LockingAsyncCommand(_ => Task.WhenAll(
        Messenger.BroadcastAsync(new PopViewMessage()),
        Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "AffordabilityZeroRentReasonBackButton")),
        Api.PostMiActivity(new Activity
        {
            Category = "CLI",
            Screen = "AffordabilityZeroRentReason",
            Component = "BackButton",
            Action = "Click"
        })
    ));

    public override string AutoTrackedScreenName => "AffordabilityZeroRentReason";
}
