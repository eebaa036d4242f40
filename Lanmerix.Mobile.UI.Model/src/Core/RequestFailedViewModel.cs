using System.Windows.Input;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// Shown when a request failed for another reason; retries it.
    /// </summary>
    public class RequestFailedViewModel : RetryPageViewModelBase
    {
        public RequestFailedViewModel(IMessengerHub messenger) : base(messenger)
        {
        }

        /// <summary>
        /// Closes this screen, then runs the retry.
        /// </summary>
        public ICommand RetryCommand => new LockingAsyncCommand(async _ =>
        {
            await Messenger.BroadcastAsync(new PopViewMessage());
            await (RetryAction?.Invoke() ?? Task.CompletedTask);
        });

        public override string AutoTrackedScreenName => "ErrorRequestFailed";
    }
}
