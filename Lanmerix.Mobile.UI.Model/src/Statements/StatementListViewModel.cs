/*
 * Loads one product's statements for the statements page and tracks which statement is being
 * viewed. InitAsync runs ApiCalls with the instance's cancellation token. ApiCalls first fetches
 * the product id, then requests product details and statements together. The results are sorted by
 * date and wrapped as StatementViewModel items, and the newest one is marked new and selected.
 * Selecting a statement starts loading its content and broadcasts a tracking event. Leaving the
 * page or pressing back cancels the shared token, so a response that arrives later is dropped
 * instead of applied.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Statements
{
    public class StatementListViewModel : PageViewModelBase, IStatementListViewModel
    {
        ILanmerixApi api;
        IPlatformService platform;
        StatementViewModel latestStatement;
        ProductDetails productDetails;
        /// <summary>
        /// One source per instance, shared by the load in InitAsync, by OnDisappearingAsync and by
        /// BackCommand.
        /// </summary>
        CancellationTokenSource cancellationToken;

        public StatementListViewModel(IMessengerHub messenger, ILanmerixApi api, IPlatformService platformService) : base(messenger)
        {
            this.api = api;
            this.platform = platformService;
            cancellationToken = new CancellationTokenSource();

            // Ties Title to SelectedStatement, because Title is derived from the selected item.
            ForwardChangeEvent(nameof(SelectedStatement), nameof(Title));
        }

        public override async Task InitAsync()
        {
            
            await this.ApiCalls(cancellationToken.Token);
        }
        public override Task OnDisappearingAsync()
        {
            // Cancellation is queued on the thread pool, and base.OnDisappearingAsync runs without
            // waiting for it.
            Task.Run(cancellationToken.Cancel);
            return base.OnDisappearingAsync();
        }

        public async Task ApiCalls(CancellationToken token)
        {
            await TryRequestWithLoadingProgress(api, async () =>
            {
                // Make call to get the product ID
                var productId = await api.GetSingleProductId();
                // Both requests need the product id, so they start only after it arrives, and then
                // they run concurrently.
                var productDetailsTask = api.GetProductDetails(productId).TryGetResult();
                var statementsTask = api.GetStatements(productId, token).TryGetResult();

                await Task.WhenAll(productDetailsTask, statementsTask);

                // If the page was left while the requests ran, nothing is assigned, so Statements
                // and SelectedStatement keep their previous values.
                if(token.IsCancellationRequested)
                {
                    Logger.Info("Tasks cancellation");
                    return;
                    
                }
                productDetails = await productDetailsTask;
                var statementList = await statementsTask;

                // Statements are sorted in ascending date order. Each one is built with the same
                // CurrentBalance from the product details.
                Statements = statementList.OrderBy(s => s.Date)
                                        .Select(s => StatementViewModel
                                            .FromStatement(Messenger, s, productDetails.CurrentBalance))
                                            .ToArray();

                // Because of the ascending sort, the last item is the newest. When the list is
                // empty this is null, and nothing is selected.
                latestStatement = Statements.LastOrDefault();
                if (latestStatement != null)
                {
                    latestStatement.IsNew = true;
                    SelectedStatement = latestStatement;
                }
                Logger.Info($"StatementsViewModel: {Statements.Count()} statements loaded");

            }, true, token);
        }

        /// <summary>
        /// Statements
        /// </summary>
        IEnumerable<StatementViewModel> statements;
        public IEnumerable<StatementViewModel> Statements
        {
            // The getter never returns null, so the HasStatements and NoStatements checks below
            // reduce to whether the sequence has any items.
            get => statements ?? Enumerable.Empty<StatementViewModel>();
            private set
            {
                base.SetProperty(ref statements, value);
                OnPropertyChanged(nameof(HasStatements));
                OnPropertyChanged(nameof(NoStatements));
            }
        }

        /// <summary>
        /// Gets the current statement title
        /// </summary>
        public string Title => this.SelectedStatement?.Title ?? Strings.StatementsNoneAvailableTitle;

        /// <summary>
        /// Indicates whether we have statements available to view
        /// </summary>
        public bool HasStatements => this.Statements?.Any() == true;
        /// <summary>
        /// Indicates whether no statements are available
        /// </summary>
        public bool NoStatements => this.Statements?.Any() == false;

        /// <summary>
        /// Selected statement to view
        /// </summary>
        StatementViewModel selectedStatement;
        public StatementViewModel SelectedStatement
        {
            get => this.selectedStatement;
            set
            {
                // Title change is raised before the null check, so assigning null still notifies
                // the view but leaves the current selection in place.
                OnPropertyChanged(nameof(Title));
                if (value is null) { return; }
                SetProperty(ref this.selectedStatement, value);
                // PopulateAsync is not awaited here; a fault from it is only passed to the logger.
                Logger.LogIfFaulted(value.PopulateAsync(this.api), nameof(SelectedStatement));

                // The event label is the statement date formatted as MM/yyyy.
                this.Messenger.Broadcast(new TrackEventMessage("UIAction", "StatementsViewStatement", SelectedStatement.Date.ToString("MM/yyyy")));
            }
        }

        /// <summary>
        /// Command to download statements
        /// </summary>
        public ICommand DownloadStatementsCommand => new LockingAsyncCommand(
            _ =>
                Task.WhenAll(
                    ShowPage<StatementsDownloadListViewModel>(),
                    this.Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "DownloadAStatementButton")),
                    this.api.PostMiActivity(new Activity()
                    {
                        Category = "DigitalStatements",
                        Screen = "StatementSummaries",
                        Component = "DowloadAStatementButton",
                        Action = "Click"
                    })
                )
        );

        /// <summary>
        /// Command to navigate back
        /// </summary>
        public ICommand BackCommand => new LockingAsyncCommand(_ => Task.WhenAll(Task.Run(cancellationToken.Cancel), Messenger.BroadcastAsync(new PopViewMessage())));

        /// <summary>
        /// Name under which this page is tracked automatically.
        /// </summary>
        public override string AutoTrackedScreenName => "Statements";
    }
}
