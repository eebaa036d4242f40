using System.Net.Http;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Webkit;
using ThreatMetrix.Droid.SlimBinding;
using Google.Android.Material.BottomNavigation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.Handlers;
using Microsoft.Maui.Hosting;
using Microsoft.Maui.Platform;
using Plugin.GoogleAnalytics;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain.Security;
using Lanmerix.Mobile.Common.Domain.Wallet;
using Lanmerix.Mobile.Common.FirebaseLytics;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.ThreatMetrix;
using Lanmerix.Mobile.Platform.Droid.Badge;
using Lanmerix.Mobile.Platform.Droid.ThreatMetrix;
using Lanmerix.Mobile.Platform.Droid.Renderers;
using Lanmerix.Mobile.Platform.Droid.Wallet;
using Lanmerix.Mobile.UI.Core;
using Lanmerix.Mobile.UI.Core.Controls;
using Microsoft.Maui.Controls.Compatibility.Hosting;
using ExtendedDatePicker = Lanmerix.Mobile.UI.Core.Controls.ExtendedDatePicker;
using InlinePicker = Lanmerix.Mobile.UI.Core.Controls.InlinePicker;
using ListView = Lanmerix.Mobile.UI.Core.Controls.ExtendedListView;
using WebView = Lanmerix.Mobile.UI.Core.Controls.PayItWebView;
using PaymentApi = Lanmerix.Mobile.Common.Network.PaymentApi;


namespace Lanmerix.Mobile.Platform.Droid;

[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1822:Mark members as static", Justification = "<Pending>")]
public static class MauiProgram
{
	private static MauiAppBuilder builder;
	public static MauiAppBuilder Builder
	{
		get
		{
			// Created on first access, so the platform registrations and CreateMauiApp all
			// configure one shared builder.
			builder ??= MauiApp.CreateBuilder();
			return builder;
		}
	}

	public static IServiceCollection AddAndroidDependencyServices(this IServiceCollection services)
	{
		ConfigurePlatformServices(services);
		return services;
	}

	private static void ConfigurePlatformServices(IServiceCollection services)
	{
		// With auto-redirect off, 3xx responses reach the caller as they are. A redirect is never
		// followed to a host the caller did not check.
		services.AddSingleton<HttpMessageHandler>(c => new Xamarin.Android.Net.AndroidClientHandler
		{ AllowAutoRedirect = false });
		services.AddSingleton<IPlatformService, PlatformService>();
		services.AddSingleton<IPermissionsService, PermissionsService>();
		services.AddSingleton<IPersistentStorage, PersistentStorage>();
		services.AddSingleton<ISecurityNative, SecurityNative>();
		services.AddSingleton<IBiometricService, Biometric.BiometricService>();
		services.AddSingleton<LanmerixFirebaseService>();
		services.AddSingleton<LanmerixFirebaseMessagingService>();
		services.AddSingleton<ILayoutCycleListener, LayoutCycleListener>();
		services.AddSingleton<AndroidCalendar>();
		services.AddSingleton<UniversalLinkService>();
		services.AddSingleton<AnalyticsProvider>();
		services.AddSingleton<Com.Zenmerex.Digipass.Sdk.Utils.Securestorage.Initialization.ISecureStorageInitCallback, SecureStorageCallback>();
		services.AddSingleton<IWalletExtensionsService, WalletExtensionsService>();
		services.AddSingleton<IWalletService, AndroidWalletService>();
		services.AddSingleton<IToastMessage, AndroidToastMessage>();
		services.AddSingleton<ICalendar, AndroidCalendar>();
		services.AddSingleton<IFirebaseCrashlyticsService, FirebaseService.FirebaseCrashlyticsService>();
		services.AddSingleton<PaymentApi, AndroidPaymentApi>();
		// The factory runs once, on first resolve of the singleton. The middle certificate applies
		// only to the listed domains; the other two are added with no domain list.
		services.AddSingleton<ICertificateService>(provider =>
		{
			var certificateService = new PlatformCertificateService();
			certificateService.AddCertificate("Lanmerix.Mobile.Common.hppCert.cer");
			certificateService.AddCertificate("Lanmerix.Mobile.Common.lanmerixCert.cer", BuildData.LANMERIX_CERTIFICATE_DOMAINS);
			certificateService.AddCertificate("Lanmerix.Mobile.Common.OpenBanking.cer");
			return certificateService;
		});
		// Org id and fingerprint server come from the build constants and are read when the
		// service is first resolved.
		services.AddSingleton<IThreatMetrixService>(provider => new AndroidThreatMetrixService(BuildData.Instance.Constants.ThreatMetrixOrgId, BuildData.Instance.Constants.ThreatMetrixFpServer));
	}

	public static MauiApp CreateMauiApp(global::Android.Content.Context context)
	{
		Builder
				.UseMauiApp<App>()
				.UseMauiCompatibility()
				.ConfigureMauiHandlers(handlers =>
				{
					handlers.AddHandler(typeof(BottomBarPage), typeof(TabbedViewHandler));
					handlers.AddHandler<Link, Renderers.LinkHandler>();
					handlers.AddCompatibilityRenderer<GradientView, GradientViewRenderer>();
					handlers.AddCompatibilityRenderer<CircleImage, CircleImageRenderer>();
					handlers.AddHandler<ExtendedEditor, EditorRenderer>();
					handlers.AddCompatibilityRenderer<ExtendedDatePicker, ExtendedDatePickerRenderer>();
					handlers.AddHandler<ExtendedFrame, ExtendedFrameRenderer>();
					handlers.AddHandler<ListView, ExtendedListViewRenderer>();
					handlers.AddCompatibilityRenderer<ExtendedSwitch, ExtendedSwitchRenderer>();
					handlers.AddCompatibilityRenderer<FlatButton, FlatButtonRenderer>();
					handlers.AddHandler<FlatEntry, Handlers.FlatEntryHandler>();
					handlers.AddHandler<KeyboardWrapperPage, KeyboardWrapperPageRenderer>();
					handlers.AddCompatibilityRenderer<WebView, PayItWebViewRenderer>();
					handlers.AddHandler<InlinePicker, Handlers.PickerHandler>();
					handlers.AddHandler<SegmentedControl, Handlers.SegmentedControlHandler>();
					handlers.AddHandler<SimpleNavigationPage, Handlers.SimpleNavigationPageHandler>();
					handlers.AddHandler<VectorView, VectorViewRenderer>();
					handlers.AddHandler<AnimationView, AnimationViewRenderer>();
					handlers.AddCompatibilityRenderer<CardReaderView, CardReaderViewRenderer>();
					handlers.AddHandler<ContentButton, ContentButtonRenderer>();
					handlers.AddHandler<RoundedContentView, RoundedContentViewRenderer>();
				})
				.ConfigureEffects(effects =>
				{
					effects.Add(typeof(Lanmerix.Mobile.UI.Core.Effects.Accessibility), typeof(Effects.AccessibilityEffect));
					effects.Add(typeof(Lanmerix.Mobile.UI.Core.Effects.ButtonEffect), typeof(Effects.ButtonEffect));
					effects.Add(typeof(Lanmerix.Mobile.UI.Core.Effects.DroidNativeKeyboardEffect), typeof(Effects.DroidNativeKeyboardEffect));
					effects.Add(typeof(Lanmerix.Mobile.UI.Core.Effects.ListViewEffect), typeof(Effects.ListViewEffect));
					effects.Add(typeof(Lanmerix.Mobile.UI.Core.Effects.NoShiftEffect), typeof(Effects.NoShiftEffect));
					effects.Add(typeof(Lanmerix.Mobile.UI.Core.Effects.SpinEffect), typeof(Effects.SpinEffect));
					effects.Add(typeof(Lanmerix.Mobile.UI.Core.Effects.StatusBarBackgroundColorEffect), typeof(Effects.StatusBarBackgroundColorEffect));
					effects.Add(typeof(Lanmerix.Mobile.UI.Core.Effects.TypographyEffect), typeof(Effects.TypographyEffect));
				})
				.ConfigureFonts(fonts =>
				{
					// Fonts are referenced by alias, so "Lato-Bold" is served from the Black
					// weight file.
					fonts.AddFont("Lato-Black.ttf", "Lato-Bold");
					fonts.AddFont("Lato-Regular.ttf", "Lato");
					fonts.AddFont("Lato-Semibold.ttf", "Lato-Semibold");

				});

		// Appended mappings run after the built-in ones, so PlatformView is already created here.
		// The cast is checked because the tabbed platform view is not always a ViewPager2.
		TabbedViewHandler.Mapper.AppendToMapping("ExltMapper", (handler, view) =>
		{
			var viewToModify = handler.PlatformView as AndroidX.ViewPager2.Widget.ViewPager2;
			if (viewToModify != null)
				viewToModify.OffscreenPageLimit = 5;
		});

		TabbedViewHandler.Mapper.AppendToMapping("BadgeAndroid", (handler, view) =>
		{
			try
			{
				if (view is TabbedPage)
				{
					// This reads private fields of TabbedPage and its manager by name, so it
					// depends on MAUI internals. If either field is renamed, the null-conditional
					// chain yields null and the badge view is set to null instead of throwing. Any
					// other exception is logged, so tab mapping still completes.
					object tabbedPageManager = typeof(TabbedPage).GetField("_tabbedPageManager", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(view);
					var itemField = tabbedPageManager?.GetType().GetField("_bottomNavigationView", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
					var xamlView = itemField?.GetValue(tabbedPageManager);
					BadgeUpdateDroid.BottomNavigationView = xamlView as BottomNavigationView;
				}
			}
			catch (Exception e)
			{
				Logger.Exception(e);
			}
		});

		WebViewHandler.Mapper.AppendToMapping("WebViewCallbacksAndroid", (handler, view) =>
		{
			// A new lock is created each time this mapping runs. It serialises script calls made
			// through this handler only, so a second script waits for the first to finish before
			// evaluating.
			var locker = new AsyncLock();
			var webView = handler.VirtualView as ScriptableWebView;

			if (webView != null)
			{
#if ANDROID
				// Use software rendering
				handler.PlatformView.SetLayerType(LayerType.Software, null);

				webView.SetExecuteJavaScriptFunc(async script =>
				{
					using (await locker.LockAsync())
					{
						return await handler.PlatformView.EvaluateJavascriptAsync(script);
					}
				});
#endif
			}
		});

		WebViewHandler.Mapper.AppendToMapping("InteractiveFaqWebViewCallbacksAndroid", (handler, view) =>
		{
			var locker = new AsyncLock();

			// Multiple windows are off, so window-opening scripts load into this same view rather
			// than creating new windows. The chrome client is set so that JavaScript dialogs and
			// progress are handled.
#if ANDROID
			handler.PlatformView.Settings.SetSupportMultipleWindows(false);
			handler.PlatformView.Settings.JavaScriptCanOpenWindowsAutomatically = true;
			handler.PlatformView.Settings.JavaScriptEnabled = true;
			handler.PlatformView.SetWebChromeClient(new WebChromeClient());
#endif

			var webView = handler.VirtualView as InteractiveFaqWebView;

			if (webView != null)
			{
				// Set whether rendering is on or off.
#if ANDROID
				if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.Kitkat)
					handler.PlatformView.SetLayerType(LayerType.Hardware, null);
				else
					handler.PlatformView.SetLayerType(LayerType.Software, null);

				webView.SetExecuteJavaScriptFunc(async script =>
				{
					// Every call waits 100 ms before it queues for the lock, so each script takes
					// at least that long even once the page is ready.
					await Task.Delay(100); // Wait a short time for WebView to set itself up.
					using (await locker.LockAsync())
					{
						return await handler.PlatformView.EvaluateJavascriptAsync(script);
					}
				});
#endif
			}
		});

		ButtonHandler.Mapper.AppendToMapping("ButtonCallbacksAndroid", (handler, view) =>
		{
#if ANDROID
			// Android buttons capitalise text by default; this shows button text exactly as set.
			handler.PlatformView.SetAllCaps(false);
#endif
		});

		ButtonHandler.Mapper.AppendToMapping("TapHoldCallbacksAndroid", (handler, view) =>
		{
			var button = view as TapHoldButton;
			if (button != null)
			{
				// The UpdateValue method can reset this e.g. on single tap, so this is 
				// a belt 'n' braces to keep it right.
#if ANDROID
				handler.PlatformView.SetAllCaps(false);
				// UpdateValue can also reset the text colour, so it is re-applied from the virtual
				// view along with all-caps.
				handler.PlatformView.SetTextColor(button.TextColor.ToPlatform());
#endif

				void TouchFunc(object sender, Android.Views.View.TouchEventArgs args)
				{
					// HoverExit and Cancel also count as a release, so OnReleased still runs when
					// the gesture ends without an Up event. This keeps the button from staying
					// pressed.
					if (args.Event?.Action == MotionEventActions.Down)
						button.OnPressed();
					else if (args.Event?.Action == MotionEventActions.Up)
						button.OnReleased();
					else if (args.Event?.Action == MotionEventActions.HoverExit)
						button.OnReleased();
					else if (args.Event?.Action == MotionEventActions.Cancel)
						button.OnReleased();
				}

#if ANDROID
				handler.PlatformView.Touch += TouchFunc;
#endif
			}
		});
		
		// Service registrations must come before Build below. Anything registered after Build is
		// not visible to the built app.
		Builder.Services.AddAndroidDependencyServices();
		Builder.Services.AddP2P2eDependencyServices();
		Builder.Services.AddDefaultMobilityServices();
		Builder.Services.AddMockDependencyService();

		Builder.Services.AddCommonDependencyService();
		Builder.Services.AddOptanixHppDependencyServices();

		Builder.Services.AddScoped<IAnalyticsProvider, AnalyticsProvider>();
		Builder.Services.AddScoped<GoogleAnalyticsService, GoogleAnalyticsService>();

		MauiApp buildApp = Builder.Build();
		// Reads configuration from the same builder after Build, so environment variables are set
		// before the app is returned to the caller.
		new EnvironmentHelper(Builder.Configuration, Builder.Environment).SetEnvironmentVariables();

		return buildApp;
	}
}
