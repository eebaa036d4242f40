// Stand-in for MAUI's Android entry classes (Microsoft.Maui, android build): MauiApplication builds
// the app's MauiApp in OnCreate and keeps its services; MauiAppCompatActivity is the activity the app's
// window lives in. The phone (stubs/Device) creates the application and the activity, then gives the
// application, the window and the pages their handlers itself.
using System;
using Android.Runtime;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Hosting;

namespace Microsoft.Maui;

public abstract class MauiApplication : Android.App.Application, IPlatformApplication
{
	protected MauiApplication(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership)
	{
	}

	public static MauiApplication? Current { get; private set; }

	/// <summary>The services of the MauiApp that CreateMauiApp built (once OnCreate has run).</summary>
	public IServiceProvider Services { get; private set; } = null!;

	public IApplication Application => Services.GetRequiredService<IApplication>();

	protected abstract MauiApp CreateMauiApp();

	public override void OnCreate()
	{
		Current = this;
		IPlatformApplication.Current = this;
		Services = CreateMauiApp().Services;
		base.OnCreate();
	}
}

public class MauiAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
{
}
