/*
 * Manages a credit limit increase preference as four mutually exclusive options: raise
 * automatically, raise manually, temporary exclusion and permanent exclusion. InitAsync loads the
 * stored preferences for the single product, repairs contradictory combinations and selects
 * exactly one option; isIniting suppresses writes while it does so. After that, setting an option
 * property to true rewrites Preferences and posts them to the API. The commands and the two popup
 * messages switch options by clearing three and setting the fourth, so each switch posts at most
 * once.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
    
    public class CLIConsentsViewModel : PageViewModelBase
    {

        public ICommand CLIConsentsPopupCommand { get; }
        public ICommand CLIConsentsPopup6MonthsCommand { get; }
        public ICommand CLIConsentsFindOutMoreCommand { get; }

        public ICommand CLIConsentsIncreaseCreditLimitAutomaticallyCommand { get; }
        public ICommand CLIConsentsIncreaseCreditLimitManuallyCommand { get; }
        public ICommand CLIConsentsTemporaryExclusionCommand { get; }
        public ICommand CLIConsentsPermanentExclusionCommand { get; }

        private readonly ILanmerixApi api;

        /// <summary>
        /// Set by InitAsync and passed to every preference post.
        /// </summary>
        private string productId;

        /// <summary>
        /// Starts as an empty instance so the setters have an object before InitAsync replaces it
        /// with the server copy.
        /// </summary>
        public CliPreferences Preferences { get; set; } = new CliPreferences();

        /// <summary>
        /// True from construction until InitAsync finishes, so option changes made while loading
        /// only update the UI and are not posted.
        /// </summary>
        private bool isIniting = true;
        public CLIConsentsViewModel(IMessengerHub messenger, IPlatformService platform, ILanmerixApi api) : base(messenger)
        {
            this.api = api;
            // Sent by CLIConsentsPopupViewModel.SendMessage and selects permanent exclusion. The
            // three false assignments come first, so only the final assignment posts, and by then
            // the other options are already cleared.
            MessagingCenter.Subscribe<CLIConsentsPopupViewModel>(this, "CLIConsentsAllTimeCheckedMessage", sender =>
            {
                IncreaseCreditLimitAutomatically = false;
                IncreaseCreditLimitManually = false;
                TemporaryExclusion = false;
                PermanentExclusion = true;
            });

            // Sent by CLIConsentsPopup6MonthsViewModel.SendMessage and selects temporary
            // exclusion, in the same order as the handler above.
            MessagingCenter.Subscribe<CLIConsentsPopup6MonthsViewModel>(this, "CLIConsents6MonthCheckedMessage", sender =>
            {
                IncreaseCreditLimitAutomatically = false;
                IncreaseCreditLimitManually = false;
                TemporaryExclusion = true;
                PermanentExclusion = false;
            });

            // These commands only open the popups. The exclusion changes arrive later through the
            // MessagingCenter subscriptions above.
            CLIConsentsPopupCommand = new DelegateCommand(_ => { messenger.Broadcast(OpenViewMessage.For<CLIConsentsPopupViewModel>()); });

            CLIConsentsPopup6MonthsCommand = new DelegateCommand(_ => { messenger.Broadcast(OpenViewMessage.For<CLIConsentsPopup6MonthsViewModel>()); });

            CLIConsentsFindOutMoreCommand = new DelegateCommand(_ => { messenger.Broadcast(OpenViewMessage.For<CLIFindOutMoreViewModel>()); });

            // This command selects IncreaseCreditLimitManually, which posts OptOut = true. The
            // command below selects the automatic option instead.
            CLIConsentsIncreaseCreditLimitAutomaticallyCommand = new DelegateCommand(_ =>
            {
                IncreaseCreditLimitAutomatically = false;
                IncreaseCreditLimitManually = true;
                TemporaryExclusion = false;
                PermanentExclusion = false;
            });

            CLIConsentsIncreaseCreditLimitManuallyCommand = new DelegateCommand(_ =>
            {
                IncreaseCreditLimitAutomatically = true;
                IncreaseCreditLimitManually = false;
                TemporaryExclusion = false;
                PermanentExclusion = false;
            });
        }

        /// <summary>
        /// Runs inside TryRequestWithLoadingProgress. The product id is fetched first because the
        /// preferences request needs it, and sanitising runs before SetInitialStates so that
        /// exactly one option ends up selected.
        /// </summary>
        public override async Task InitAsync()
        {
            await base.InitAsync();
            await TryRequestWithLoadingProgress(api, async () =>
            {
                isIniting = true;
                productId = await LanmerixApiSingleProduct.GetSingleProductId(api);
                Preferences = await api.GetCliPreferences(productId).TryGetResult();
                SanitisePreferences();
                SetInitialStates();
                isIniting = false;
            });
        }

        /// <summary>
        /// Keeps at most one of the three flags set, with PermanentExclusion taking priority over
        /// TemporaryExclusion, and defaults OptOut to true when neither exclusion is true. Example:
        /// Permanent = true, Temporary = true, OptOut = false becomes Permanent = true, Temporary =
        /// null, OptOut = null.
        /// </summary>
        private void SanitisePreferences()
        {
            // Check for invalid combinations
            if (Preferences.PermanentExclusion == true)
            {
                Preferences.TemporaryExclusion = null;
                Preferences.OptOut = null;
            }
            else if (Preferences.TemporaryExclusion == true)
            {
                Preferences.PermanentExclusion = null;
                Preferences.OptOut = null;
            }
            else if (Preferences.OptOut == null)
                Preferences.OptOut = true;
        }

        /// <summary>
        /// OptOut is tested first, which works because SanitisePreferences leaves OptOut null
        /// whenever an exclusion is true. After sanitising, one of the four branches always
        /// matches. OptOut true maps to the manual option and false maps to the automatic one.
        /// </summary>
        private void SetInitialStates()
        {
            if (Preferences.OptOut == true)
            {
                IncreaseCreditLimitManually = true;
                IncreaseCreditLimitAutomatically = false;
                TemporaryExclusion = false;
                PermanentExclusion = false;
                return;
            }

            if (Preferences.OptOut == false)
            {
                IncreaseCreditLimitManually = false;
                IncreaseCreditLimitAutomatically = true;
                TemporaryExclusion = false;
                PermanentExclusion = false;
                return;
            }

            if (Preferences.TemporaryExclusion == true)
            {
                IncreaseCreditLimitManually = false;
                IncreaseCreditLimitAutomatically = false;
                TemporaryExclusion = true;
                PermanentExclusion = false;
                return;
            }

            if (Preferences.PermanentExclusion == true)
            {
                IncreaseCreditLimitManually = false;
                IncreaseCreditLimitAutomatically = false;
                TemporaryExclusion = false;
                PermanentExclusion = true;
            }

        }

        /// <summary>
        /// The four option setters share one pattern: skip when the value is unchanged, notify,
        /// then, outside init, post only when set to true. Setting an option to false changes
        /// nothing on the server. PostCliPreferences is not awaited, so the setter returns before
        /// the request completes.
        /// </summary>
        public bool IncreaseCreditLimitAutomatically
        {
            get { return increaseCreditLimitAutomatically; }
            set
            {
                if (increaseCreditLimitAutomatically == value) return;
                increaseCreditLimitAutomatically = value;
                OnPropertyChanged("IncreaseCreditLimitAutomatically");
                if (isIniting) return;
                if (increaseCreditLimitAutomatically)
                {
                    // Automatic raise is stored as OptOut = false with both exclusions cleared.
                    Preferences.TemporaryExclusion = false;
                    Preferences.PermanentExclusion = false;
                    Preferences.OptOut = false;
                    api.PostCliPreferences(productId, Preferences);
                }
            }
        }

        public bool IncreaseCreditLimitManually
        {
            get { return increaseCreditLimitManually; }
            set
            {
                if (increaseCreditLimitManually == value) return;
                increaseCreditLimitManually = value;
                OnPropertyChanged("IncreaseCreditLimitManually");
                if (isIniting) return;
                if (increaseCreditLimitManually)
                {
                    Preferences.TemporaryExclusion = false;
                    Preferences.PermanentExclusion = false;
                    // OptOut = true is what SetInitialStates reads back as the manual option.
                    Preferences.OptOut = true;
                    api.PostCliPreferences(productId, Preferences);
                }
            }
        }

        public bool TemporaryExclusion
        {
            get { return temporaryExclusion; }
            set
            {
                if (temporaryExclusion == value) return;
                temporaryExclusion = value;
                OnPropertyChanged("TemporaryExclusion");
                if (isIniting) return;
                if (temporaryExclusion)
                {
                    // The OptOut = false written here becomes null through SanitisePreferences on
                    // the next load, because TemporaryExclusion is true.
                    Preferences.TemporaryExclusion = true;
                    Preferences.PermanentExclusion = false;
                    Preferences.OptOut = false;
                    api.PostCliPreferences(productId, Preferences);
                }
            }
        }

        public bool PermanentExclusion
        {
            get { return permanentExclusion; }
            set
            {
                if (permanentExclusion == value) return;
                permanentExclusion = value;
                OnPropertyChanged("PermanentExclusion");
                if (isIniting) return;
                if (permanentExclusion)
                {
                    Preferences.TemporaryExclusion = false;
                    // As with temporary exclusion, SanitisePreferences nulls the other two flags
                    // on the next load.
                    Preferences.PermanentExclusion = true;
                    Preferences.OptOut = false;
                    api.PostCliPreferences(productId, Preferences);
                }
            }
        }

        /// <summary>
        /// Change notification for this property comes from SetProperty.
        /// </summary>
        public string[] Text
        {
            get { return text; }
            set { SetProperty(ref text, value); }
        }

        public override string AutoTrackedScreenName { get { return "CLIManageConsents"; } }

        /// <summary>
        /// Backing fields for the four options. Each handler and SetInitialStates leaves exactly
        /// one of them true.
        /// </summary>
        private bool increaseCreditLimitAutomatically;
        private bool increaseCreditLimitManually;
        private bool temporaryExclusion;
        private bool permanentExclusion;
        private string[] text;
    }
}
