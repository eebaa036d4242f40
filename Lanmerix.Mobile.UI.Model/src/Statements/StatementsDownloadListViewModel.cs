/*
 * Builds the page that lists downloadable digital statements and shares a chosen one as a PDF.
 * InitAsync fetches wording, annual dates and monthly dates concurrently. It fills one heading
 * group per non-empty period, annual first, and hides the list only when both periods come back
 * empty. It then reads two message strings from the wording. Selecting a row runs the download
 * command. That command fetches the PDF for the row's date, opens the system share sheet if the
 * file exists, and then clears the selection.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Microsoft.Maui.ApplicationModel.DataTransfer;


namespace Lanmerix.Mobile.UI.Model.Statements
{
    public class StatementsDownloadListViewModel : PageViewModelBase
    {
        /// <summary>
        /// Static, so it is shared by every instance and replaced on each load. Until the first
        /// load it is null, and GetDescriptionText then returns empty strings.
        /// </summary>
        static Dictionary<string, string[]> DownloadStatementText = null;
        protected ILanmerixApi Api { get; }

        public StatementsDownloadListViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            Api = api;
            HasBackButton = true;
            ShowStatementList = true;
        }

        /// <summary>
        /// Initialize the view model
        /// </summary>
        /// <returns></returns>
        public override async Task InitAsync()
        {
            await base.InitAsync();

            // A fresh collection on each init keeps a repeated init from adding the groups twice.
            // PopulateStatementsList needs this collection to exist.
            DigitalStatementsList = new ObservableCollection<DigitalStatementListContainer>();

            await TryRequestWithLoadingProgress(Api, async () =>
            {
                var wordingTask = Api.GetStatementWording().TryGetResult();
                var annualStatementTask = Api.GetDigitalStatementsAnnual().TryGetResult();
                var monthlyStatementTask = Api.GetDigitalStatementsMonthly().TryGetResult();

                await Task.WhenAll(wordingTask, annualStatementTask, monthlyStatementTask);

                var downloadStatementTextResult =  await wordingTask;
                var annualStatementsResult =  await annualStatementTask;
                var monthlyStatementsResult =  await monthlyStatementTask;

                DownloadStatementText = downloadStatementTextResult ?? new Dictionary<string, string[]>();

                // Annual is added before monthly, so the annual group always comes first in the
                // list.
                if (annualStatementsResult is not null && annualStatementsResult.Any())
                {
                    this.PopulateStatementsList(annualStatementsResult, StatementPeriod.Annual);
                }
                if (monthlyStatementsResult is not null && monthlyStatementsResult.Any())
                {
                    this.PopulateStatementsList(monthlyStatementsResult, StatementPeriod.Monthly);
                }

                // The empty-state message needs both lists to be present and empty. If either is
                // null, ShowStatementList stays true.
                if (monthlyStatementsResult is not null && !monthlyStatementsResult.Any() && 
                    annualStatementsResult != null && !annualStatementsResult.Any())
                {
                    ShowStatementList = false;
                    await Api.PostMiActivity(new Activity()
                    {
                        Category = "DigitalStatements",
                        Screen = "StatementSummaries",
                        Component = "NoStatementsMessage",
                        Action = "Show"
                    });
                }
               
            }, true);

            // This runs after the request block, so if the load failed it reads whatever wording
            // is left from an earlier load, or empty text.
            PrimaryMessage = GetDescriptionText("download_a_statement", 0);
            SecondaryMessage = GetDescriptionText("download_a_statement", 1);
        }

        /// <summary>
        /// Gets the primary message for the first cell.
        /// </summary>
        private string primaryMessage;
        public string PrimaryMessage
        {
            get => primaryMessage;
            private set => SetProperty(ref primaryMessage, value);
        }

        /// <summary>
        /// Gets the secondary message for the first cell.
        /// </summary>
        private string secondaryMessage;
        public string SecondaryMessage
        {
            get => secondaryMessage;
            private set => SetProperty(ref secondaryMessage, value);
        }

        /// <summary>
        /// Indicates the back button availability
        /// </summary>
        bool hasBackButton;
        public bool HasBackButton
        {
            get => hasBackButton;
            set => SetProperty(ref hasBackButton, value);
        }

        /// <summary>
        /// Indicates the show statement availability
        /// </summary>
        bool showStatementList;
        public bool ShowStatementList
        {
            get => showStatementList;
            set => SetProperty(ref showStatementList, value);
        }

        /// <summary>
        /// Statements which can be downloaded
        /// </summary>
        ObservableCollection<DigitalStatementListContainer> digitalStatementsList;

        /// <summary>
        /// Gets the Statement to download
        /// </summary>
        public ObservableCollection<DigitalStatementListContainer> DigitalStatementsList
        {
            get => digitalStatementsList;
            set
            {
                SetProperty(ref digitalStatementsList, value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Selected statement to download
        /// </summary>
        DigitalStatementViewModel selectedStatement;
        public DigitalStatementViewModel SelectedStatement
        {
            get => this.selectedStatement;
            set
            {
                SetProperty(ref this.selectedStatement, value);
                // Any non-null assignment starts a download, even if the same row is picked again.
                // Each read of the command property creates a new command.
                if(value != null)
                    this.DownloadDigitalStatementCommand.Execute(null);
            }
        }

        public async Task DownloadPDFStatement()
        {
            if (SelectedStatement == null)
            { 
                return; 
            }

            // ParseExact throws a FormatException unless the date is exactly in dd/MM/yyyy form.
            // The API request uses the same day, month and year joined by hyphens.
            DateTime parsedDate = DateTime.ParseExact(SelectedStatement.StatementDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            string requestDate = parsedDate.ToString("dd-MM-yyyy");
                 
            // Back navigation is hidden while the PDF is fetched and shared, and shown again
            // afterwards.
            HasBackButton = false;
            
            await TryRequestWithLoadingProgress(Api, async () =>
            {
                string filePath;
                if (SelectedStatement.StatementPeriod == StatementPeriod.Annual)
                {
                    filePath = await Api.GetAnnualStatementPdf(requestDate).TryGetResult();
                    
                }
                else  
                {
                    filePath = await Api.GetMonthlyStatementPdf(requestDate).TryGetResult();
                }
                
                // The share sheet opens only for a non-empty path that points to a file on the
                // device. Otherwise the download ends silently.
                if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
                {
                    await Share.Default.RequestAsync(new ShareFileRequest
                    {
                        Title = "Your Lanmerix Statement",
                        File = new ShareFile(filePath)
                    });
                }
        
            }, true);

            HasBackButton = true;
            // Clearing the selection does not start another download, because the setter only runs
            // the command for non-null values.
            SelectedStatement = null;
        }

        /// <summary>
        /// The download, the tracking broadcast and the activity post run concurrently. The second
        /// argument makes the command always executable.
        /// </summary>
        public ICommand DownloadDigitalStatementCommand =>
            new LockingAsyncCommand(_ => Task.WhenAll(this.DownloadPDFStatement(), this.Messenger.BroadcastAsync(new TrackEventMessage("UIAction", ComponentDescription)),
                                                    this.Api.PostMiActivity(new Activity()
                                                    {
                                                        Category = "DigitalStatements",
                                                        Screen = "StatementSummaries",
                                                        Component = ComponentDescription,
                                                        Action = "Click"
                                                    })
                                                    ),
            x => true);

        /// <summary>
        /// Returns the text at index in the wording entry for viewModelName. A missing dictionary,
        /// missing key, null array or too-short array gives an empty string. For example, an array
        /// of length 1 with index 1 returns empty.
        /// </summary>
        protected static string GetDescriptionText(string viewModelName, int index = 0)
        {
            if(DownloadStatementText == null) 
            {
                return String.Empty;
            }

            if (!DownloadStatementText.ContainsKey(viewModelName))
            {
                return String.Empty;
            }

            if (DownloadStatementText[viewModelName] == null || DownloadStatementText[viewModelName].Length <= index)
            {
                return String.Empty;
            }

            return DownloadStatementText[viewModelName][index];
        }

        /// <summary>
        /// Gets the component description based on the annual and monthly statement.
        /// </summary>
        private string ComponentDescription => this.SelectedStatement.StatementPeriod != StatementPeriod.Monthly
                ? "DownloadAnnualStatementButton"
                : "DownloadMonthlyStatementButton";

        /// <summary>
        /// The method which populates the statement data in the Digital statement list view.
        /// </summary>
        /// <param name="statementDates">Statement Dates retrieved as part of service call</param>
        private void PopulateStatementsList(IEnumerable<string> statementDates, StatementPeriod statementPeriod)
        {
            // Each date keeps its raw string for the download request, plus a display form from
            // DownloadStatementDateConverter.
            if (statementDates is null)
            {
                return;
            }

            var container = statementPeriod == StatementPeriod.Annual
                                ? new DigitalStatementListContainer("Annual Statement")
                                : new DigitalStatementListContainer("Monthly Statements");

            foreach (var statementDate in statementDates)
            {
                var dateDisplay = DownloadStatementDateConverter.ConvertTo(statementDate, statementPeriod);
                container.Add(new DigitalStatementViewModel
                {
                    DateDisplay = dateDisplay,
                    StatementDate = statementDate,
                    StatementPeriod = statementPeriod
                });
            }

            this.DigitalStatementsList.Add(container);
        }

        public override string AutoTrackedScreenName => "StatementsDownloadListPage";
    }
}
