// Stand-in for Android.App.Application (Mono.Android), the members the app uses: OnCreate, which
// Android calls once the application exists, and the main thread's synchronization context (the one
// current when the application was made, as Android makes it on the main thread).
using System.Threading;

namespace Android.App;

public partial class Application
{
	static SynchronizationContext? main;

	public static SynchronizationContext SynchronizationContext =>
		main ??= System.Threading.SynchronizationContext.Current ?? new SynchronizationContext();

	public virtual void OnCreate() => main ??= System.Threading.SynchronizationContext.Current;
}
