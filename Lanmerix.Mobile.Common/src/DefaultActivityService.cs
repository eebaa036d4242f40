/*
 * Detects user inactivity by polling. StartTracking cancels any running poll loop and starts a new
 * one, and TrackActivity moves the last-active time forward. Once maxInactiveTime milliseconds
 * pass without activity, the loop resets the clock and starts tracking again.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common
{
    public class DefaultActivityService : IActivityService
    {
        private readonly IMessengerHub messenger;
        private int maxInactiveTime;
        private int DELAY_STEP = 5 * 1000;
        private CancellationTokenSource cancellationTokenSource;
        private DateTimeOffset lastActiveTime = DateTimeOffset.UtcNow;

        public DefaultActivityService(IMessengerHub messenger, int maxInactiveTime)
        {
            this.messenger = messenger;
            this.maxInactiveTime = maxInactiveTime;
        }

        public void StartTracking()
        {
            StopTracking();
            this.cancellationTokenSource = new CancellationTokenSource();
            BecomeInactiveAsync(this.cancellationTokenSource.Token).LogIfFaulted();
        }

        public void StopTracking()
        {
            this.cancellationTokenSource?.Cancel();
        }

        private async Task BecomeInactiveAsync(CancellationToken token)
        {
            // The check runs every five seconds, so the deadline is noticed up to one step late:
            // with 60000 ms and no activity, the loop exits at the first check made after 60 s
            // have passed.
            while (this.lastActiveTime + TimeSpan.FromMilliseconds(this.maxInactiveTime) > DateTimeOffset.UtcNow)
            {
                if (token.IsCancellationRequested)
                    return;

                // The delay does not take the token, so a stopped loop can sleep one more step
                // before it returns.
                await Task.Delay(this.DELAY_STEP);
            }

            if (token.IsCancellationRequested)
                return;

            RaiseBecameInactive();
        }

        public void TrackActivity()
        {
            this.lastActiveTime = DateTimeOffset.UtcNow;
        }

        private void RaiseBecameInactive()
        {
            this.lastActiveTime = DateTimeOffset.UtcNow;
            StartTracking();
        }
    }
}
