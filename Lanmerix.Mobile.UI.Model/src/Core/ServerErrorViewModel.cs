using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// Shown when the server failed a request; shows the request id and retries.
    /// </summary>
    public class ServerErrorViewModel : RetryPageViewModelBase
    {
        public ServerErrorViewModel(IMessengerHub messenger) : base(messenger)
        {
        }

        /// <summary>
        /// Closes this screen, then runs the retry, so a repeated failure opens a fresh one.
        /// </summary>
        public ICommand RetryCommand => new LockingAsyncCommand(async _ =>
        {
            await Messenger.BroadcastAsync(new PopViewMessage());
            await (RetryAction?.Invoke() ?? Task.CompletedTask);
        });

        public override string AutoTrackedScreenName => "ErrorServerError";
    }
}
