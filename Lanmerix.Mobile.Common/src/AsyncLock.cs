/*
 * Gives one holder at a time an awaitable lock. LockAsync waits on a SemaphoreSlim with a count of
 * one and yields a Releaser, and disposing that Releaser frees the lock, so callers await
 * LockAsync inside a using block. When the wait finishes at once, a cached completed task is
 * returned instead of a new one.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.Common
{
    public class AsyncLock
    {
        private readonly SemaphoreSlim _semaphore;
        private readonly Task<Releaser> _releaser;
        private readonly string lockName;

        public AsyncLock(string lockName = null)
        {
            _semaphore = new SemaphoreSlim(1);
            // Built once and returned each time the semaphore is taken without waiting.
            _releaser = Task.FromResult(new Releaser(this));
            this.lockName = lockName;
        }

        public Task<Releaser> LockAsync()
        {
            Task wait = _semaphore.WaitAsync();
            // While the wait is pending, a continuation makes the Releaser once the semaphore is
            // granted; ExecuteSynchronously runs it on the thread that completes the wait.
            if (!wait.IsCompleted)
            {
                return wait.ContinueWith((_, state) => new Releaser((AsyncLock)state),
                    this, CancellationToken.None,
                    TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
            }

            return _releaser;
        }

        /// <summary>
        /// Being a struct, default(Releaser) holds no lock, and disposing it does nothing.
        /// </summary>
        public struct Releaser : IDisposable
        {
            readonly AsyncLock _toRelease;

            internal Releaser(AsyncLock l)
            {
                _toRelease = l;
            }

            public void Dispose()
            {
                if (_toRelease != null)
                {
                    _toRelease._semaphore.Release();
                }
            }
        }

        public bool IsLocked
        {
            // Reads CurrentCount once, so another caller may take or release the lock right after
            // and the answer can be out of date.
            get { return _semaphore.CurrentCount == 0; }
        }
    }
}
