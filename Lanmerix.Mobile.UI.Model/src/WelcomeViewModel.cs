/*
 * Backs the welcome screen: a register command, a find-out-more command and a version label that
 * is shown only for DEV, FEATURE or UAT builds. Each appearance starts Loop with a new
 * cancellation source. Loop moves LoopState through 0, 1 and 2 every two seconds, and disappearing
 * or cleanup cancels it. Every LoopState change also raises notifications for the four icon
 * properties derived from it.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    public class WelcomeViewModel : PageViewModelBase
    {
        private readonly IPlatformService platform;
        private CancellationTokenSource cancellationTokenSource;
        private int loopState;

        public WelcomeViewModel(IMessengerHub messenger, IPlatformService platform)
            : base(messenger)
        {
            this.platform = platform;
            RegisterCommand = new DelegateCommand(_ => Messenger.Broadcast(OpenViewMessage.For<RegistrationActivateViewModel>()));
            // The comparison uses the current culture and ignores case, so a build type of "uat"
            // also shows the version.
            ShowVersion = new[] {"DEV", "FEATURE", "UAT"}
                .Any(x => string.Equals(x, BuildData.Instance.Constants.BuildType, System.StringComparison.CurrentCultureIgnoreCase));
        }

        public string VersionNumber => $"{Strings.Version} {platform.ApplicationVersion} ({BuildData.Instance.BuildNumber})";

        public bool ShowVersion { get; }

        public override Task OnDisappearingAsync()
        {
            cancellationTokenSource?.Cancel();
            // The base OnDisappearingAsync is not called here, unlike OnAppearingAsync and
            // CleanUp.
            return Task.FromResult(false);
        }

        public override void CleanUp()
        {
            base.CleanUp();
            cancellationTokenSource?.Cancel();
        }

        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();
            cancellationTokenSource = new CancellationTokenSource();
            Logger.LogIfFaulted(Loop(cancellationTokenSource.Token));
        }

        private async Task Loop(CancellationToken token)
        {
            // The initial delay ignores the token, and the token is checked only at the top of
            // each pass, so after Cancel one more two-second delay and one more LoopState change
            // can still happen.
            await Task.Delay(3000);

            while (true)
            {
                if (token.IsCancellationRequested)
                {
                    return;
                }

                await Task.Delay(2000);
                // For example, a LoopState of 2 becomes (2 + 1) % 3 = 0.
                LoopState = (LoopState + 1) % 3;
            }
        }

        public int LoopState {
            get => loopState;
            // The listed dependent property names are raised with LoopState so their bindings
            // refresh.
            set => SetProperty(ref loopState, value, 
                nameof(PhoneIconState), nameof(LockIconState), nameof(CardIconState), nameof(IconTextState));
        }

        /// <summary>
        /// For LoopState 0 to 2, exactly one of the three icon states is 1.
        /// </summary>
        public int PhoneIconState => LoopState == 0 ? 1 : 0;
        public int LockIconState => LoopState == 1 ? 1 : 0;
        public int CardIconState => LoopState == 2 ? 1 : 0;
        public int IconTextState => LoopState;

        public ICommand RegisterCommand { get; }

        /// <summary>
        /// The number 5 is placed into the WelcomeSecurityDetail format string.
        /// </summary>
        public string WelcomeSecurityDetail => string.Format(Strings.WelcomeSecurityDetail, 5);

        public override string AutoTrackedScreenName => "Welcome";
       
        /// <summary>
        /// The tracking event and the URI opening run at the same time.
        /// </summary>
        public ICommand FindOutMoreCommand => new AsyncCommand(_ => Task.WhenAll(
                Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "WelcomeHowToApplyLink")),
                platform.OpenUri(new System.Uri(BuildData.Instance.Constants.HowToApplyUri))
            ));
    }
}
