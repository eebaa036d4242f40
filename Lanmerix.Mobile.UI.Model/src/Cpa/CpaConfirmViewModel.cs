/*
 * Loads the single product's CPA record when the page initialises and shows its payment start
 * date. When the user sets up, it asks for passcode verification, then posts a new CPA and opens
 * the success or failure page. SetUpAsync posts whatever productId holds, and productId is only
 * filled in by InitAsync's request.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Domain;
namespace Lanmerix.Mobile.UI.Model.Cpa
{
    /// <summary>
    /// Page for welcoming the user to CPA and setting it up
    /// </summary>
    public class CpaConfirmViewModel : PageViewModelBase
    {
        /// <summary>
        /// Set inside InitAsync's request and read by SetUpAsync. It stays null until that request
        /// has fetched the product id.
        /// </summary>
        private string productId;
        private readonly ILanmerixApi api;

        /// <summary>
        /// The start date of the Cpa
        /// </summary>
        public string StartDate { get; set; } = string.Empty;

        /// <summary>
        /// Creates an instance of <see cref="CpaConfirmViewModel"/>
        /// </summary>
        public CpaConfirmViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
        {
            this.api = api;
        }

        /// <summary>
        /// Set up button command
        /// </summary>
        public ICommand SetUpCommand => new LockingAsyncCommand(_ => ShowPasscodeAndPostCpa());

        /// <inheritdoc />
        public override string AutoTrackedScreenName => "CPAConfirm";

        /// <inheritdoc />
        public override async Task InitAsync()
        {
            await base.InitAsync();

            await TryRequestWithLoadingProgress(api, async () =>
            {
                productId = await LanmerixApiSingleProduct.GetSingleProductId(api);
                CpaResult cpaInfo = await api.GetCpa(productId).TryGetResult();

                // When the CPA has no payment start date, StartDate keeps its empty-string
                // default.
                if (cpaInfo.PaymentStartDate.HasValue)
                    StartDate = cpaInfo.PaymentStartDate.Value.ToString(Strings.CpaStartDateFormat);
                
                // StartDate is a plain auto-property that raises no change notification, so the
                // view only picks up the new value through this call.
                AllPropertiesChanged();

            }, disableCloseButton: true);
        }

        private async Task ShowPasscodeAndPostCpa()
		{
			// SetUpAsync is passed as the callback to VerifyPasscodeViewModel.Verify, so the CPA
			// is posted from inside the passcode flow rather than directly by the command.
			await Task.WhenAll(VerifyPasscodeViewModel.Verify(AutoTrackedScreenName, Messenger, async () =>
			{
				await SetUpAsync();
			}));
		}

		private Task SetUpAsync()
        {
            return TryRequestWithLoadingProgress(api, async () =>
            {
                CreateCpaResult createCpaResult = await api.PostCpa(productId).TryGetResult();

                // Any result other than Created, not only an explicit failure value, leads to the
                // failure page.
                if (createCpaResult == CreateCpaResult.Created)
                    await ShowPage<CpaSuccessViewModel>();
                else
                    await ShowPage<CpaFailedViewModel>();
            }, disableCloseButton: true);
        }
    }
}
