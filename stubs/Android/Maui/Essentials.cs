// Stand-in for Essentials' Android-only members of Microsoft.Maui.ApplicationModel.Platform (android
// build), as C# 14 static extension members on the net10.0 class: the activity in front, and waiting
// for one.
using System.Threading.Tasks;
using Android.App;

namespace Microsoft.Maui.ApplicationModel;

public static class PlatformAndroidExtensions
{
	extension(Platform)
	{
		/// <summary>The activity created last, while it lives; null before there is one.</summary>
		public static Activity? CurrentActivity => ActivityState.Current is { } current && current.TryGetTarget(out var a) ? a : null;

		/// <summary>Completes with the current activity, or with the next one once it is created.</summary>
		public static Task<Activity> WaitForActivityAsync(System.Threading.CancellationToken cancelToken = default)
		{
			var done = new TaskCompletionSource<Activity>(TaskCreationOptions.RunContinuationsAsynchronously);
			cancelToken.Register(() => done.TrySetCanceled(cancelToken));
			ActivityState.WhenCreated(a => done.TrySetResult(a));
			return done.Task;
		}
	}
}
