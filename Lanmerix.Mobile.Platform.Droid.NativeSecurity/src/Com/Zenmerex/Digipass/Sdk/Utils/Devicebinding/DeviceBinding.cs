/*
 * Binds a Java device-binding type that yields a device fingerprint string for a given salt.
 * Callers obtain an instance through CreateDeviceBinding, passing an Android Context and a
 * FingerprintType enum value; the Java static factory returns an object that is exposed as
 * IDeviceBinding and wrapped by IDeviceBindingInvoker. The abstract DeviceBinding class only
 * forwards its static factory to the interface, so both names reach the same Java call.
 * FingerprintType mirrors a nested Java enum whose constants are read from Java static fields on
 * each access.
 */
using Android.Runtime;
using System;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding
{
	/// <summary>
	/// Static members that mirror IDeviceBinding, kept for callers of the class name.
	/// </summary>
	[Obsolete("Use the 'Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding.IDeviceBinding' type. This class will be removed in a future release.")]
	[global::Android.Runtime.Register("com/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding", DoNotGenerateAcw=true)]
	public abstract class DeviceBinding : global::Java.Lang.Object
	{
		/// <summary>
		/// An internal constructor keeps code outside this assembly from subclassing or creating
		/// the class, leaving only its static member usable.
		/// </summary>
		internal DeviceBinding () {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.devicebinding']/class[@name='DeviceBinding']/method[@name='createDeviceBinding' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.zenmerex.digipass.sdk.utils.devicebinding.DeviceBinding.FingerprintType']]"
		[Register ("createDeviceBinding", "(Landroid/content/Context;Lcom/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding$FingerprintType;)Lcom/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding;", "")]
		[Obsolete("Use 'Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding.IDeviceBinding.CreateDeviceBinding'. This class will be removed in a future release.")]
		public static global::Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding.IDeviceBinding CreateDeviceBinding (global::Android.Content.Context context, global::Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding.IDeviceBinding.FingerprintType fingerprintType)
		{
			// Forwards unchanged to the interface's static factory, so both entry points share one
			// JNI path.
			return global::Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding.IDeviceBinding.CreateDeviceBinding (context, fingerprintType);
		}
	}

	/// <summary>
	/// Java objects of this interface that come back from Java are wrapped by IDeviceBindingInvoker.
	/// </summary>
	[Register ("com/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding", "", "Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding.IDeviceBindingInvoker")]
	public partial interface IDeviceBinding : IJavaObject, IDisposable, IJavaPeerable {

		/// <summary>
		/// Marked as an interface peer so static method calls are resolved against the Java
		/// interface class rather than an instance.
		/// </summary>
		private static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding", typeof (IDeviceBinding), isInterface: true);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.devicebinding']/interface[@name='DeviceBinding']/method[@name='fingerprint' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fingerprint", "(Ljava/lang/String;)Ljava/lang/String;", "GetFingerprint_Ljava_lang_String_Handler:Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding.IDeviceBindingInvoker, Lanmerix.Mobile.Platform.Droid.NativeSecurity")]
		string Fingerprint (string salt);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.devicebinding']/interface[@name='DeviceBinding']/method[@name='createDeviceBinding' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.zenmerex.digipass.sdk.utils.devicebinding.DeviceBinding.FingerprintType']]"
		[Register ("createDeviceBinding", "(Landroid/content/Context;Lcom/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding$FingerprintType;)Lcom/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding;", "")]
		public unsafe static global::Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding.IDeviceBinding CreateDeviceBinding (global::Android.Content.Context context, global::Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding.IDeviceBinding.FingerprintType fingerprintType)
		{
			// The finally block below runs whether the Java call returns or throws, keeping the
			// arguments reachable for the whole call.
			try {
				// Two JNI argument slots are allocated on the stack for the context and the enum
				// value; nothing is left to free afterwards.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null managed argument becomes a null Java reference rather than a managed
				// exception here.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((fingerprintType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) fingerprintType).Handle);
				// Static call keyed by name and full JNI signature: it takes a Context and the
				// nested FingerprintType and returns a DeviceBinding.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("createDeviceBinding.(Landroid/content/Context;Lcom/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding$FingerprintType;)Lcom/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding;", __args);
				// The returned Java object is mapped to IDeviceBinding, and the local reference is
				// handed over so it is released after wrapping.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding.IDeviceBinding> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Stops the garbage collector from finalizing the managed wrappers, which would
				// release their Java handles, while the raw handles are still in use by the JNI
				// call.
				global::System.GC.KeepAlive (context);
				global::System.GC.KeepAlive (fingerprintType);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.devicebinding']/class[@name='DeviceBinding.FingerprintType']"
		[Register ("com/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding$FingerprintType", DoNotGenerateAcw=true)]
		public sealed class FingerprintType : global::Java.Lang.Enum {

			/// <summary>
			/// Caches the nested Java enum class, named with a dollar sign as JNI requires for
			/// nested types.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding$FingerprintType", typeof (FingerprintType));

			// Metadata.xml XPath field reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.devicebinding']/class[@name='DeviceBinding.FingerprintType']/field[@name='SERIAL_WITH_ANDROID_ID']"
			[Register ("SERIAL_WITH_ANDROID_ID")]
			public static global::Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding.IDeviceBinding.FingerprintType SerialWithAndroidId {
				// Each read fetches the static field from Java again; nothing is stored on the
				// managed side.
				get {
					const string __id = "SERIAL_WITH_ANDROID_ID.Lcom/zenmerex/digipass/sdk/utils/devicebinding/DeviceBinding$FingerprintType;";
					// The field ID key is the field name, a dot, then its JNI type, the enum class
					// itself.
					var __v = _members.StaticFields.GetObjectValue (__id);
					// Converts the field's local reference into the managed enum wrapper and
					// releases the local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Utils.Devicebinding.IDeviceBinding.FingerprintType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Used by ThresholdClass below to report this enum's Java class.
			/// </summary>
			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Unlike the response wrappers, this enum reports the class handle through class_ref
			/// and its managed type with typeof.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (FingerprintType); }
			}

			/// <summary>
			/// Internal so only the binding layer can wrap Java enum constants; callers obtain
			/// values through the static properties.
			/// </summary>
			internal FingerprintType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
