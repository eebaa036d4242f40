/*
 * Backs the affordability outcome screen: it exposes a loader flag, which starts off, and a close
 * command that opens the accounts screen, choosing the redesigned or old one by feature flag.
 */
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.UI.Model.Account;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.Affordability;

public class AffordabilityOutcomeViewModel : AffordabilityViewModelBase
{
    private bool _showloader;
    
    public bool ShowLoader
    {
        get { return _showloader; }
        set { _showloader = value; OnPropertyChanged(nameof(ShowLoader)); }
    }
    
    public AffordabilityOutcomeViewModel(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api)
    {
        ShowLoader = false;
    }

    /// <summary>
    /// Each read of CloseCommand builds a new LockingAsyncCommand, and the AccountsRedesign flag is
    /// checked when the command runs, not when the view model is built.
    /// </summary>
    public ICommand CloseCommand => new LockingAsyncCommand(async (obj) =>
    {
        await Task.WhenAll(
            FeatureExtension.IsEnabled(Feature.AccountsRedesign)
                ? Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModel>())
                : Messenger.BroadcastAsync(OpenViewMessage.For<AccountsViewModelOld>()));
    });

    public override string AutoTrackedScreenName => "AffordabilityOutcome";
}
