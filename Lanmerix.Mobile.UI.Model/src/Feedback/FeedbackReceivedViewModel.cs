/*
 * Confirmation page shown after feedback is sent; its Done command returns to the accounts page,
 * choosing the newer or older accounts view model by whether the AccountHub feature is enabled.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Model.Account;

namespace Lanmerix.Mobile.UI.Model.Feedback;

public class FeedbackReceivedViewModel : FullPageDialogViewModel
{
    public FeedbackReceivedViewModel(IMessengerHub messenger) : base(messenger)
    {
        PrimaryMessage = Strings.FeedbackReceivedMessage;
    }

    public ICommand DoneCommand => new AsyncCommand(_ =>
        FeatureExtension.IsEnabled(Feature.AccountHub)
            ? ShowPage<AccountsViewModel>()
            : ShowPage<AccountsViewModelOld>());

    public override string AutoTrackedScreenName => "FeedbackReceived";
}
