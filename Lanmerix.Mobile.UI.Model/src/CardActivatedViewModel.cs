/*
 * Page shown once a card is activated. On init it decides whether to prompt for statement
 * preferences or to fetch a post-login message. Its close button uses that result to open the
 * statement consent screen, a post-login message screen holding the HTML, or the pre-account
 * loading screen.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Statements;

namespace Lanmerix.Mobile.UI.Model
{
    public class CardActivatedViewModel : PageViewModelBase
    {
        private readonly ILanmerixApi api;
        private readonly IMessengerHub messenger;
        private readonly IPostLoginMessageService postLoginMessageService;

        public CardActivatedViewModel(IMessengerHub messenger, ILanmerixApi api, IPostLoginMessageService postLoginMessageService) : base(messenger)
        {
            this.api = api;
            this.messenger = messenger;
            this.postLoginMessageService = postLoginMessageService;
        }

        public override async Task InitAsync()
        {
            await base.InitAsync();
            try
            {
                // The feature check short-circuits, so the prompt API is not called when the
                // feature is off.
                ShowStatementsPreferencesPrompt = Feature.SelectLetters.IsEnabled()
                    && (await api.GetStatementPreferencesPrompt().TryGetResult()).ShouldPromptForStatementPreferences;

                // The post-login message is fetched only when no prompt will be shown, because the
                // prompt takes priority on close.
                if (!ShowStatementsPreferencesPrompt)
                {
                    PostLoginMessage = await postLoginMessageService.GetPostLoginMessage();
                }
            }
            catch (System.Exception ex)
            {
                // A failure in either call falls back to no prompt and records the error message
                // as a tracking event. Close then goes to the message screen if a message was
                // already stored, and to the loading screen otherwise.
                ShowStatementsPreferencesPrompt = false;
                Messenger.Broadcast(new TrackEventMessage("UIAction", "ShowStatementsPreferencesPrompt", $"Error: '{ex.Message}'"));
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                return new AsyncCommand(_ => GetCloseCommand());
            }
        }

        private bool ShowStatementsPreferencesPrompt { get; set; }

        private string PostLoginMessage { get; set; }

        public override string AutoTrackedScreenName => "CardActivated";

        private async Task GetCloseCommand()
        {
            await Messenger.BroadcastAsync(ShowStatementsPreferencesPrompt
                    ? OpenViewMessage.For<DigitalStatementConsentViewModel>()
                    : string.IsNullOrEmpty(PostLoginMessage)
                        ? OpenViewMessage.For<PreAccountLoadingViewModel>()
                        : OpenViewMessage.For<PostLoginMessageInfoViewModel>(vm =>
                        {
                            vm.Html = PostLoginMessage;
                        })).ConfigureAwait(false);
        }
    }
}
