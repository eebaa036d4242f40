/*
 * Binds the Java TapAndPay entry class. Its static GetClient turns an Android Activity into a
 * TapAndPayClient wrapper, which is where the client invoker's calls begin. The nested
 * IDataChangedListener interface is the callback shape accepted by the client's
 * RegisterDataChangedListener and RemoveDataChangedListener. Its Register attribute names the
 * invoker type used for listeners that come from Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Gms.TapAndPay {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.android.gms.tapandpay']/class[@name='TapAndPay']"
	[global::Android.Runtime.Register ("com/google/android/gms/tapandpay/TapAndPay", DoNotGenerateAcw=true)]
	public sealed partial class TapAndPay : global::Java.Lang.Object {

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPay.DataChangedListener']"
		[Register ("com/google/android/gms/tapandpay/TapAndPay$DataChangedListener", "", "Android.Gms.TapAndPay.TapAndPay/IDataChangedListenerInvoker")]
		public partial interface IDataChangedListener : global::Android.Runtime.IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPay.DataChangedListener']/method[@name='onDataChanged' and count(parameter)=0]"
			[Register ("onDataChanged", "()V", "GetOnDataChangedHandler:Android.Gms.TapAndPay.TapAndPay/IDataChangedListenerInvoker, Android.Gms.TapAndPay")]
			void OnDataChanged ();
		}

		/// <summary>
		/// The shared lookup cache for the Java TapAndPay class; GetClient resolves its static
		/// method through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/android/gms/tapandpay/TapAndPay", typeof (TapAndPay));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal TapAndPay (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/class[@name='TapAndPay']/method[@name='getClient' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[Register ("getClient", "(Landroid/app/Activity;)Lcom/google/android/gms/tapandpay/TapAndPayClient;", "")]
		public static unsafe global::Android.Gms.TapAndPay.ITapAndPayClient GetClient (global::Android.App.Activity activity)
		{
			const string __id = "getClient.(Landroid/app/Activity;)Lcom/google/android/gms/tapandpay/TapAndPayClient;";
			// try/finally makes sure the activity wrapper outlives the native call, even when the
			// call throws.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null activity becomes a Java null reference rather than failing here.
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// TransferLocalRef hands the returned local reference to the wrapper so that it
				// gets released; a Java null gives a null C# result.
				return global::Java.Lang.Object.GetObject<global::Android.Gms.TapAndPay.ITapAndPayClient> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (activity);
			}
		}
	}
}
