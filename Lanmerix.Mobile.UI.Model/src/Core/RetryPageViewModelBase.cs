using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Model
{
    /// <summary>
    /// An error screen that can retry what failed.
    /// </summary>
    public abstract class RetryPageViewModelBase : PageViewModelBase
    {
        protected RetryPageViewModelBase(IMessengerHub messenger) : base(messenger)
        {
        }

        public Func<Task> RetryAction { get; set; }

        /// <summary>
        /// Id of the failed request, shown so the customer can quote it.
        /// </summary>
        public string RequestId { get; set; }
    }
}
