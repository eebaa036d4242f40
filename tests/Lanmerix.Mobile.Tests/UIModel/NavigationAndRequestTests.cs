using System.Reflection;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ECommerce;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model;
using Lanmerix.Mobile.UI.Model.ContactDetails;
using Lanmerix.Mobile.UI.Model.ECommerce;

namespace Lanmerix.Mobile.Tests.UIModel;

public class NavigationAndRequestTests
{
    readonly DefaultMessengerHub messenger = new();
    readonly List<OpenViewMessage> opened = new();
    int posts;

    // A result without a response, as the api gives for any failed request.
    static IApiResult<bool> NoAnswer => Stub.Of<IApiResult<bool>>();

    public NavigationAndRequestTests() => messenger.Subscribe<OpenViewMessage>(opened.Add);

    // The edit-mobile screen saves through PostContactDetails, answered here by post.
    ContactDetailsEditMobileNumberViewModel EditMobile(Func<Stub, Task<IApiResult<bool>>> post)
    {
        ILanmerixApi api = null;
        api = Stub.Of<ILanmerixApi>((name, _) =>
        {
            if (name != "PostContactDetails") return null;
            posts++;
            return post(Stub.Get(api));
        });
        var vm = new ContactDetailsEditMobileNumberViewModel(messenger, api);
        vm.SetContactDetails(new ContactDetails { MobileNumber = "07700900000" });
        vm.InitAsync().Wait();
        vm.EditedValue = "07700900123";
        return vm;
    }

    [Fact]
    public void A_second_tap_while_the_first_run_is_going_is_ignored()
    {
        var pending = new TaskCompletionSource<IApiResult<bool>>();
        var update = EditMobile(_ => pending.Task).UpdateCommand;

        update.Execute(null);
        update.Execute(null);
        Assert.Equal(1, posts);

        pending.SetResult(NoAnswer);
        update.Execute(null);
        Assert.Equal(2, posts);
    }

    [Theory]
    [InlineData(ResultStatus.NoConnection, typeof(LoadingFailedViewModel))]
    [InlineData(ResultStatus.ServerError, typeof(ServerErrorViewModel))]
    public void A_failed_request_opens_its_error_screen_whose_retry_runs_the_request_again(ResultStatus failure, Type screen)
    {
        var vm = EditMobile(api =>
        {
            api.Raise(failure, "req-7");
            return Task.FromResult(NoAnswer);
        });

        vm.UpdateCommand.Execute(null);

        var message = Assert.Single(opened);
        Assert.Equal(screen, message.ViewType);
        Assert.False(vm.IsLoading);
        var error = (RetryPageViewModelBase)Activator.CreateInstance(screen, messenger);
        message.ViewInitializer(error);
        Assert.Equal("req-7", error.RequestId);

        ((ICommand)screen.GetProperty("RetryCommand").GetValue(error)).Execute(null);
        Assert.Equal(2, posts);
        Assert.Equal(2, opened.Count);
    }

    [Fact]
    public void A_request_without_a_network_failure_opens_no_error_screen()
    {
        EditMobile(_ => Task.FromResult(NoAnswer)).UpdateCommand.Execute(null);

        Assert.Empty(opened);
    }

    [Theory]
    [InlineData(StepUpJourneyType.NotInApp, -1)]
    [InlineData(StepUpJourneyType.InApp, 3)]
    public void Back_to_the_request_list_clears_all_history_outside_the_app_and_the_three_pages_since_the_list_inside(StepUpJourneyType journey, int pages)
    {
        var eCommerce = Stub.Of<IECommerceService>((name, _) => name == "get_CurrentJourney" ? journey : null);
        new PaymentRequestAlreadyActedUponViewModel(messenger, Stub.Of<ILanmerixApi>(), eCommerce).BackToPaymentRequestsCommand.Execute(null);

        var message = Assert.Single(opened);
        Assert.Equal(typeof(ListPaymentRequestsViewModel), message.ViewType);
        if (pages < 0)
            Assert.IsType<HistoryAction.ClearAllHistoryAction>(message.HistoryAction);
        else
            Assert.Equal(pages, Assert.IsType<HistoryAction.ClearNPagesHistoryAction>(message.HistoryAction).NumberOfPages);
    }
}

/// <summary>
/// An interface answered by a function of the member name and arguments (Task results default to
/// completed ones); RequestFailed handlers are kept so a test can raise a network failure.
/// </summary>
public class Stub : DispatchProxy
{
    Func<string, object[], object> answer;
    EventHandler<RequestFailedEventArgs> requestFailed;

    public static T Of<T>(Func<string, object[], object> answer = null)
    {
        var stub = Create<T, Stub>();
        ((Stub)(object)stub).answer = answer ?? ((_, _) => null);
        return stub;
    }

    public static Stub Get(object stub) => (Stub)stub;

    public void Raise(ResultStatus status, string requestId) => requestFailed?.Invoke(this, new RequestFailedEventArgs(status, requestId));

    protected override object Invoke(MethodInfo method, object[] args)
    {
        if (method.Name == "add_RequestFailed") requestFailed += (EventHandler<RequestFailedEventArgs>)args[0];
        if (method.Name == "remove_RequestFailed") requestFailed -= (EventHandler<RequestFailedEventArgs>)args[0];
        var type = method.ReturnType;
        return answer(method.Name, args)
               ?? (type == typeof(Task) ? Task.CompletedTask
                   : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>)
                       ? typeof(Task).GetMethod(nameof(Task.FromResult)).MakeGenericMethod(type.GetGenericArguments()[0]).Invoke(null, [null])
                       : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null);
    }
}
