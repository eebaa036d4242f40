/*
 * Drives UI.Model view models with a real DefaultMessengerHub and stubbed or mock APIs, and checks
 * their navigation and request handling. The constructor subscribes to OpenViewMessage, so each
 * screen the hub is asked to open lands in opened. Stub turns any interface into a DispatchProxy
 * whose members answer through one function of member name and arguments.
 */
using System.Reflection;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.MockApi;
using Lanmerix.Mobile.UI.Model;
using Lanmerix.Mobile.UI.Model.Account;
using Lanmerix.Mobile.UI.Model.ContactDetails;
using Lanmerix.Mobile.UI.Model.ECommerce;

namespace Lanmerix.Mobile.Tests.UIModel;

public class NavigationAndRequestTests
{
    readonly DefaultMessengerHub messenger = new();
    readonly List<OpenViewMessage> opened = new();
    int posts;

    public NavigationAndRequestTests() => messenger.Subscribe<OpenViewMessage>(opened.Add);

    // The edit-mobile screen saves the number through PostContactDetails.
    ContactDetailsEditMobileNumberViewModel EditMobile(ILanmerixApi api)
    {
        // Changes the number from 07700900000 to 07700900123, so UpdateCommand has an edited value
        // to post.
        var vm = new ContactDetailsEditMobileNumberViewModel(messenger, api);
        vm.SetContactDetails(new ContactDetails { MobileNumber = "07700900000" });
        vm.InitAsync().Wait();
        vm.EditedValue = "07700900123";
        return vm;
    }

    [Fact]
    public void A_second_tap_while_the_first_run_is_going_is_ignored()
    {
        // Left unfinished, so the first UpdateCommand run is still awaiting the post when the
        // second tap comes.
        var pending = new TaskCompletionSource<IApiResult<bool>>();
        var update = EditMobile(Stub.Of<ILanmerixApi>((name, _) =>
        {
            if (name != "PostContactDetails") return null;
            posts++;
            return pending.Task;
        })).UpdateCommand;

        update.Execute(null);
        update.Execute(null);
        Assert.Equal(1, posts);

        // Completing the first post ends that run, so the next tap posts again and the count
        // reaches 2.
        pending.SetResult(Stub.Of<IApiResult<bool>>());
        update.Execute(null);
        Assert.Equal(2, posts);
    }

    [Theory]
    [InlineData(ResultStatus.NoConnection, typeof(LoadingFailedViewModel))]
    [InlineData(ResultStatus.ServerError, typeof(ServerErrorViewModel))]
    [InlineData(ResultStatus.UnknownFailure, typeof(ServerErrorViewModel))]
    [InlineData(ResultStatus.Maintenance, null)]
    [InlineData(null, null)]
    public void A_failed_request_opens_its_error_screen_whose_retry_runs_the_request_again(ResultStatus? failure, Type screen)
    {
        // ResultStatusOverride makes the mock answer with that failure. Null leaves it answering
        // normally, and that row, like Maintenance, expects no screen.
        var api = new MockLanmerixApi(null, messenger, new ScenarioApplier()) { ResultStatusOverride = failure };
        var vm = EditMobile(api);

        vm.UpdateCommand.Execute(null);

        Assert.False(vm.IsLoading);
        Assert.Equal(screen, opened.SingleOrDefault()?.ViewType);
        if (screen == null) return;
        // The error screen is built with the messenger, then the message's ViewInitializer sets it
        // up with the retry.
        var error = (RetryPageViewModelBase)Activator.CreateInstance(screen, messenger);
        opened[0].ViewInitializer(error);
        var retry = (ICommand)screen.GetProperty("RetryCommand").GetValue(error);

        // A retry while the override still fails opens the error screen a second time.
        retry.Execute(null);
        Assert.Equal(2, opened.Count);

        // Once the override is cleared, the retry succeeds and opens nothing more.
        api.ResultStatusOverride = null;
        retry.Execute(null);
        Assert.Equal(2, opened.Count);
    }

    [Theory]
    [InlineData("ProductOffer")]
    [InlineData("BalanceTransferOffer")]
    [InlineData("LoanReferral")]
    public void The_account_summary_stays_loaded_when_an_offer_request_fails(string request)
    {
        // The account summary reads its feature switches from the embedded Constants.json.
        BuildData.Load<LanmerixBuildDataJson, LanmerixBuildConstants>();
        var api = new MockLanmerixApi(null, messenger, new ScenarioApplier());
        // The offer popup request answers a server error; an offer lookup with no canned reply faults.
        typeof(ApiState).GetProperty(request).SetValue(api.State, request == "ProductOffer" ? MockApiResult.Error<Productoffer>(ResultStatus.ServerError) : null);
        var vm = new AccountsViewModelOld(messenger, api, Stub.Of<IPermissionsService>(), Stub.Of<IPersistentStorage>(), Stub.Of<IPlatformService>(), Stub.Of<IPreferencesDataService>(), Stub.Of<IWalletService>());

        // Loaded shows that the summary finished loading even though the offer request failed.
        vm.OnAppearingAsync().Wait();

        Assert.Equal(AccountsViewModelOld.AccountsState.Loaded, vm.LoadingState);
    }

    [Fact]
    public void A_direct_debit_whose_product_lookup_has_no_connection_opens_the_connection_error_and_stops_loading()
    {
        var api = new MockLanmerixApi(null, messenger, new ScenarioApplier()) { ResultStatusOverride = ResultStatus.NoConnection };
        // The next line reaches the private ProcessDirectDebit through reflection and blocks until
        // it ends; the override makes its product lookup answer NoConnection.
        var vm = new DirectDebitAccountDetailsViewModel(messenger, api) { AccountName = "John Doe", SortCode = "12-34-56", AccountNumber = "12345678" };

        ((Task)typeof(DirectDebitAccountDetailsViewModel).GetMethod("ProcessDirectDebit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vm, null)).Wait();

        Assert.False(vm.IsLoading);
        Assert.Equal(typeof(LoadingFailedViewModel), Assert.Single(opened).ViewType);
    }

    [Fact]
    public void The_fingerprint_setting_with_a_stored_passcode_shows_on_without_asking_for_the_passcode_again()
    {
        // Only HasPasscodeStoredAsync answers true; every other passcode member falls back to
        // Stub's defaults.
        var passcode = Stub.Of<IPasscodeService>((name, _) => name == "HasPasscodeStoredAsync" ? Task.FromResult(true) : null);
        var vm = new UI.Model.Settings.BiometricsSettingViewModel(messenger, passcode, Stub.Of<IBiometricService>(), Stub.Of<IPlatformService>(), Stub.Of<Lanmerix.Mobile.Common.Domain.Wallet.IWalletExtensionsService>());

        vm.OnAppearingAsync().Wait();

        Assert.True(vm.BiometricsEnabled);
        Assert.Empty(opened);
    }

    [Theory]
    [InlineData(StepUpJourneyType.NotInApp, -1)]
    [InlineData(StepUpJourneyType.InApp, 3)]
    public void Back_to_the_request_list_clears_all_history_outside_the_app_and_the_three_pages_since_the_list_inside(StepUpJourneyType journey, int pages)
    {
        // A property read reaches the proxy under its getter name, so the stub answers
        // get_CurrentJourney with the journey under test.
        var eCommerce = Stub.Of<IECommerceService>((name, _) => name == "get_CurrentJourney" ? journey : null);
        new PaymentRequestAlreadyActedUponViewModel(messenger, Stub.Of<ILanmerixApi>(), eCommerce).BackToPaymentRequestsCommand.Execute(null);

        var message = Assert.Single(opened);
        Assert.Equal(typeof(ListPaymentRequestsViewModel), message.ViewType);
        // -1 marks the NotInApp row, which expects the whole history cleared instead of a page
        // count.
        if (pages < 0)
            Assert.IsType<HistoryAction.ClearAllHistoryAction>(message.HistoryAction);
        else
            Assert.Equal(pages, Assert.IsType<HistoryAction.ClearNPagesHistoryAction>(message.HistoryAction).NumberOfPages);
    }
}

/// <summary>
/// An interface answered by a function of the member name and arguments; Task results default to
/// completed ones.
/// </summary>
public class Stub : DispatchProxy
{
    Func<string, object[], object> answer;

    public static T Of<T>(Func<string, object[], object> answer = null)
    {
        // Create returns the proxy typed as T; casting through object reaches the Stub behind it,
        // so its answer can be set.
        var stub = Create<T, Stub>();
        ((Stub)(object)stub).answer = answer ?? ((_, _) => null);
        return stub;
    }

    protected override object Invoke(MethodInfo method, object[] args)
    {
        var type = method.ReturnType;
        // A non-null answer wins. Otherwise Task gives a completed task, and Task<T> gives
        // FromResult(null), which reflection turns into default(T), so a Task<bool> completes with
        // false. Other value types get their default, and void or reference types get null. An
        // answer cannot force a null Task, because null falls through to these defaults.
        return answer(method.Name, args)
               ?? (type == typeof(Task) ? Task.CompletedTask
                   : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>)
                       ? typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(type.GetGenericArguments()[0]).Invoke(null, [null])
                       : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null);
    }
}
