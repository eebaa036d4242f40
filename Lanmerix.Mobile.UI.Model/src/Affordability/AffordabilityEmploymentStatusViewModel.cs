/*
 * Runs the employment status question, where a status is picked from a fixed list. Next is enabled
 * only while a status is chosen and InMotion is false. Pressing Next marks the page disabled,
 * opens the income screen unless returning to a calling page, and sends tracking, all started
 * together. Disabled is cleared each time the page appears, so it does not stay set after the user
 * comes back.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilityEmploymentStatusViewModel : AffordabilityViewModelBase {
    public AffordabilityEmploymentStatusViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api) { }
    
    public override async Task InitAsync()
    {
        await base.InitAsync();
        DescriptionText = GetDescriptionText("employment_status");
        // NextCommandEnabled reads both EmploymentStatus and InMotion, so a change to either is
        // forwarded to it.
        ForwardChangeEvent(nameof(EmploymentStatus), new []{nameof(NextCommandEnabled)});
        ForwardChangeEvent(nameof(InMotion), new []{nameof(NextCommandEnabled)});
    }

    public override async Task OnAppearingAsync() {
        await base.OnAppearingAsync();
        // NavigateNext sets Disabled to true when leaving; clearing it here keeps a page that is
        // shown again from staying disabled.
        Disabled = false;
    }

    string _descriptionText;
    public string DescriptionText {
        get => _descriptionText;
        private set => SetProperty(ref _descriptionText, value);
    }

    bool inMotion;
    public bool InMotion {
        get => inMotion;
        set {
            SetProperty(ref inMotion, value);
            OnPropertyChanged(nameof(InMotion));
        }
    }
    
    bool disabled;
    public bool Disabled {
        get => disabled;
        set {
            SetProperty(ref disabled, value);
            OnPropertyChanged(nameof(Disabled));
        }
    }

    /// <summary>
    /// A new list is built on each read, always in this order.
    /// </summary>
    public List<string> EmploymentPickerData => new () {"Full-time", "Part-time", "Not employed", "Student", "Retired", "Self-employed"};
    public bool NextCommandEnabled => !string.IsNullOrEmpty(EmploymentStatus) && !InMotion;

    public ICommand NextCommand => new LockingAsyncCommand(
        _ => NavigateNext()
    );

    Task NavigateNext() {
        // Guards a run with no status even though NextCommandEnabled already blocks it when
        // honoured; returning a finished task ends the command without navigating.
        if (string.IsNullOrEmpty(EmploymentStatus)) return Task.FromResult(true);
        if (ReturningToCallingPage()) return Task.FromResult(true);
        // Disabled is set on a thread-pool task started together with the navigation and the
        // tracking calls, and none of them waits for another.
        return Task.WhenAll(
            Task.Run(() => Disabled = true),
            Messenger.BroadcastAsync(
                OpenViewMessage.For<AffordabilityCaptureIncomeViewModel>(x => x.CopyProperties(this, ReturnPage.None))),
            Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "CLIAffordabilityEmploymentStatusNextButton")),
            PostMiActivity("AffordabilityEmploymentStatus", "NextButton", "Click")
        );
    }

    public ICommand BackCommand => new LockingAsyncCommand(
        _ => Task.WhenAll(
            Messenger.BroadcastAsync(new PopViewMessage()),
            Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "CLIAffordabilityEmploymentStatusBackButton")),
            PostMiActivity("AffordabilityEmploymentStatus", "BackButton", "Click")
        )
    );

    public override string AutoTrackedScreenName => "CLIAffordabilityEmploymentStatus";}
