/*
 * Binds the Java TapAndPayClient interface from Google Play services into C#, so .NET code can
 * call it and Java can call C# types that implement it. Each member carries a Register attribute
 * with three strings: the Java method name, its JNI signature, and a connector naming a handler on
 * ITapAndPayClientInvoker in the Android.Gms.TapAndPay assembly. The binding runtime uses these
 * strings to route calls between the two sides. Members whose JNI signature ends in a Task return
 * an untyped Android.Gms.Tasks.Task. Members whose signature ends in V return nothing. The
 * interface also inherits IHasApiKey and exposes the Java string constant DataChangedListenerKey.
 */
using System;
using Android.Runtime;

namespace Android.Gms.TapAndPay {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']"
	[Register ("com/google/android/gms/tapandpay/TapAndPayClient", "", "Android.Gms.TapAndPay.ITapAndPayClientInvoker")]
	public partial interface ITapAndPayClient : global::Android.Gms.Common.Apis.IHasApiKey {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/field[@name='DATA_CHANGED_LISTENER_KEY']"
		[Register ("DATA_CHANGED_LISTENER_KEY")]
		public const string DataChangedListenerKey = "tapAndPayDataChangedListener";

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='getActiveWalletId' and count(parameter)=0]"
		global::Android.Gms.Tasks.Task ActiveWalletId {
			// The JNI signature "()Lcom/google/android/gms/tasks/Task;" reads as no parameters and
			// a return type of com.google.android.gms.tasks.Task. The connector string splits at
			// the colon into the handler method name, GetGetActiveWalletIdHandler, and the type
			// and assembly that hold it. The attribute sits on the get accessor, not on the
			// property, because the accessor is what maps to the Java method getActiveWalletId. If
			// either the name or the signature stops matching the Java method, the JNI lookup
			// fails. If the handler name stops matching, Java cannot call an implementing C# type.
			[Register ("getActiveWalletId", "()Lcom/google/android/gms/tasks/Task;", "GetGetActiveWalletIdHandler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='getEnvironment' and count(parameter)=0]"
		global::Android.Gms.Tasks.Task Environment {
			// The Java getter getEnvironment becomes a C# property by dropping its get prefix. The
			// binding to Java still comes only from the Register strings, so renaming the property
			// leaves the mapping intact, but editing the strings changes it. The returned Task is
			// not generic, so a caller reads its result as a Java object and casts it. The
			// expected type cannot be seen from this declaration.
			[Register ("getEnvironment", "()Lcom/google/android/gms/tasks/Task;", "GetGetEnvironmentHandler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='getStableHardwareId' and count(parameter)=0]"
		global::Android.Gms.Tasks.Task StableHardwareId {
			// Same pattern as the two getters above: no parameters, and the result is an untyped
			// Task. The handler name shows how connector names are built. The prefix Get, then the
			// Java name getStableHardwareId, then the suffix Handler together give
			// GetGetStableHardwareIdHandler. That explains the doubled Get. Methods that take
			// parameters instead add an underscore-joined encoding of their JNI parameter types,
			// as in GetGetTokenStatus_ILjava_lang_String_Handler further down. Each connector
			// string must match a method that exists on ITapAndPayClientInvoker.
			[Register ("getStableHardwareId", "()Lcom/google/android/gms/tasks/Task;", "GetGetStableHardwareIdHandler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")] get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='createPushProvisionSession' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.tapandpay.issuer.CreatePushProvisionSessionRequest']]"
		[Register ("createPushProvisionSession", "(Lcom/google/android/gms/tapandpay/issuer/CreatePushProvisionSessionRequest;)Lcom/google/android/gms/tasks/Task;", "GetCreatePushProvisionSession_Lcom_google_android_gms_tapandpay_issuer_CreatePushProvisionSessionRequest_Handler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")]
		global::Android.Gms.Tasks.Task CreatePushProvisionSession (global::Android.Gms.TapAndPay.CreatePushProvisionSessionRequest p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='createWallet' and count(parameter)=2 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='int']]"
		[Register ("createWallet", "(Landroid/app/Activity;I)V", "GetCreateWallet_Landroid_app_Activity_IHandler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")]
		void CreateWallet (global::Android.App.Activity p0, int p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='getLinkingToken' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getLinkingToken", "(Ljava/lang/String;)Lcom/google/android/gms/tasks/Task;", "GetGetLinkingToken_Ljava_lang_String_Handler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")]
		global::Android.Gms.Tasks.Task GetLinkingToken (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='getTokenStatus' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String']]"
		[Register ("getTokenStatus", "(ILjava/lang/String;)Lcom/google/android/gms/tasks/Task;", "GetGetTokenStatus_ILjava_lang_String_Handler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")]
		global::Android.Gms.Tasks.Task GetTokenStatus (int p0, string p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='isTokenized' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.tapandpay.issuer.IsTokenizedRequest']]"
		[Register ("isTokenized", "(Lcom/google/android/gms/tapandpay/issuer/IsTokenizedRequest;)Lcom/google/android/gms/tasks/Task;", "GetIsTokenized_Lcom_google_android_gms_tapandpay_issuer_IsTokenizedRequest_Handler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")]
		global::Android.Gms.Tasks.Task IsTokenized (global::Android.Gms.TapAndPay.IsTokenizedRequest p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='listTokens' and count(parameter)=0]"
		[Register ("listTokens", "()Lcom/google/android/gms/tasks/Task;", "GetListTokensHandler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")]
		global::Android.Gms.Tasks.Task ListTokens ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='pushTokenize' and count(parameter)=3 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='com.google.android.gms.tapandpay.issuer.PushTokenizeRequest'] and parameter[3][@type='int']]"
		[Register ("pushTokenize", "(Landroid/app/Activity;Lcom/google/android/gms/tapandpay/issuer/PushTokenizeRequest;I)V", "GetPushTokenize_Landroid_app_Activity_Lcom_google_android_gms_tapandpay_issuer_PushTokenizeRequest_IHandler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")]
		void PushTokenize (global::Android.App.Activity p0, global::Android.Gms.TapAndPay.PushTokenizeRequest p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='registerDataChangedListener' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.tapandpay.TapAndPay.DataChangedListener']]"
		[Register ("registerDataChangedListener", "(Lcom/google/android/gms/tapandpay/TapAndPay$DataChangedListener;)Lcom/google/android/gms/tasks/Task;", "GetRegisterDataChangedListener_Lcom_google_android_gms_tapandpay_TapAndPay_DataChangedListener_Handler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")]
		global::Android.Gms.Tasks.Task RegisterDataChangedListener (global::Android.Gms.TapAndPay.TapAndPay.IDataChangedListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='removeDataChangedListener' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.tapandpay.TapAndPay.DataChangedListener']]"
		[Register ("removeDataChangedListener", "(Lcom/google/android/gms/tapandpay/TapAndPay$DataChangedListener;)Lcom/google/android/gms/tasks/Task;", "GetRemoveDataChangedListener_Lcom_google_android_gms_tapandpay_TapAndPay_DataChangedListener_Handler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")]
		global::Android.Gms.Tasks.Task RemoveDataChangedListener (global::Android.Gms.TapAndPay.TapAndPay.IDataChangedListener p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='requestDeleteToken' and count(parameter)=4 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("requestDeleteToken", "(Landroid/app/Activity;Ljava/lang/String;II)V", "GetRequestDeleteToken_Landroid_app_Activity_Ljava_lang_String_IIHandler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")]
		void RequestDeleteToken (global::Android.App.Activity p0, string p1, int p2, int p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='requestSelectToken' and count(parameter)=4 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='int']]"
		[Register ("requestSelectToken", "(Landroid/app/Activity;Ljava/lang/String;II)V", "GetRequestSelectToken_Landroid_app_Activity_Ljava_lang_String_IIHandler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")]
		void RequestSelectToken (global::Android.App.Activity p0, string p1, int p2, int p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='serverPushProvision' and count(parameter)=3 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='com.google.android.gms.tapandpay.issuer.ServerPushProvisionRequest'] and parameter[3][@type='int']]"
		[Register ("serverPushProvision", "(Landroid/app/Activity;Lcom/google/android/gms/tapandpay/issuer/ServerPushProvisionRequest;I)V", "GetServerPushProvision_Landroid_app_Activity_Lcom_google_android_gms_tapandpay_issuer_ServerPushProvisionRequest_IHandler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")]
		void ServerPushProvision (global::Android.App.Activity p0, global::Android.Gms.TapAndPay.ServerPushProvisionRequest p1, int p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='tokenize' and count(parameter)=6 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='int'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='int'] and parameter[6][@type='int']]"
		[Register ("tokenize", "(Landroid/app/Activity;Ljava/lang/String;ILjava/lang/String;II)V", "GetTokenize_Landroid_app_Activity_Ljava_lang_String_ILjava_lang_String_IIHandler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")]
		void Tokenize (global::Android.App.Activity p0, string p1, int p2, string p3, int p4, int p5);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.gms.tapandpay']/interface[@name='TapAndPayClient']/method[@name='viewToken' and count(parameter)=1 and parameter[1][@type='com.google.android.gms.tapandpay.issuer.ViewTokenRequest']]"
		[Register ("viewToken", "(Lcom/google/android/gms/tapandpay/issuer/ViewTokenRequest;)Lcom/google/android/gms/tasks/Task;", "GetViewToken_Lcom_google_android_gms_tapandpay_issuer_ViewTokenRequest_Handler:Android.Gms.TapAndPay.ITapAndPayClientInvoker, Android.Gms.TapAndPay")]
		global::Android.Gms.Tasks.Task ViewToken (global::Android.Gms.TapAndPay.ViewTokenRequest p0);

	}
}
