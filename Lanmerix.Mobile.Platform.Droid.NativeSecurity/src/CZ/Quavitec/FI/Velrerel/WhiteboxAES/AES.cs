/*
 * Exposes a Java AES class to .NET over JNI. The constants mirror Java constants. Each property
 * reads or writes a Java field, named by its field name and JNI type descriptor. Each method puts
 * its arguments into stack-allocated JniArgumentValue slots and calls the Java member through the
 * shared _members table. Each virtual method also has a static n_ callback and a cached delegate,
 * registered through the third Register argument, so that Java calls on a .NET subclass reach its
 * override. The table accessors (t1, t2, t3, xor, xorState) pass arrays of other bound types
 * across the boundary, converting them with JavaArray or JNIEnv.GetArray and JNIEnv.NewArray.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace CZ.Quavitec.FI.Velrerel.WhiteboxAES
{
	/// <java-name>cz/quavitec/fi/velrerel/whiteboxAES/AES</java-name>
	[global::Android.Runtime.Register ("cz/quavitec/fi/velrerel/whiteboxAES/AES", DoNotGenerateAcw=true)]
	public class AES : global::Java.Lang.Object, global::Java.IO.ISerializable {
		/// <summary>
		/// C# inlines this constant wherever it is used, so it must equal the Java BYTES value.
		/// Editing it here changes only .NET callers and never the Java class.
		/// </summary>
		[global::Android.Runtime.Register ("BYTES")]
		public const int Bytes = 16;

		/// <summary>
		/// Inlined copy of the Java ROUNDS constant. It has to be kept equal to the Java value by
		/// hand.
		/// </summary>
		[global::Android.Runtime.Register ("ROUNDS")]
		public const int Rounds = 10;

		/// <summary>
		/// Inlined copy of the Java T1BOXES constant. It follows the same rule as Bytes and Rounds.
		/// </summary>
		[global::Android.Runtime.Register ("T1BOXES")]
		public const int T1boxes = 2;

		[global::Android.Runtime.Register ("shiftRows")]
		public static global::System.Collections.Generic.IList<int>? ShiftRows {
			get {
				// The id is "fieldName.descriptor", and "[I" is the JNI descriptor for int[]. If
				// the name or descriptor differs from the Java field, the lookup fails at runtime.
				const string __id = "shiftRows.[I";
				// TransferLocalRef hands the local reference returned by GetObjectValue to the
				// wrapper, so this getter does not release it itself.
				return global::Android.Runtime.JavaArray<int>.FromJniHandle (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef) as global::System.Collections.Generic.IList<int>;
			}
		}

		[global::Android.Runtime.Register ("shiftRowsInv")]
		public static global::System.Collections.Generic.IList<int>? ShiftRowsInv {
			get {
				// Same lookup as ShiftRows, but against the Java shiftRowsInv field.
				const string __id = "shiftRowsInv.[I";
				return global::Android.Runtime.JavaArray<int>.FromJniHandle (_members.StaticFields.GetObjectValue (__id).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef) as global::System.Collections.Generic.IList<int>;
			}
		}

		[global::Android.Runtime.Register ("t1")]
		protected global::System.Collections.Generic.IList<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T1Box []?>? T1 {
			get {
				// The descriptor "[[L...T1Box;" means T1Box[][]. It must match the Java field
				// exactly.
				const string __id = "t1.[[Lcz/quavitec/fi/velrerel/whiteboxAES/T1Box;";
				return global::Android.Runtime.JavaArray<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T1Box[]>.FromJniHandle (_members.InstanceFields.GetObjectValue (__id, this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef) as global::System.Collections.Generic.IList<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T1Box[]>;
			}
			set {
				const string __id = "t1.[[Lcz/quavitec/fi/velrerel/whiteboxAES/T1Box;";
		// ToLocalJniHandle builds a Java array from the managed value and returns a local
		// reference that this setter owns.
		IntPtr native_value = global::Android.Runtime.JavaArray<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T1Box[]>.ToLocalJniHandle (value);
				try {
					// The Java field takes its own reference to the array, so the local one is no
					// longer needed after this call.
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					// The delete runs in finally, so the local reference is freed even when
					// SetValue throws. Local references are limited per JNI frame.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
		}
		}

		[global::Android.Runtime.Register ("t2")]
		protected global::System.Collections.Generic.IList<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T2Box []?>? T2 {
			get {
				const string __id = "t2.[[Lcz/quavitec/fi/velrerel/whiteboxAES/T2Box;";
				return global::Android.Runtime.JavaArray<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T2Box[]>.FromJniHandle (_members.InstanceFields.GetObjectValue (__id, this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef) as global::System.Collections.Generic.IList<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T2Box[]>;
			}
			set {
				const string __id = "t2.[[Lcz/quavitec/fi/velrerel/whiteboxAES/T2Box;";
		IntPtr native_value = global::Android.Runtime.JavaArray<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T2Box[]>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
		}
		}

		[global::Android.Runtime.Register ("t3")]
		protected global::System.Collections.Generic.IList<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T3Box []?>? T3 {
			get {
				const string __id = "t3.[[Lcz/quavitec/fi/velrerel/whiteboxAES/T3Box;";
				return global::Android.Runtime.JavaArray<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T3Box[]>.FromJniHandle (_members.InstanceFields.GetObjectValue (__id, this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef) as global::System.Collections.Generic.IList<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T3Box[]>;
			}
			set {
				const string __id = "t3.[[Lcz/quavitec/fi/velrerel/whiteboxAES/T3Box;";
		IntPtr native_value = global::Android.Runtime.JavaArray<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T3Box[]>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
		}
		}

		[global::Android.Runtime.Register ("xor")]
		protected global::System.Collections.Generic.IList<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.XORCascade []?>? Xor {
			get {
				const string __id = "xor.[[Lcz/quavitec/fi/velrerel/whiteboxAES/XORCascade;";
				return global::Android.Runtime.JavaArray<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.XORCascade[]>.FromJniHandle (_members.InstanceFields.GetObjectValue (__id, this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef) as global::System.Collections.Generic.IList<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.XORCascade[]>;
			}
			set {
				const string __id = "xor.[[Lcz/quavitec/fi/velrerel/whiteboxAES/XORCascade;";
		IntPtr native_value = global::Android.Runtime.JavaArray<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.XORCascade[]>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
		}
		}

		[global::Android.Runtime.Register ("xorState")]
		protected global::System.Collections.Generic.IList<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.XORCascadeState>? XorState {
			get {
				const string __id = "xorState.[Lcz/quavitec/fi/velrerel/whiteboxAES/XORCascadeState;";
				return global::Android.Runtime.JavaArray<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.XORCascadeState>.FromJniHandle (_members.InstanceFields.GetObjectValue (__id, this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef) as global::System.Collections.Generic.IList<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.XORCascadeState>;
			}
			set {
				const string __id = "xorState.[Lcz/quavitec/fi/velrerel/whiteboxAES/XORCascadeState;";
		IntPtr native_value = global::Android.Runtime.JavaArray<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.XORCascadeState>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
		}
		}

		/// <summary>
		/// Binds every lookup in this class to the Java class named here. All field and method ids
		/// are resolved through this object, so the string must name the same class as the Register
		/// attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("cz/quavitec/fi/velrerel/whiteboxAES/AES", typeof (AES));

		/// <summary>
		/// Declared with "new" to hide the base class's class_ref. It returns this class's own Java
		/// class handle.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one. transfer says whether
		/// this wrapper takes over and later releases javaReference.
		/// </summary>
		protected AES (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AES () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object was already created and attached, for
			// example when Java built a .NET subclass. Returning here avoids creating a second
			// Java object.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// Passes the runtime type rather than typeof(AES), so a .NET subclass is created with
			// its own Java counterpart.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// Takes ownership of the new local reference before the Java constructor runs.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor on the object allocated above.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <java-name>HI</java-name>
		[global::Android.Runtime.Register ("HI", "(B)B", "")]
		public static unsafe sbyte HI (sbyte x)
		{
			// Java bytes are signed, so the value travels as sbyte. For example, 0xF0 arrives as
			// -16.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (x);
			const string __id = "HI.(B)B";
			// Static call: no instance is involved, and the Java result byte is returned unchanged
			// as an sbyte.
			var __rm = _members.StaticMethods.InvokeSByteMethod (__id, __args);
			return __rm;
		}

		/// <java-name>HILO</java-name>
		[global::Android.Runtime.Register ("HILO", "(BB)B", "")]
		public static unsafe sbyte HILO (sbyte h, sbyte l)
		{
			// Java receives the arguments in this order, h then l, which matches the "(BB)B"
			// signature.
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (h);
			__args [1] = new JniArgumentValue (l);
			const string __id = "HILO.(BB)B";
			var __rm = _members.StaticMethods.InvokeSByteMethod (__id, __args);
			return __rm;
		}

		/// <java-name>LO</java-name>
		[global::Android.Runtime.Register ("LO", "(B)B", "")]
		public static unsafe sbyte LO (sbyte x)
		{
			// Same single-byte static call as HI, but it invokes the Java method LO.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (x);
			const string __id = "LO.(B)B";
			var __rm = _members.StaticMethods.InvokeSByteMethod (__id, __args);
			return __rm;
		}

		/// <java-name>getShift</java-name>
		[global::Android.Runtime.Register ("getShift", "(Z)[I", "")]
		public static unsafe int[] GetShift (bool encrypt)
		{
			// A .NET bool maps to JNI Z, and GetShift returns a Java int array ("[I").
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (encrypt);
			const string __id = "getShift.(Z)[I";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			// GetArray converts the returned Java array into a managed int[]. TransferLocalRef
			// lets GetArray release the local reference.
			return (int[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (int));
		}

		/// <summary>
		/// Holds the JNI callback delegate, created only on the first request and reused after
		/// that.
		/// </summary>
		static Delegate? cb_getT1;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of GetT1. The runtime calls it when it registers native
		/// methods for a .NET subclass that overrides GetT1.
		/// </summary>
		static Delegate GetGetT1Handler ()
		{
			if (cb_getT1 == null)
				cb_getT1 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetT1);
			return cb_getT1;
		}

		/// <summary>
		/// The Java-to-.NET entry point. It finds the managed peer without taking over its
		/// reference (DoNotTransfer), calls GetT1, which may be an override, and turns the jagged
		/// result back into a Java array handle.
		/// </summary>
		private static nint n_GetT1 (nint jnienv, nint native__this)
			=> global::Android.Runtime.JNIEnv.NewArray (Java.Lang.Object.GetObject<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.AES> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!.GetT1 ());
#pragma warning restore 0169

		/// <java-name>getT1</java-name>
		[global::Android.Runtime.Register ("getT1", "()[[Lcz/quavitec/fi/velrerel/whiteboxAES/T1Box;", "GetGetT1Handler")]
		public virtual unsafe global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T1Box[][] GetT1 ()
		{
			const string __id = "getT1.()[[Lcz/quavitec/fi/velrerel/whiteboxAES/T1Box;";
			// A virtual Java call on this object. The result is a local reference to a T1Box[][].
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The element type passed is T1Box[], so each row of the Java array becomes a managed
			// T1Box[].
			return (global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T1Box[][]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T1Box[]));
		}

		static Delegate? cb_getT2;
#pragma warning disable 0169
		static Delegate GetGetT2Handler ()
		{
			if (cb_getT2 == null)
				cb_getT2 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetT2);
			return cb_getT2;
		}

		/// <summary>
		/// Same callback pattern as n_GetT1, routing Java calls to GetT2.
		/// </summary>
		private static nint n_GetT2 (nint jnienv, nint native__this)
			=> global::Android.Runtime.JNIEnv.NewArray (Java.Lang.Object.GetObject<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.AES> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!.GetT2 ());
#pragma warning restore 0169

		/// <java-name>getT2</java-name>
		[global::Android.Runtime.Register ("getT2", "()[[Lcz/quavitec/fi/velrerel/whiteboxAES/T2Box;", "GetGetT2Handler")]
		public virtual unsafe global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T2Box[][] GetT2 ()
		{
			const string __id = "getT2.()[[Lcz/quavitec/fi/velrerel/whiteboxAES/T2Box;";
			// Calls Java getT2 and converts the result row by row into T2Box[] arrays.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return (global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T2Box[][]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T2Box[]));
		}

		static Delegate? cb_getT3;
#pragma warning disable 0169
		static Delegate GetGetT3Handler ()
		{
			if (cb_getT3 == null)
				cb_getT3 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetT3);
			return cb_getT3;
		}

		/// <summary>
		/// Same callback pattern as n_GetT1, routing Java calls to GetT3.
		/// </summary>
		private static nint n_GetT3 (nint jnienv, nint native__this)
			=> global::Android.Runtime.JNIEnv.NewArray (Java.Lang.Object.GetObject<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.AES> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!.GetT3 ());
#pragma warning restore 0169

		/// <java-name>getT3</java-name>
		[global::Android.Runtime.Register ("getT3", "()[[Lcz/quavitec/fi/velrerel/whiteboxAES/T3Box;", "GetGetT3Handler")]
		public virtual unsafe global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T3Box[][] GetT3 ()
		{
			const string __id = "getT3.()[[Lcz/quavitec/fi/velrerel/whiteboxAES/T3Box;";
			// Calls Java getT3 and converts the result row by row into T3Box[] arrays.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return (global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T3Box[][]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.T3Box[]));
		}

		static Delegate? cb_getXor;
#pragma warning disable 0169
		static Delegate GetGetXorHandler ()
		{
			if (cb_getXor == null)
				cb_getXor = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetXor);
			return cb_getXor;
		}

		/// <summary>
		/// Same callback pattern as n_GetT1, routing Java calls to GetXor.
		/// </summary>
		private static nint n_GetXor (nint jnienv, nint native__this)
			=> global::Android.Runtime.JNIEnv.NewArray (Java.Lang.Object.GetObject<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.AES> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!.GetXor ());
#pragma warning restore 0169

		/// <java-name>getXor</java-name>
		[global::Android.Runtime.Register ("getXor", "()[[Lcz/quavitec/fi/velrerel/whiteboxAES/XORCascade;", "GetGetXorHandler")]
		public virtual unsafe global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.XORCascade[][] GetXor ()
		{
			const string __id = "getXor.()[[Lcz/quavitec/fi/velrerel/whiteboxAES/XORCascade;";
			// Calls Java getXor and converts the result row by row into XORCascade[] arrays.
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			return (global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.XORCascade[][]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.XORCascade[]));
		}

		static Delegate? cb_getXorState;
#pragma warning disable 0169
		static Delegate GetGetXorStateHandler ()
		{
			if (cb_getXorState == null)
				cb_getXorState = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetXorState);
			return cb_getXorState;
		}

		/// <summary>
		/// Routes Java calls to GetXorState. The result is a flat array, so NewArray builds a
		/// one-dimensional Java array.
		/// </summary>
		private static nint n_GetXorState (nint jnienv, nint native__this)
			=> global::Android.Runtime.JNIEnv.NewArray (Java.Lang.Object.GetObject<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.AES> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!.GetXorState ());
#pragma warning restore 0169

		/// <java-name>getXorState</java-name>
		[global::Android.Runtime.Register ("getXorState", "()[Lcz/quavitec/fi/velrerel/whiteboxAES/XORCascadeState;", "GetGetXorStateHandler")]
		public virtual unsafe global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.XORCascadeState[] GetXorState ()
		{
			const string __id = "getXorState.()[Lcz/quavitec/fi/velrerel/whiteboxAES/XORCascadeState;";
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// The element type here is XORCascadeState itself, not an array, because the Java
			// method returns a one-dimensional array.
			return (global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.XORCascadeState[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.XORCascadeState));
		}

		/// <summary>
		/// Cached delegate for the Java init callback. It is built once on the first request.
		/// </summary>
		static Delegate? cb_init_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_;
#pragma warning disable 0169
		static Delegate GetInit_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Handler ()
		{
			if (cb_init_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_ == null)
				cb_init_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Init_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_);
			return cb_init_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_;
		}

		/// <summary>
		/// The Java-to-.NET entry for init. It resolves both the receiver and the table argument to
		/// their managed peers, then calls Init so that a .NET override receives it.
		/// </summary>
		private static void n_Init_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_ (nint jnienv, nint native__this, nint native_table)
		{
			var __this = global::Java.Lang.Object.GetObject<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.AES> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			// Only the receiver lookup is given jnienv. The table is resolved from its handle
			// alone, and neither reference is taken over.
			var table = global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Utils.Utilities.Wbc.WBCTable> (native_table, JniHandleOwnership.DoNotTransfer)!;
			__this.Init (table);
		}
#pragma warning restore 0169

		/// <java-name>init</java-name>
		[global::Android.Runtime.Register ("init", "(Lcom/zenmerex/digipass/sdk/utils/utilities/wbc/WBCTable;)V", "GetInit_Lcom_zenmerex_digipass_sdk_utils_utilities_wbc_WBCTable_Handler")]
		public virtual unsafe void Init (global::Com.Zenmerex.Digipass.Sdk.Utils.Utilities.Wbc.WBCTable table)
		{
			const string __id = "init.(Lcom/zenmerex/digipass/sdk/utils/utilities/wbc/WBCTable;)V";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null table is sent as a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((table == null) ? IntPtr.Zero : ((global::Java.Lang.Object) table).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the raw handle was passed, so KeepAlive stops the GC from collecting table
				// until the Java call has returned.
				global::System.GC.KeepAlive (table);
			}
		}

		/// <java-name>posIdx</java-name>
		[global::Android.Runtime.Register ("posIdx", "(B)I", "")]
		public static unsafe int PosIdx (sbyte x)
		{
			// Sends one signed byte and returns the Java int result unchanged.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (x);
			const string __id = "posIdx.(B)I";
			var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
			return __rm;
		}

		static Delegate? cb_setEncrypt_Z;
#pragma warning disable 0169
		static Delegate GetSetEncrypt_ZHandler ()
		{
			if (cb_setEncrypt_Z == null)
				cb_setEncrypt_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetEncrypt_Z);
			return cb_setEncrypt_Z;
		}

		/// <summary>
		/// The Java-to-.NET entry for setEncrypt. It passes the boolean straight to SetEncrypt on
		/// the resolved peer.
		/// </summary>
		private static void n_SetEncrypt_Z (nint jnienv, nint native__this, bool encrypt)
		{
			var __this = global::Java.Lang.Object.GetObject<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.AES> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			__this.SetEncrypt (encrypt);
		}
#pragma warning restore 0169

		/// <java-name>setEncrypt</java-name>
		[global::Android.Runtime.Register ("setEncrypt", "(Z)V", "GetSetEncrypt_ZHandler")]
		public virtual unsafe void SetEncrypt (bool encrypt)
		{
			const string __id = "setEncrypt.(Z)V";
			// The flag goes to Java as JNI Z. The Java method returns nothing.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (encrypt);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate? cb_shift_I;
#pragma warning disable 0169
		static Delegate GetShift_IHandler ()
		{
			if (cb_shift_I == null)
				cb_shift_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_I) n_Shift_I);
			return cb_shift_I;
		}

		/// <summary>
		/// Returns to Java whatever int the possibly overridden Shift produces.
		/// </summary>
		private static int n_Shift_I (nint jnienv, nint native__this, int idx)
		{
			var __this = global::Java.Lang.Object.GetObject<global::CZ.Quavitec.FI.Velrerel.WhiteboxAES.AES> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
			return __this.Shift (idx);
		}
#pragma warning restore 0169

		/// <java-name>shift</java-name>
		[global::Android.Runtime.Register ("shift", "(I)I", "GetShift_IHandler")]
		public virtual unsafe int Shift (int idx)
		{
			const string __id = "shift.(I)I";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (idx);
			// A virtual Java call with one int argument. The int result is returned unchanged.
			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, __args);
			return __rm;
		}
	}
}
