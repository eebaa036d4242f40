/*
 * A full-page failure screen for the money-transfer journey after bank validation fails. It sets a
 * fixed headline and message, posts an analytics activity when it appears and when the try-again
 * or contact buttons are pressed, and sends the user back, to the contact page or to an accounts
 * page. Every activity goes through PostMIActivityAsync, which fixes the category and screen so
 * callers supply only the component and action.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model.MoneyTransfer;

public class BankWizardValidationFailedViewModel : FullPageDialogViewModel
{
    private readonly ILanmerixApi _api;
    public bool HasAlreadyTriedAgain { get; set; }

    public BankWizardValidationFailedViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger)
    {
        _api = api;
        PrimaryMessage = Strings.MoneyTransferRequestFailedHeadline;
        SecondaryMessage = Strings.MoneyTransferRequestFailedMessage;
    }

    public override async Task OnAppearingAsync()
    {
        await base.OnAppearingAsync();

        await PostMIActivityAsync("BankValidationFailed", "View");
    }

    /// <summary>
    /// The pop and the analytics post start together, and the command's task completes only when
    /// both finish; it faults if either fails, even after the page has already been popped.
    /// </summary>
    public ICommand TryAgainCommand => new AsyncCommand(async _ =>
    {
        await Task.WhenAll(
        ReturnToPreviousPage(),
        PostMIActivityAsync("TryAgainCTA", "Click")
        );
    });

    /// <summary>
    /// Each read of this property builds a new command object, as the other commands here do.
    /// </summary>
    public ICommand ContactCommand => new AsyncCommand(_ => Task.WhenAll(
        Messenger.BroadcastAsync(OpenViewMessage.For<ContactUsViewModel>()),
        PostMIActivityAsync("CallLanmerixCTA", "Click")
    ));

    public async Task ReturnToPreviousPage() => 
        await Messenger.BroadcastAsync(new PopViewMessage());

    /// <summary>
    /// A synchronous command that posts no analytics activity, unlike the other two buttons. The
    /// UpdatedDashboard flag chooses between the current and the legacy accounts page.
    /// </summary>
    public ICommand CloseCommand => new DelegateCommand(_ =>
    {
        if (Feature.UpdatedDashboard.IsEnabled())
        {
            Messenger.Broadcast(OpenViewMessage.For<AccountsViewModel>());
        }
        else
        {

            Messenger.Broadcast(OpenViewMessage.For<AccountsViewModelOld>());
        }
    });

    public override string AutoTrackedScreenName => "BankValidationFailed";

    private async Task PostMIActivityAsync(string component, string action)
    {
        await _api.PostMiActivity(
        new Activity
        {
            Category = "MoneyTransferJourney",
            Screen = "BankValidationFailedScreen",
            Component = component,
            Action = action,
        });
    }
}
