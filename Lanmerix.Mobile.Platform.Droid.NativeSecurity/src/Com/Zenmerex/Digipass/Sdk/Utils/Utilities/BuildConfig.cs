/*
 * Binds the utilities library's Java BuildConfig class, mirroring its build fields as C# constants
 * and offering a constructor that creates a matching Java instance. The values are const, so they
 * are copied into calling code at build time.
 */
using System;
using Android.Runtime;
using Java.Interop;
namespace Com.Zenmerex.Digipass.Sdk.Utils.Utilities
{
	/// <java-name>
	/// com/zenmerex/digipass/sdk/utils/utilities/BuildConfig
	/// </java-name>
	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/utils/utilities/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		/// <summary>
		/// Resolves to the same static peer-class handle that ThresholdClass returns.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Wraps a Java reference that already exists, with transfer deciding who owns it; unlike
		/// the public constructor, it creates no Java object.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <java-name>
		/// BUILD_TYPE
		/// </java-name>
		[global::Android.Runtime.Register ("BUILD_TYPE")]
		public const string BuildType = "release";

		/// <java-name>
		/// DEBUG
		/// </java-name>
		[global::Android.Runtime.Register ("DEBUG")]
		public const bool Debug = false;

		/// <java-name>
		/// FLAVOR
		/// </java-name>
		[global::Android.Runtime.Register ("FLAVOR")]
		public const string Flavor = "Android";

		/// <java-name>
		/// LIBRARY_PACKAGE_NAME
		/// </java-name>
		[global::Android.Runtime.Register ("LIBRARY_PACKAGE_NAME")]
		public const string LibraryPackageName = "com.zenmerex.digipass.sdk.utils.utilities";

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.utilities']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base was given IntPtr.Zero, so Handle is normally unset here; if it is already
			// set, a Java peer exists and creating a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance and FinishCreateInstance together create the Java object through
			// its no-argument constructor ()V, and SetHandle between them binds this wrapper to
			// the new local reference and takes ownership of it.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/utils/utilities/BuildConfig", typeof (BuildConfig));
	}
}
