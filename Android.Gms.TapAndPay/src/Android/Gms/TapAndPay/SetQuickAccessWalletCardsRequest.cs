/*
 * Wraps a Java request object that holds an account, an integer source and an array of wallet
 * cards, plus its nested builder, so managed code can use them through JNI. Every getter and
 * builder method finds its Java method by a name-and-signature string in its class's static
 * `_members` table. It then calls that method on the wrapped Java object and turns the returned
 * local reference into a managed peer. The usual path is to create a `Builder`, chain
 * `SetAccount`, `SetCards` and `SetSource`, call `Build`, then read the request back or write it
 * to a `Parcel`. The Java object holds all the data, and the managed classes keep no state beyond
 * their JNI handles.
 */
using System;
using Android.Runtime;
using Android.Accounts;
using Android.Gms.Common.Internal.SafeParcel;
using Android.OS;
using Java.Interop;

namespace Android.Gms.TapAndPay
{
    [Register("com/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest", DoNotGenerateAcw = true)]
    public sealed class SetQuickAccessWalletCardsRequest : AbstractSafeParcelable
    {
        /// <summary>
        /// Each read fetches the Java static `CREATOR` field again and wraps it. `TransferLocalRef`
        /// gives the wrapper ownership of the local reference that the field lookup returns.
        /// </summary>
        [Register("CREATOR")]
        public static new unsafe IParcelableCreator? Creator => 
            Java.Lang.Object.GetObject<IParcelableCreator>(_members.StaticFields.GetObjectValue("CREATOR.Landroid/os/Parcelable$Creator;").Handle, transfer: JniHandleOwnership.TransferLocalRef);

        /// <summary>
        /// Holds the JNI metadata for the Java class named here. The static field read and every
        /// instance call in this class go through it, so the class name must match the `Register`
        /// attribute on the type.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest", typeof(SetQuickAccessWalletCardsRequest));

        /// <summary>
        /// Exposes the raw JNI class handle resolved from `_members`.
        /// </summary>
        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers => _members;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override Type ThresholdType => _members.ManagedPeerType;

        /// <summary>
        /// The runtime uses this constructor to wrap an existing Java reference. `transfer` decides
        /// whether this peer takes ownership of that reference.
        /// </summary>
        internal SetQuickAccessWalletCardsRequest(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
            
        public unsafe Account? Account
        {
            [Register("getAccount", "()Landroid/accounts/Account;", "")]
            get {
                // The lookup key is the Java method name followed by its JNI signature, and it
                // must match the Java method exactly or the lookup fails.
                const string __id = "getAccount.()Landroid/accounts/Account;";
                try {
                    // The call returns a JNI local reference. A null Java result arrives as a zero
                    // handle, and `GetObject` then returns null, which is why the property is
                    // nullable.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    return Java.Lang.Object.GetObject<Account>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
        
        public unsafe int Source
        {
            [Register("getSource", "()I", "")]
            get {
                const string __id = "getSource.()I";
                try {
                    // The Java int comes back directly, so no reference needs wrapping or
                    // releasing.
                    return _members.InstanceMethods.InvokeAbstractInt32Method(__id, this, null);
                } finally {
                }
            }
        }

        [Register("getCards", "()[Lcom/google/android/gms/tapandpay/quickaccesswallet/QuickAccessWalletCard;", "")]
        public unsafe QuickAccessWalletCard[]? GetCards()
        {
            const string __id = "getCards.()[Lcom/google/android/gms/tapandpay/quickaccesswallet/QuickAccessWalletCard;";
            try {
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                // `GetArray` builds a managed `QuickAccessWalletCard` array from the returned Java
                // array and takes ownership of the local reference. A null Java array yields null.
                return (QuickAccessWalletCard[]?) JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (QuickAccessWalletCard));
            } finally {
            }
        }
        
        [Register("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
        public unsafe override void WriteToParcel(Parcel? dest, [global::Android.Runtime.GeneratedEnum] ParcelableWriteFlags flags)
        {
            const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
            try {
                // There are two JNI arguments: the parcel handle and the flags, cast to their
                // underlying int.
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                // A null `dest` is passed as a null JNI reference instead of throwing on the
                // managed side.
                __args [0] = new JniArgumentValue((dest == null) ? IntPtr.Zero : ((Java.Lang.Object) dest).Handle);
                __args [1] = new JniArgumentValue((int) flags);
                _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
            } finally {
                // Keeps `dest` reachable until the Java call has finished, so its peer cannot be
                // collected and its handle released while Java is still writing to it.
                GC.KeepAlive(dest);
            }
        }

        [Register("com/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest$Builder", DoNotGenerateAcw = true)]
        public sealed class Builder : Java.Lang.Object
        {
            /// <summary>
            /// The nested builder has its own metadata table for the `$Builder` Java class,
            /// separate from the outer request's `_members`.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("com/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest$Builder", typeof(SetQuickAccessWalletCardsRequest.Builder));

            internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public override JniPeerMembers JniPeerMembers => _members;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

            [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            protected override Type ThresholdType => _members.ManagedPeerType;

            /// <summary>
            /// The runtime uses this to wrap an existing Java builder reference, for example the
            /// one each setter returns.
            /// </summary>
            internal Builder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Creates a fresh Java builder. If the base constructor already attached a handle, the
            /// Java object exists and creation is skipped.
            /// </summary>
            [Register(".ctor", "()V", "")]
            public unsafe Builder() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero) {
                    return;
                }

                const string __id = "()V";
                // The order is start, `SetHandle`, finish: this peer must own the new handle
                // before `FinishCreateInstance` completes construction against it.
                var __rm = _members.InstanceMethods.StartCreateInstance(__id, GetType(), null);
                SetHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, null);
            }

            /// <summary>
            /// Creates a Java builder seeded from an existing request. A null `origin` passes a
            /// null reference, and the Java constructor decides how to handle that.
            /// </summary>
            [Register(".ctor", "(Lcom/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest;)V", "")]
            public unsafe Builder(SetQuickAccessWalletCardsRequest? origin) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                if (Handle != IntPtr.Zero) {
                    return;
                }

                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue((origin == null) ? IntPtr.Zero : ((Java.Lang.Object) origin).Handle);
                    const string __id = "(Lcom/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest;)V";
                    // This follows the same start, bind, finish order as the default constructor,
                    // passing the origin handle to both steps.
                    var __rm = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
                    SetHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                    _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
                } finally {
                    // Keeps `origin` alive until the Java constructor has read its handle.
                    GC.KeepAlive(origin);
                }
            }

            [Register("build", "()Lcom/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest;", "")]
            public unsafe SetQuickAccessWalletCardsRequest Build()
            {
                const string __id = "build.()Lcom/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest;";
                try {
                    // `Build` asks the Java builder for the finished request and wraps the
                    // returned reference as a `SetQuickAccessWalletCardsRequest`.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    return Java.Lang.Object.GetObject<SetQuickAccessWalletCardsRequest>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
            
            /// <summary>
            /// Each setter returns whatever builder the Java method returns, wrapped as a managed
            /// peer, which lets calls be chained. The wrapper is whatever `GetObject` resolves for
            /// that handle, not necessarily `this`.
            /// </summary>
            [Register("setAccount", "(Landroid/accounts/Account;)Lcom/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest$Builder;", "")]
            public unsafe SetQuickAccessWalletCardsRequest.Builder SetAccount(Account? account)
            {
                const string __id = "setAccount.(Landroid/accounts/Account;)Lcom/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest$Builder;";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // A null account is passed as a null JNI reference.
                    __args [0] = new JniArgumentValue((account == null) ? IntPtr.Zero : ((Java.Lang.Object) account).Handle);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<SetQuickAccessWalletCardsRequest.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    // Keeps `account` from being collected before Java has read its handle.
                    GC.KeepAlive(account);
                }
            }

            [Register("setCards", "([Lcom/google/android/gms/tapandpay/quickaccesswallet/QuickAccessWalletCard;)Lcom/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest$Builder;", "")]
            public unsafe SetQuickAccessWalletCardsRequest.Builder SetCards(QuickAccessWalletCard[]? cards)
            {
                // Copies the managed cards into a new Java array before the call. When `cards` is
                // null, the cleanup in `finally` skips both the copy-back and the delete.
                IntPtr native_cards = JNIEnv.NewArray(cards);
                const string __id = "setCards.([Lcom/google/android/gms/tapandpay/quickaccesswallet/QuickAccessWalletCard;)Lcom/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest$Builder;";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue(native_cards);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<SetQuickAccessWalletCardsRequest.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                    if (cards != null) {
                        // Copies the Java array's contents back into the managed array, so any
                        // element changes the Java side made are visible to the caller. The local
                        // reference is then deleted so repeated calls do not pile up JNI local
                        // references.
                        JNIEnv.CopyArray(native_cards, cards);
                        JNIEnv.DeleteLocalRef(native_cards);
                    }
                    // Keeps the managed array alive until the call and the copy-back have
                    // finished.
                    GC.KeepAlive(cards);
                }
            }

            [Register("setSource", "(I)Lcom/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest$Builder;", "")]
            public unsafe SetQuickAccessWalletCardsRequest.Builder SetSource(int source)
            {
                const string __id = "setSource.(I)Lcom/google/android/gms/tapandpay/quickaccesswallet/SetQuickAccessWalletCardsRequest$Builder;";
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // The int source is passed unchanged as a primitive JNI argument, so there is
                    // nothing to release in `finally`.
                    __args [0] = new JniArgumentValue(source);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                    return Java.Lang.Object.GetObject<SetQuickAccessWalletCardsRequest.Builder>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                } finally {
                }
            }
        }
    }
}
