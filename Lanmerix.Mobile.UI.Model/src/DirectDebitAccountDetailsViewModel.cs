/*
 * Runs the account-details step of the direct debit wizard. It collects the account name, account
 * number and sort code and validates them. It requires both terms checkboxes, then, after passcode
 * verification, creates or updates the direct debit through the API and opens a success or failure
 * page. Payment type, amount, edit mode and field values live in the wizard base class and are
 * filled in by CopyFromPrevious from the page that opened this one. Control runs NextCommand →
 * MoveNext → ShowVerifyPasscode → ProcessDirectDebit → CreateOrUpdateDirectDebit, and
 * ProcessDirectDebit chooses the result page from the tuple that comes back.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Strings = Lanmerix.Mobile.Common.Strings;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    public class DirectDebitAccountDetailsViewModel : DirectDebitWizardViewModel
    {
        ILanmerixApi api;
        private bool hasConfirmedTerms;
        private bool hasConfirmedNewTerms;
        private bool showConfirmError;

        public DirectDebitAccountDetailsViewModel(IMessengerHub hub, ILanmerixApi api)
            : base(hub)
        {
            CurrentPage = DirectDebitWizardViewModel.PageType.AccountDetails;
            this.api = api;
            // HasSortCodeError, CanContinue and IsSortCodeEmpty are all computed from SortCode, so
            // they are listed with it here. The next lines do the same for the other inputs.
            ForwardChangeEvent(nameof(SortCode), nameof(HasSortCodeError), nameof(CanContinue), nameof(IsSortCodeEmpty));
            ForwardChangeEvent(nameof(AccountNumber), nameof(HasAccountNumberError), nameof(CanContinue), nameof(IsAccountNumberEmpty));
            ForwardChangeEvent(nameof(AccountName), nameof(CanContinue), nameof(IsAccountNameEmpty));
            ForwardChangeEvent(nameof(HasConfirmedTerms), nameof(CanContinue));

            // Only acts in edit mode. It opens the amount page seeded with this page's values and
            // gives it a CompletedAction that copies that page's values back into this one, so
            // amount changes made there show up here. Outside edit mode the command does nothing.
            EditAmountCommand = new DelegateCommand(_ =>
            {
                if (IsInEditMode)
                {
                    Messenger.Broadcast(OpenViewMessage.For<BeginDirectDebitViewModel>(x =>
                    {
                        x.CopyFromPrevious(this);
                        x.CompletedAction = () => CopyFromPrevious(x);
                    }));

                    return;
                }
            });
        }

        protected override bool GetCanContinue()
        {
            // The sort code must be exactly 8 characters including dashes, for example "12-34-56".
            // "123456" has no HasSortCodeError but still fails the length check. The account
            // number must be exactly 8 characters and all digits.
            return !IsAccountNameEmpty && !IsAccountNumberEmpty && !IsSortCodeEmpty && !HasSortCodeError && !HasAccountNumberError && SortCode?.Length == 8 && AccountNumber?.Length == 8;
        }

        /// <summary>
        /// Replaces the base navigation. Both terms flags must be set before verification starts.
        /// If either is missing, ShowConfirmError is raised and nothing is submitted.
        /// </summary>
        protected async override Task MoveNext()
        {
            if (CanContinue)
            {
                if (!HasConfirmedTerms)
                {
                    ShowConfirmError = true;
                    return;
                }
                if (!HasConfirmedNewTerms)
                {
                    ShowConfirmError = true;
                    return;
                }
                ShowConfirmError = false;
                await ShowVerifyPasscode();
            }
        }

        public async Task ShowVerifyPasscode()
        {
            // The submit runs only as the callback of passcode verification, so ProcessDirectDebit
            // is reached only through a successful verify.
            await Task.WhenAll(new Task[] { VerifyPasscodeViewModel.Verify(AutoTrackedScreenName, Messenger,  async () => { await ProcessDirectDebit(); }) });
        }

        private async Task ProcessDirectDebit()
        {
            IsLoading = true;

            // A new direct debit is posted when not in edit mode. In edit mode the existing one is
            // updated with PUT.
            var dd = await CreateOrUpdateDirectDebit((!IsInEditMode));

            // A null result means the API status was neither ApiResult nor UnknownFailure. No
            // result page is opened, and only the loading flag is cleared.
            if (dd != null)
            {
                if (dd.Item1)
                {
                    if (dd.Item2 != null)
                    {
                        if (IsInEditMode)
                        {
                            // The edit success page gets the date of the first direct debit read
                            // back from the API. With no date set, that page hides its date line.
                            await ShowPage<DirectDebitSuccessViewModel>(x => { x.IsEdit = IsInEditMode; x.Date = dd.Item2.Date; });
                        }
                        else
                        {
                            await ShowPage<DirectDebitSuccessViewModelv2>();
                        }
                    }
                    else
                    {
                        if (IsInEditMode)
                        {
                            await ShowPage<DirectDebitSuccessViewModel>(x => { x.IsEdit = IsInEditMode; });
                        }
                        else
                        {
                            await ShowPage<DirectDebitSuccessViewModelv2>();
                        }
                    }

                }
                else
                {
                    // Item1 false means the create or update call finished but did not report
                    // success, or nothing could be read back after it.
                    await ShowPage<DirectDebitFailureViewModel>();
                }
            }
            IsLoading = false;
        }

        /// <summary>
        /// Returns null when no usable API status came back. Returns (true, first stored direct
        /// debit) after a successful write that reads back at least one record. Returns (false,
        /// null) otherwise.
        /// </summary>
        private async Task<Tuple<bool, DirectDebit>> CreateOrUpdateDirectDebit(bool isNew)
        {
            IApiResult<bool> result = null;
            string productId = null;
            await TryRequest(api, async () =>
            {
                // Dashes are stripped from the sort code before sending, so "12-34-56" goes out as
                // "123456". The amount or percentage goes out as the payment option's Value.
                var dd = new DirectDebit() { AccountName = AccountName, AccountNumber = AccountNumber, SortCode = SortCode.Replace("-", ""), PaymentOption = new PaymentOption() { PaymentType = this.PaymentType, Value = Parameter } };
                productId = await LanmerixApiSingleProduct.GetSingleProductId(api);

                if (isNew)
                {
                    result = await api.PostDirectDebit(productId, dd);
                }
                else
                {
                    result = await api.PutDirectDebit(productId, dd);
                }
            });

            // The status is checked with ?. on both sides, so a null result skips straight to
            // returning null.
            if (result?.Status == ResultStatus.ApiResult || result?.Status == ResultStatus.UnknownFailure)
            {
                if (result.TryGetResult())
                {
                    // After a successful write, the stored direct debits are fetched again and the
                    // first one is used as the confirmed record.
                    var dd = (await api.GetDirectDebit(productId)).TryGetResult();
                    if (dd != null && dd.Count > 0)
                    {
                        return Tuple.Create<bool, DirectDebit>(true, dd[0]);
                    }
                }

                return Tuple.Create<bool, DirectDebit>(false, null);
            }
            return null;
        }

        public ICommand EditAmountCommand { get; }

        public bool IsAccountNameEmpty => string.IsNullOrWhiteSpace(AccountName);
        public bool IsAccountNumberEmpty => string.IsNullOrWhiteSpace(AccountNumber);
        public bool IsSortCodeEmpty => string.IsNullOrWhiteSpace(SortCode);

        public bool HasSortCodeError => GetSortCodeError();
        public bool HasAccountNumberError => GetAccountNumberError();

        public string Title => !IsInEditMode ? Common.Strings.AccountDetailsLabel : Common.Strings.EditAccountDetailsLabel;

        public string ButtonLabel => !IsInEditMode ? Common.Strings.SetUpDirectDebitButton : Common.Strings.SaveChangesButton;

        public bool HasConfirmedTerms
        {
            get => hasConfirmedTerms;
            set
            {
                // The tracking event and the clearing of the error happen only when the value
                // actually changes. Unticking never re-raises the error here; only MoveNext sets
                // it.
                if (SetProperty(ref hasConfirmedTerms, value, nameof(HasConfirmedTerms)))
                {
                    Messenger.Broadcast(new TrackEventMessage("UIAction", "DDAcceptTerms", HasConfirmedTerms.ToString()));
                    if (HasConfirmedTerms)
                    {
                        ShowConfirmError = false;
                    }
                }
            }
        }

        public bool HasConfirmedNewTerms
        {
            get => hasConfirmedNewTerms;
            set
            {
                if (SetProperty(ref hasConfirmedNewTerms, value, nameof(HasConfirmedNewTerms)))
                {
                    // Uses the same "DDAcceptTerms" event name as HasConfirmedTerms, so the two
                    // checkboxes cannot be told apart by event name alone.
                    Messenger.Broadcast(new TrackEventMessage("UIAction", "DDAcceptTerms", HasConfirmedNewTerms.ToString()));
                    if (HasConfirmedNewTerms)
                    {
                        ShowConfirmError = false;
                    }
                }
            }
        }

        public bool ShowConfirmError
        {
            get => showConfirmError;
            set => SetProperty(ref showConfirmError, value, nameof(ShowConfirmError));
        }

        private bool GetSortCodeError()
        {
            if (IsSortCodeEmpty)
                return false;

            // With dashes removed, anything shorter than 6 characters is an error. Longer values
            // are errors only if they contain a non-digit. For example, "12-34-5" becomes "12345",
            // which is an error.
            string sc = SortCode.Replace("-", "");

            if (sc.Length >= 6)
                return sc.ToCharArray().Any(c => !char.IsDigit(c));

            return true;
        }

        private bool GetAccountNumberError()
        {
            if (IsAccountNumberEmpty)
                return false;

            // Same pattern as the sort code but without dash stripping and with a threshold of 8.
            // "1234567" is an error, and "123456789" is not an error here but fails the
            // exact-length check in GetCanContinue.
            if (AccountNumber.Length >= 8)
                return AccountNumber.ToCharArray().Any(c => !char.IsDigit(c));

            return true;
        }

        public override string AutoTrackedScreenName
        {
            get
            {
                return !IsInEditMode ? "DDSetupAccountDetails" : "DDEditAccountDetails";
            }
        }

    }
}
