/*
 * Races a task against a delay and returns the fallback value if the delay ends first, without
 * cancelling the original task.
 */
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.Common;

public static class TimeoutExtension
{
    public static async Task<T> TimeoutAsync<T>(this Task<T> task, TimeSpan timeout, T timeoutValue)
    {
        var timeoutCancelSource = new CancellationTokenSource();
        Task timeoutTask = Task.Delay(timeout, timeoutCancelSource.Token);
        if (await Task.WhenAny(task, timeoutTask)  == timeoutTask) 
        {
            return timeoutValue;
        }
        // This stops the pending delay once the task has won the race.
        timeoutCancelSource.Cancel();
        return await task;
    }
}
