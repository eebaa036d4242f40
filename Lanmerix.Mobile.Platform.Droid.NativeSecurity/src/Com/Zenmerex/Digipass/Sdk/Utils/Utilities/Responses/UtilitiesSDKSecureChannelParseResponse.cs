/*
 * Wraps a Java response object that pairs an integer return code with either a parsed
 * secure-channel message or a Throwable cause. Each of the three public constructors builds the
 * matching Java object, and the protected one adopts an existing reference. The Message property
 * asks Java for the message on every read. GetGetMessageHandler and n_GetMessage provide the
 * reverse path, so a Java call to getMessage on a .NET subclass reaches the managed Message
 * override. All lookups go through the one cached JniPeerMembers for this Java class.
 */
using Android.Runtime;

using System;
using Java.Interop;

namespace Com.Zenmerex.Digipass.Sdk.Utils.Utilities.Responses {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.utilities.responses']/class[@name='UtilitiesSDKSecureChannelParseResponse']"
	[global::Android.Runtime.Register ("com/zenmerex/digipass/sdk/utils/utilities/responses/UtilitiesSDKSecureChannelParseResponse", DoNotGenerateAcw=true)]
	public class UtilitiesSDKSecureChannelParseResponse : global::Com.Zenmerex.Digipass.Sdk.Utils.Utilities.Responses.UtilitiesSDKResponse {

		/// <summary>
		/// The "new" modifier hides the base response's class_ref, so this type reports its own
		/// Java class and not the parent's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return typeof (UtilitiesSDKSecureChannelParseResponse); }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Used when a wrapper must adopt an existing Java reference, such as one returned from a
		/// Java call; subclasses chain to it as well.
		/// </summary>
		protected UtilitiesSDKSecureChannelParseResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.utilities.responses']/class[@name='UtilitiesSDKSecureChannelParseResponse']/constructor[@name='UtilitiesSDKSecureChannelParseResponse' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register (".ctor", "(I)V", "")]
		public unsafe UtilitiesSDKSecureChannelParseResponse (int returnCode) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java-side creation when the object already has a handle, so a wrapper built
			// for an existing Java object does not create a second one.
			if (Handle != IntPtr.Zero)
				return;

			// One slot holding the return code as a Java int, matching the "(I)V" signature used
			// below.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new JniArgumentValue (returnCode);

			// The handle must be stored before FinishCreateInstance, because finishing runs the
			// Java constructor against this wrapper's handle.
			var __r = _members.InstanceMethods.StartCreateInstance ("(I)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(I)V", this, __args);
		}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.utilities.responses']/class[@name='UtilitiesSDKSecureChannelParseResponse']/constructor[@name='UtilitiesSDKSecureChannelParseResponse' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.zenmerex.digipass.sdk.utils.utilities.sc.UtilitiesSDKSecureChannelMessage']]"
		[Register (".ctor", "(ILcom/zenmerex/digipass/sdk/utils/utilities/sc/UtilitiesSDKSecureChannelMessage;)V", "")]
		public unsafe UtilitiesSDKSecureChannelParseResponse (int returnCode, global::Com.Zenmerex.Digipass.Sdk.Utils.Utilities.SC.UtilitiesSDKSecureChannelMessage message) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Only the message wrapper needs guarding, since no local references are created here;
			// finally keeps it reachable until the Java constructor has run.
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (returnCode);
				// A null message is passed as a null Java reference, which leaves the choice of
				// outcome to the Java constructor.
				__args [1] = new JniArgumentValue ((message == null) ? IntPtr.Zero : ((global::Java.Lang.Object) message).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(ILcom/zenmerex/digipass/sdk/utils/utilities/sc/UtilitiesSDKSecureChannelMessage;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILcom/zenmerex/digipass/sdk/utils/utilities/sc/UtilitiesSDKSecureChannelMessage;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (message);
			}
		}


		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.utilities.responses']/class[@name='UtilitiesSDKSecureChannelParseResponse']/constructor[@name='UtilitiesSDKSecureChannelParseResponse' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.Throwable']]"
		[Register (".ctor", "(ILjava/lang/Throwable;)V", "")]
		public unsafe UtilitiesSDKSecureChannelParseResponse (int returnCode, global::Java.Lang.Throwable cause) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (returnCode);
				// The cause is passed through its wrapper's handle; a null cause becomes a null
				// Java reference.
				__args [1] = new JniArgumentValue ((cause == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) cause).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/Throwable;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/Throwable;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (cause);
			}
		}

		/// <summary>
		/// Created on first request by GetGetMessageHandler and reused after that, so every call
		/// from Java shares one delegate.
		/// </summary>
		static Delegate cb_getMessage;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on Message; the runtime calls it to obtain the native
		/// callback when a .NET subclass overrides Message.
		/// </summary>
		static Delegate GetGetMessageHandler ()
		{
			if (cb_getMessage == null)
				cb_getMessage = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMessage);
			return cb_getMessage;
		}

		/// <summary>
		/// Called from Java: native__this is borrowed from the caller, hence DoNotTransfer, and the
		/// result is returned as a fresh local reference that the Java side receives.
		/// </summary>
		static IntPtr n_GetMessage (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Zenmerex.Digipass.Sdk.Utils.Utilities.Responses.UtilitiesSDKSecureChannelParseResponse __this = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Utils.Utilities.Responses.UtilitiesSDKSecureChannelParseResponse> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Message is virtual, so a subclass override supplies the value returned to Java here.
			return JNIEnv.ToLocalJniHandle (__this.Message);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.zenmerex.digipass.sdk.utils.utilities.responses']/class[@name='UtilitiesSDKSecureChannelParseResponse']/method[@name='getMessage' and count(parameter)=0]"
		public virtual unsafe global::Com.Zenmerex.Digipass.Sdk.Utils.Utilities.SC.UtilitiesSDKSecureChannelMessage Message {
			[Register ("getMessage", "()Lcom/zenmerex/digipass/sdk/utils/utilities/sc/UtilitiesSDKSecureChannelMessage;", "GetGetMessageHandler")]
			get {
				const string __id = "getMessage.()Lcom/zenmerex/digipass/sdk/utils/utilities/sc/UtilitiesSDKSecureChannelMessage;";
				// InvokeVirtualObjectMethod returns a local reference, and TransferLocalRef gives
				// it to the resulting wrapper, so nothing has to be freed here by hand.
				return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Utils.Utilities.SC.UtilitiesSDKSecureChannelMessage> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Shared by every instance and constructor above; it resolves the Java class once and
		/// caches the constructor and method IDs looked up through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/zenmerex/digipass/sdk/utils/utilities/responses/UtilitiesSDKSecureChannelParseResponse", typeof (UtilitiesSDKSecureChannelParseResponse));
	}
}
