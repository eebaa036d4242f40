/*
 * Shows and edits whether the user also gets paper statements. Digital statements stay on in both
 * cases. InitAsync loads the stored preference and then sets hasLoaded. Until hasLoaded is set,
 * changes to ReceivePaperStatements only update the UI. After that, each real change posts the new
 * preference and an activity record to the API. The description text switches between two fixed
 * sentences based on the toggle.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Statements
{
    public class StatementPreferencesViewModel : PageViewModelBase
    {
        private const string PaperStatementToggleOnText = "We'll always show you digital statements. To stop receiving paper statements, please select this below.";
        private const string PaperStatementToggleOffText = "We'll always show you digital statements. If you would like to receive paper statements too, please select this below.";

        private readonly ILanmerixApi api;
        /// <summary>
        /// Stays false while the initial value is assigned from the server, so that this assignment
        /// is not posted back as a user change.
        /// </summary>
        private bool hasLoaded;
        private bool receivePaperStatements;

        public override string AutoTrackedScreenName => "StatementPreferences";

        public StatementPreferencesViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            this.api = api;

            // Makes the description text refresh whenever the toggle changes.
            this.ForwardChangeEvent(nameof(ReceivePaperStatements), nameof(StatementPreferencesDescriptionText));
        }

        public override async Task InitAsync()
        {
            await TryRequestWithLoadingProgress(api, async () =>
            {
                ReceivePaperStatements = (await api.GetStatementPreferences().TryGetResult()).ReceivePaperStatements;
                hasLoaded = true;
            }, true);
        }
        public bool ReceivePaperStatements
        {
            get => receivePaperStatements;
            set
            {
                // An unchanged value returns early, so re-setting the same value posts nothing.
                if (value == receivePaperStatements){ return; }
                SetProperty(ref receivePaperStatements, value);
                if (!hasLoaded) { return; }
                // Both posts are started without being awaited, so the setter returns before the
                // server responds.
                api.PostStatementPreferences(new StatementPreferences() { ReceivePaperStatements = value });
                api.PostMiActivity(new Activity()
                {
                    Category = "MyPreferences",
                    Screen = "StatementPreferences",
                    Component = "PaperStatementsSwitch",
                    Action = value ? "On" : "Off"
                });

            }
        }

        public string StatementPreferencesDescriptionText => this.ReceivePaperStatements ? PaperStatementToggleOnText : PaperStatementToggleOffText;

        /// <summary>
        /// Command to navigate back
        /// </summary>
        public ICommand BackCommand => new LockingAsyncCommand(_ => Task.WhenAll(Messenger.BroadcastAsync(new PopViewMessage()), api.PostMiActivity(new Activity()
        {
            Category = "MyPreferences",
            Screen = "StatementPreferences",
            Component = "BackButton",
            Action = "Click"
        })));
    }
}
