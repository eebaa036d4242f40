// Stand-in for MAUI's Android entry classes (Microsoft.Maui, android build): MauiApplication builds
// the app's MauiApp in OnCreate and keeps its services (Essentials' Android side is set up first); MauiAppCompatActivity is the activity the app's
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

	/// <summary>Android calls it once the application exists: Essentials gets its Android side, then the app is built.</summary>
	public override void OnCreate()
	{
		base.OnCreate();
		Current = this;
		IPlatformApplication.Current = this;
		EssentialsAndroid.Init(this);
		Services = CreateMauiApp().Services;
	}
}

public class MauiAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
{
}
