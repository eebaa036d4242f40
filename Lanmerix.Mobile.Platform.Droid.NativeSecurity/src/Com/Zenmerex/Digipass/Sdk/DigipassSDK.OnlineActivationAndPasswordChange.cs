/*
 * Exposes static Java methods of the Digipass SDK class to C# through JNI: online activation in
 * several variants, and changes of password or encryption key. Each ICharSequence- or array-based
 * method turns its managed arguments into JNI local references, packs them into a stack-allocated
 * argument array in the exact order of the Java signature, invokes the static Java method by name
 * and signature, and wraps the returned Java object as an ActivationResponse or GenericResponse. A
 * finally block then releases every local reference, copies each Java byte array back into the
 * caller's managed array, and keeps the passed objects alive until the call is over. The
 * string-based overloads wrap password strings in Java.Lang.String, delegate to the matching
 * ICharSequence overload and dispose the wrappers afterwards. No state is shared between calls
 * beyond the static method table used for invocation.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Zenmerex.Digipass.Sdk
{
    public sealed partial class DigipassSDK : Java.Lang.Object
    {
        /// <summary>
        /// Calls the Java activateOnlineDPPlus with six arguments and returns its
        /// ActivationResponse wrapper. The Obsolete attribute makes every C# call site compile with
        /// a warning. The Register attribute ties this method to the Java name and JNI signature,
        /// which must stay identical to the lookup string used below.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("activateOnlineDPPlus", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;Ljava/lang/CharSequence;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
        public static unsafe Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOnlineDPPlus(string xfad, string xerc, Java.Lang.ICharSequence activationPassword, string nonce, Java.Lang.ICharSequence password, byte[] dynamicVector)
        {
            // Each NewString creates a JNI local reference to a new Java string. All of these
            // references are released in the finally block, whether the Java call returns or
            // throws.
            IntPtr intPtr_xfad = JNIEnv.NewString(xfad);
            IntPtr intPtr_xerc = JNIEnv.NewString(xerc);
            // ToLocalJniHandle gives the Java side a local handle to the CharSequence object. That
            // handle is freed with the others below.
            IntPtr intPtr_activationPassword = CharSequence.ToLocalJniHandle(activationPassword);
            IntPtr intPtr_nonce = JNIEnv.NewString(nonce);
            IntPtr intPtr_password = CharSequence.ToLocalJniHandle(password);
            // The managed byte array is copied into a new Java byte[]. The Java method works on
            // that copy, and its contents reach the caller only through the copy-back in the
            // finally block.
            IntPtr intPtr_dynamicVector = JNIEnv.NewArray(dynamicVector);
            try
            {
                // The six slots match the six Java parameters, and each index must follow the
                // signature order String, String, CharSequence, String, CharSequence, byte[].
                // Swapping two slots would hand Java a reference of the wrong type.
                JniArgumentValue* __args = stackalloc JniArgumentValue[6];
                __args[0] = new JniArgumentValue(intPtr_xfad);
                __args[1] = new JniArgumentValue(intPtr_xerc);
                __args[2] = new JniArgumentValue(intPtr_activationPassword);
                __args[3] = new JniArgumentValue(intPtr_nonce);
                __args[4] = new JniArgumentValue(intPtr_password);
                __args[5] = new JniArgumentValue(intPtr_dynamicVector);
                // The lookup key is the Java method name, a dot, then the JNI signature. It must
                // match the Register signature character for character or the method cannot be
                // resolved.
                var __rm = _members.StaticMethods.InvokeObjectMethod("activateOnlineDPPlus.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;Ljava/lang/CharSequence;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", __args);
                // TransferLocalRef hands the returned local reference to the wrapper, so this
                // method never deletes it. A null Java result comes back as null.
                return Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // String and CharSequence handles are deleted unconditionally. Array handles are
                // deleted only inside their null checks further down.
                JNIEnv.DeleteLocalRef(intPtr_xfad);
                JNIEnv.DeleteLocalRef(intPtr_xerc);
                JNIEnv.DeleteLocalRef(intPtr_activationPassword);
                JNIEnv.DeleteLocalRef(intPtr_nonce);
                JNIEnv.DeleteLocalRef(intPtr_password);
                // Copy-back writes whatever Java left in its array copy into the caller's
                // dynamicVector, so the caller's array changes in place. For example, if Java
                // rewrote element 0 from 5 to 9, dynamicVector[0] reads 9 after this method
                // returns, even when the call threw.
                if (dynamicVector != null)
                {
                    JNIEnv.CopyArray(intPtr_dynamicVector, dynamicVector);
                    JNIEnv.DeleteLocalRef(intPtr_dynamicVector);
                }
                // KeepAlive keeps the caller's objects reachable until after the Java call and the
                // copy-back. This stops the collector from finalizing their Java peers while
                // native code still uses them.
                GC.KeepAlive(activationPassword);
                GC.KeepAlive(password);
                GC.KeepAlive(dynamicVector);
            }
        }

        /// <summary>
        /// String convenience overload. Each password string is wrapped in a Java.Lang.String,
        /// which implements ICharSequence, and null stays null. It then forwards every argument in
        /// the same order to the overload above.
        /// </summary>
        [Obsolete("deprecated")]
        public static Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOnlineDPPlus(string xfad, string xerc, string activationPassword, string nonce, string password, byte[] dynamicVector)
        {
            global::Java.Lang.String jls_activationPassword = activationPassword == null ? null : new global::Java.Lang.String(activationPassword);
            global::Java.Lang.String jls_password = password == null ? null : new global::Java.Lang.String(password);
            global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse __ret = ActivateOnlineDPPlus(xfad, xerc, jls_activationPassword, nonce, jls_password, dynamicVector);
            // The temporary wrappers are disposed only after the result is in hand, because the
            // Java call has to see them alive.
            jls_activationPassword?.Dispose();
            jls_password?.Dispose();
            return __ret;
        }

        /// <summary>
        /// Same flow as ActivateOnlineDPPlus, but with a platformFingerprint string inserted before
        /// dynamicVector, giving seven Java parameters in all.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("activateOnlineDPPlusWithFingerprint", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
        public static unsafe Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOnlineDPPlusWithFingerprint(string xfad, string xerc, Java.Lang.ICharSequence activationPassword, string nonce, Java.Lang.ICharSequence password, string platformFingerprint, byte[] dynamicVector)
        {
            IntPtr intPtr_xfad = JNIEnv.NewString(xfad);
            IntPtr intPtr_xerc = JNIEnv.NewString(xerc);
            IntPtr intPtr_activationPassword = CharSequence.ToLocalJniHandle(activationPassword);
            IntPtr intPtr_nonce = JNIEnv.NewString(nonce);
            IntPtr intPtr_password = CharSequence.ToLocalJniHandle(password);
            // The fingerprint goes over as a plain Java string rather than a CharSequence. Its
            // handle is released in the finally block like the other strings.
            IntPtr intPtr_platformFingerprint = JNIEnv.NewString(platformFingerprint);
            IntPtr intPtr_dynamicVector = JNIEnv.NewArray(dynamicVector);
            try
            {
                // Seven slots here. The fingerprint sits at index 5, which pushes dynamicVector to
                // index 6, matching the Ljava/lang/String;[B tail of the signature.
                JniArgumentValue* __args = stackalloc JniArgumentValue[7];
                __args[0] = new JniArgumentValue(intPtr_xfad);
                __args[1] = new JniArgumentValue(intPtr_xerc);
                __args[2] = new JniArgumentValue(intPtr_activationPassword);
                __args[3] = new JniArgumentValue(intPtr_nonce);
                __args[4] = new JniArgumentValue(intPtr_password);
                __args[5] = new JniArgumentValue(intPtr_platformFingerprint);
                __args[6] = new JniArgumentValue(intPtr_dynamicVector);
                var __rm = _members.StaticMethods.InvokeObjectMethod("activateOnlineDPPlusWithFingerprint.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", __args);
                return Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(intPtr_xfad);
                JNIEnv.DeleteLocalRef(intPtr_xerc);
                JNIEnv.DeleteLocalRef(intPtr_activationPassword);
                JNIEnv.DeleteLocalRef(intPtr_nonce);
                JNIEnv.DeleteLocalRef(intPtr_password);
                JNIEnv.DeleteLocalRef(intPtr_platformFingerprint);
                // Only array arguments get copy-back. String handles are simply released, since
                // nothing is read back from them.
                if (dynamicVector != null)
                {
                    JNIEnv.CopyArray(intPtr_dynamicVector, dynamicVector);
                    JNIEnv.DeleteLocalRef(intPtr_dynamicVector);
                }
                // The fingerprint string is not in this KeepAlive list; only the CharSequence and
                // array arguments are.
                GC.KeepAlive(activationPassword);
                GC.KeepAlive(password);
                GC.KeepAlive(dynamicVector);
            }
        }

        /// <summary>
        /// Only the two password strings are wrapped. platformFingerprint stays a C# string because
        /// the target overload takes it as a string.
        /// </summary>
        [Obsolete("deprecated")]
        public static Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOnlineDPPlusWithFingerprint(string xfad, string xerc, string activationPassword, string nonce, string password, string platformFingerprint, byte[] dynamicVector)
        {
            global::Java.Lang.String jls_activationPassword = activationPassword == null ? null : new global::Java.Lang.String(activationPassword);
            global::Java.Lang.String jls_password = password == null ? null : new global::Java.Lang.String(password);
            global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse __ret = ActivateOnlineDPPlusWithFingerprint(xfad, xerc, jls_activationPassword, nonce, jls_password, platformFingerprint, dynamicVector);
            jls_activationPassword?.Dispose();
            jls_password?.Dispose();
            return __ret;
        }

        /// <summary>
        /// Key-based variant: a byte[] encryptionKey takes the place of the password CharSequence.
        /// The call returns an ActivationResponse from the Java activateOnlineDPPlusWithKey.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("activateOnlineDPPlusWithKey", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;[B[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
        public static unsafe Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOnlineDPPlusWithKey(string xfad, string xerc, Java.Lang.ICharSequence activationPassword, string nonce, byte[] encryptionKey, byte[] dynamicVector)
        {
            IntPtr intPtr_xfad = JNIEnv.NewString(xfad);
            IntPtr intPtr_xerc = JNIEnv.NewString(xerc);
            IntPtr intPtr_activationPassword = CharSequence.ToLocalJniHandle(activationPassword);
            IntPtr intPtr_nonce = JNIEnv.NewString(nonce);
            // Both byte arrays become Java copies, and after the call both are written back. The
            // caller's encryptionKey is therefore also overwritten with whatever Java left in it.
            IntPtr intPtr_encryptionKey = JNIEnv.NewArray(encryptionKey);
            IntPtr intPtr_dynamicVector = JNIEnv.NewArray(dynamicVector);
            try
            {
                // Slots 4 and 5 are both byte[] handles, matching the [B[B pair at the end of the
                // signature.
                JniArgumentValue* __args = stackalloc JniArgumentValue[6];
                __args[0] = new JniArgumentValue(intPtr_xfad);
                __args[1] = new JniArgumentValue(intPtr_xerc);
                __args[2] = new JniArgumentValue(intPtr_activationPassword);
                __args[3] = new JniArgumentValue(intPtr_nonce);
                __args[4] = new JniArgumentValue(intPtr_encryptionKey);
                __args[5] = new JniArgumentValue(intPtr_dynamicVector);
                var __rm = _members.StaticMethods.InvokeObjectMethod("activateOnlineDPPlusWithKey.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;[B[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", __args);
                return Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(intPtr_xfad);
                JNIEnv.DeleteLocalRef(intPtr_xerc);
                JNIEnv.DeleteLocalRef(intPtr_activationPassword);
                JNIEnv.DeleteLocalRef(intPtr_nonce);
                // encryptionKey is copied back and freed before dynamicVector. Each block touches
                // only its own array and handle.
                if (encryptionKey != null)
                {
                    JNIEnv.CopyArray(intPtr_encryptionKey, encryptionKey);
                    JNIEnv.DeleteLocalRef(intPtr_encryptionKey);
                }
                if (dynamicVector != null)
                {
                    JNIEnv.CopyArray(intPtr_dynamicVector, dynamicVector);
                    JNIEnv.DeleteLocalRef(intPtr_dynamicVector);
                }
                // encryptionKey is kept alive here instead of a password, since this variant takes
                // no password argument.
                GC.KeepAlive(activationPassword);
                GC.KeepAlive(encryptionKey);
                GC.KeepAlive(dynamicVector);
            }
        }

        /// <summary>
        /// Only activationPassword needs wrapping. encryptionKey and dynamicVector pass straight
        /// through, so the caller's arrays still receive the copy-back done by the overload above.
        /// </summary>
        [Obsolete("deprecated")]
        public static Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOnlineDPPlusWithKey(string xfad, string xerc, string activationPassword, string nonce, byte[] encryptionKey, byte[] dynamicVector)
        {
            global::Java.Lang.String jls_activationPassword = activationPassword == null ? null : new global::Java.Lang.String(activationPassword);
            global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse __ret = ActivateOnlineDPPlusWithKey(xfad, xerc, jls_activationPassword, nonce, encryptionKey, dynamicVector);
            jls_activationPassword?.Dispose();
            return __ret;
        }

        /// <summary>
        /// Not marked Obsolete. It has the same parameter list and JNI signature as
        /// ActivateOnlineDPPlusWithFingerprint but targets the Java activateOnlineWithFingerprint.
        /// </summary>
        [Register("activateOnlineWithFingerprint", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
        public static unsafe Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOnlineWithFingerprint(string xfad, string xerc, Java.Lang.ICharSequence activationPassword, string nonce, Java.Lang.ICharSequence password, string platformFingerprint, byte[] dynamicVector)
        {
            IntPtr intPtr_xfad = JNIEnv.NewString(xfad);
            IntPtr intPtr_xerc = JNIEnv.NewString(xerc);
            IntPtr intPtr_activationPassword = CharSequence.ToLocalJniHandle(activationPassword);
            IntPtr intPtr_nonce = JNIEnv.NewString(nonce);
            IntPtr intPtr_password = CharSequence.ToLocalJniHandle(password);
            IntPtr intPtr_platformFingerprint = JNIEnv.NewString(platformFingerprint);
            IntPtr intPtr_dynamicVector = JNIEnv.NewArray(dynamicVector);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[7];
                __args[0] = new JniArgumentValue(intPtr_xfad);
                __args[1] = new JniArgumentValue(intPtr_xerc);
                __args[2] = new JniArgumentValue(intPtr_activationPassword);
                __args[3] = new JniArgumentValue(intPtr_nonce);
                __args[4] = new JniArgumentValue(intPtr_password);
                __args[5] = new JniArgumentValue(intPtr_platformFingerprint);
                __args[6] = new JniArgumentValue(intPtr_dynamicVector);
                // Only the part before the dot differs from the DPPlus fingerprint lookup. The
                // signature after it is identical.
                var __rm = _members.StaticMethods.InvokeObjectMethod("activateOnlineWithFingerprint.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", __args);
                return Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(intPtr_xfad);
                JNIEnv.DeleteLocalRef(intPtr_xerc);
                JNIEnv.DeleteLocalRef(intPtr_activationPassword);
                JNIEnv.DeleteLocalRef(intPtr_nonce);
                JNIEnv.DeleteLocalRef(intPtr_password);
                JNIEnv.DeleteLocalRef(intPtr_platformFingerprint);
                // As in the other fingerprint variant, dynamicVector is the only array, so it is
                // the only argument written back.
                if (dynamicVector != null)
                {
                    JNIEnv.CopyArray(intPtr_dynamicVector, dynamicVector);
                    JNIEnv.DeleteLocalRef(intPtr_dynamicVector);
                }
                GC.KeepAlive(activationPassword);
                GC.KeepAlive(password);
                GC.KeepAlive(dynamicVector);
            }
        }

        /// <summary>
        /// Non-obsolete string overload. It wraps both password strings and disposes them after the
        /// call, just as the DPPlus version does.
        /// </summary>
        public static Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOnlineWithFingerprint(string xfad, string xerc, string activationPassword, string nonce, string password, string platformFingerprint, byte[] dynamicVector)
        {
            global::Java.Lang.String jls_activationPassword = activationPassword == null ? null : new global::Java.Lang.String(activationPassword);
            global::Java.Lang.String jls_password = password == null ? null : new global::Java.Lang.String(password);
            global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse __ret = ActivateOnlineWithFingerprint(xfad, xerc, jls_activationPassword, nonce, jls_password, platformFingerprint, dynamicVector);
            jls_activationPassword?.Dispose();
            jls_password?.Dispose();
            return __ret;
        }

        /// <summary>
        /// Takes the password as a byte[] together with an int passwordAsStringLength, which the
        /// signature encodes as [BI, followed by the fingerprint and the dynamic vector.
        /// </summary>
        [Register("activateOnlineWithFingerprintAndBytePassword", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;[BILjava/lang/String;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
        public static unsafe Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOnlineWithFingerprintAndBytePassword(string xfad, string xerc, Java.Lang.ICharSequence activationPassword, string nonce, byte[] password, int passwordAsStringLength, string platformFingerprint, byte[] dynamicVector)
        {
            IntPtr intPtr_xfad = JNIEnv.NewString(xfad);
            IntPtr intPtr_xerc = JNIEnv.NewString(xerc);
            IntPtr intPtr_activationPassword = CharSequence.ToLocalJniHandle(activationPassword);
            IntPtr intPtr_nonce = JNIEnv.NewString(nonce);
            // Because the password is an array here, it is copied into a Java byte[] and later
            // written back into the caller's password array. None of the CharSequence variants do
            // this.
            IntPtr intPtr_password = JNIEnv.NewArray(password);
            IntPtr intPtr_platformFingerprint = JNIEnv.NewString(platformFingerprint);
            IntPtr intPtr_dynamicVector = JNIEnv.NewArray(dynamicVector);
            try
            {
                // Eight slots: four strings or CharSequences, two byte[] handles, one int, and one
                // more byte[] at index 7.
                JniArgumentValue* __args = stackalloc JniArgumentValue[8];
                __args[0] = new JniArgumentValue(intPtr_xfad);
                __args[1] = new JniArgumentValue(intPtr_xerc);
                __args[2] = new JniArgumentValue(intPtr_activationPassword);
                __args[3] = new JniArgumentValue(intPtr_nonce);
                __args[4] = new JniArgumentValue(intPtr_password);
                // The int is stored by value in the argument slot. It creates no reference, so the
                // finally block has nothing to release for it.
                __args[5] = new JniArgumentValue(passwordAsStringLength);
                __args[6] = new JniArgumentValue(intPtr_platformFingerprint);
                __args[7] = new JniArgumentValue(intPtr_dynamicVector);
                var __rm = _members.StaticMethods.InvokeObjectMethod("activateOnlineWithFingerprintAndBytePassword.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;[BILjava/lang/String;[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", __args);
                return Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(intPtr_xfad);
                JNIEnv.DeleteLocalRef(intPtr_xerc);
                JNIEnv.DeleteLocalRef(intPtr_activationPassword);
                JNIEnv.DeleteLocalRef(intPtr_nonce);
                // The caller's password bytes are overwritten with the Java copy's final contents,
                // in the same way dynamicVector is.
                if (password != null)
                {
                    JNIEnv.CopyArray(intPtr_password, password);
                    JNIEnv.DeleteLocalRef(intPtr_password);
                }
                // The fingerprint handle is freed between the two array blocks. Each release is
                // independent, so this order has no effect on the result.
                JNIEnv.DeleteLocalRef(intPtr_platformFingerprint);
                if (dynamicVector != null)
                {
                    JNIEnv.CopyArray(intPtr_dynamicVector, dynamicVector);
                    JNIEnv.DeleteLocalRef(intPtr_dynamicVector);
                }
                GC.KeepAlive(activationPassword);
                // The byte[] password is kept alive in place of a CharSequence password.
                GC.KeepAlive(password);
                GC.KeepAlive(dynamicVector);
            }
        }

        /// <summary>
        /// Only activationPassword is wrapped. The byte[] password, its length and the other
        /// arguments are forwarded unchanged.
        /// </summary>
        public static Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOnlineWithFingerprintAndBytePassword(string xfad, string xerc, string activationPassword, string nonce, byte[] password, int passwordAsStringLength, string platformFingerprint, byte[] dynamicVector)
        {
            global::Java.Lang.String jls_activationPassword = activationPassword == null ? null : new global::Java.Lang.String(activationPassword);
            global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse __ret = ActivateOnlineWithFingerprintAndBytePassword(xfad, xerc, jls_activationPassword, nonce, password, passwordAsStringLength, platformFingerprint, dynamicVector);
            jls_activationPassword?.Dispose();
            return __ret;
        }

        /// <summary>
        /// Non-obsolete counterpart of ActivateOnlineDPPlusWithKey, with the same parameters and
        /// signature, calling the Java activateOnlineWithKey.
        /// </summary>
        [Register("activateOnlineWithKey", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;[B[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
        public static unsafe Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOnlineWithKey(string xfad, string xerc, Java.Lang.ICharSequence activationPassword, string nonce, byte[] encryptionKey, byte[] dynamicVector)
        {
            IntPtr intPtr_xfad = JNIEnv.NewString(xfad);
            IntPtr intPtr_xerc = JNIEnv.NewString(xerc);
            IntPtr intPtr_activationPassword = CharSequence.ToLocalJniHandle(activationPassword);
            IntPtr intPtr_nonce = JNIEnv.NewString(nonce);
            IntPtr intPtr_encryptionKey = JNIEnv.NewArray(encryptionKey);
            IntPtr intPtr_dynamicVector = JNIEnv.NewArray(dynamicVector);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[6];
                __args[0] = new JniArgumentValue(intPtr_xfad);
                __args[1] = new JniArgumentValue(intPtr_xerc);
                __args[2] = new JniArgumentValue(intPtr_activationPassword);
                __args[3] = new JniArgumentValue(intPtr_nonce);
                __args[4] = new JniArgumentValue(intPtr_encryptionKey);
                __args[5] = new JniArgumentValue(intPtr_dynamicVector);
                // The signature part must stay identical to the one in the Register attribute
                // above.
                var __rm = _members.StaticMethods.InvokeObjectMethod("activateOnlineWithKey.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/CharSequence;Ljava/lang/String;[B[B)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", __args);
                return Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(intPtr_xfad);
                JNIEnv.DeleteLocalRef(intPtr_xerc);
                JNIEnv.DeleteLocalRef(intPtr_activationPassword);
                JNIEnv.DeleteLocalRef(intPtr_nonce);
                if (encryptionKey != null)
                {
                    JNIEnv.CopyArray(intPtr_encryptionKey, encryptionKey);
                    JNIEnv.DeleteLocalRef(intPtr_encryptionKey);
                }
                if (dynamicVector != null)
                {
                    JNIEnv.CopyArray(intPtr_dynamicVector, dynamicVector);
                    JNIEnv.DeleteLocalRef(intPtr_dynamicVector);
                }
                GC.KeepAlive(activationPassword);
                GC.KeepAlive(encryptionKey);
                GC.KeepAlive(dynamicVector);
            }
        }

        /// <summary>
        /// Wraps activationPassword only, then disposes it once the response is returned.
        /// </summary>
        public static Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse ActivateOnlineWithKey(string xfad, string xerc, string activationPassword, string nonce, byte[] encryptionKey, byte[] dynamicVector)
        {
            global::Java.Lang.String jls_activationPassword = activationPassword == null ? null : new global::Java.Lang.String(activationPassword);
            global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse __ret = ActivateOnlineWithKey(xfad, xerc, jls_activationPassword, nonce, encryptionKey, dynamicVector);
            jls_activationPassword?.Dispose();
            return __ret;
        }

        /// <summary>
        /// Returns a GenericResponse from the Java changeBytePasswordWithFingerprint. It takes
        /// static and dynamic vectors, the old and new passwords as bytes each followed by an int
        /// length, and a fingerprint string.
        /// </summary>
        [Register("changeBytePasswordWithFingerprint", "([B[B[BI[BILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenericResponse;", "")]
        public static unsafe Com.Zenmerex.Digipass.Sdk.Responses.GenericResponse ChangeBytePasswordWithFingerprint(byte[] staticVector, byte[] dynamicVector, byte[] oldPassword, int oldPasswordAsStringLength, byte[] newPassword, int newPasswordAsStringLength, string platformFingerprint)
        {
            // Four separate Java byte[] copies are made, one each for the static vector, the
            // dynamic vector and the two passwords. All four are written back to the caller
            // afterwards.
            IntPtr intPtr_staticVector = JNIEnv.NewArray(staticVector);
            IntPtr intPtr_dynamicVector = JNIEnv.NewArray(dynamicVector);
            IntPtr intPtr_oldPassword = JNIEnv.NewArray(oldPassword);
            IntPtr intPtr_newPassword = JNIEnv.NewArray(newPassword);
            IntPtr intPtr_platformFingerprint = JNIEnv.NewString(platformFingerprint);
            try
            {
                // The order must be array, array, array, int, array, int, string, matching
                // [B[B[BI[BILjava/lang/String;. The two ints sit at indexes 3 and 5.
                JniArgumentValue* __args = stackalloc JniArgumentValue[7];
                __args[0] = new JniArgumentValue(intPtr_staticVector);
                __args[1] = new JniArgumentValue(intPtr_dynamicVector);
                __args[2] = new JniArgumentValue(intPtr_oldPassword);
                __args[3] = new JniArgumentValue(oldPasswordAsStringLength);
                __args[4] = new JniArgumentValue(intPtr_newPassword);
                __args[5] = new JniArgumentValue(newPasswordAsStringLength);
                __args[6] = new JniArgumentValue(intPtr_platformFingerprint);
                var __rm = _members.StaticMethods.InvokeObjectMethod("changeBytePasswordWithFingerprint.([B[B[BI[BILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenericResponse;", __args);
                return Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Responses.GenericResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Copy-back covers both vectors and both password arrays. After the call, the
                // caller's staticVector and dynamicVector hold whatever the Java side stored in
                // them.
                if (staticVector != null)
                {
                    JNIEnv.CopyArray(intPtr_staticVector, staticVector);
                    JNIEnv.DeleteLocalRef(intPtr_staticVector);
                }
                if (dynamicVector != null)
                {
                    JNIEnv.CopyArray(intPtr_dynamicVector, dynamicVector);
                    JNIEnv.DeleteLocalRef(intPtr_dynamicVector);
                }
                if (oldPassword != null)
                {
                    JNIEnv.CopyArray(intPtr_oldPassword, oldPassword);
                    JNIEnv.DeleteLocalRef(intPtr_oldPassword);
                }
                if (newPassword != null)
                {
                    JNIEnv.CopyArray(intPtr_newPassword, newPassword);
                    JNIEnv.DeleteLocalRef(intPtr_newPassword);
                }
                // The fingerprint is the only reference argument outside the null-checked array
                // blocks, so it is released unconditionally.
                JNIEnv.DeleteLocalRef(intPtr_platformFingerprint);
                // Only the four arrays are kept alive, because they are the only managed objects
                // copied back into after the call.
                GC.KeepAlive(staticVector);
                GC.KeepAlive(dynamicVector);
                GC.KeepAlive(oldPassword);
                GC.KeepAlive(newPassword);
            }
        }

        /// <summary>
        /// Takes only byte arrays, the two vectors plus the old and new key, and returns a
        /// GenericResponse from the Java changeEncryptionKey.
        /// </summary>
        [Register("changeEncryptionKey", "([B[B[B[B)Lcom/zenmerex/digipass/sdk/responses/GenericResponse;", "")]
        public static unsafe Com.Zenmerex.Digipass.Sdk.Responses.GenericResponse ChangeEncryptionKey(byte[] staticVector, byte[] dynamicVector, byte[] oldEncryptionKey, byte[] newEncryptionKey)
        {
            IntPtr intPtr_staticVector = JNIEnv.NewArray(staticVector);
            IntPtr intPtr_dynamicVector = JNIEnv.NewArray(dynamicVector);
            IntPtr intPtr_oldEncryptionKey = JNIEnv.NewArray(oldEncryptionKey);
            IntPtr intPtr_newEncryptionKey = JNIEnv.NewArray(newEncryptionKey);
            try
            {
                // All four slots hold byte[] handles, in the [B[B[B[B order of the signature.
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(intPtr_staticVector);
                __args[1] = new JniArgumentValue(intPtr_dynamicVector);
                __args[2] = new JniArgumentValue(intPtr_oldEncryptionKey);
                __args[3] = new JniArgumentValue(intPtr_newEncryptionKey);
                var __rm = _members.StaticMethods.InvokeObjectMethod("changeEncryptionKey.([B[B[B[B)Lcom/zenmerex/digipass/sdk/responses/GenericResponse;", __args);
                return Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Responses.GenericResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // With no string arguments, every release here sits inside a null check on its
                // managed array.
                if (staticVector != null)
                {
                    JNIEnv.CopyArray(intPtr_staticVector, staticVector);
                    JNIEnv.DeleteLocalRef(intPtr_staticVector);
                }
                if (dynamicVector != null)
                {
                    JNIEnv.CopyArray(intPtr_dynamicVector, dynamicVector);
                    JNIEnv.DeleteLocalRef(intPtr_dynamicVector);
                }
                // The old and new key arrays are also written back, so callers must expect their
                // key buffers to reflect Java's final array contents.
                if (oldEncryptionKey != null)
                {
                    JNIEnv.CopyArray(intPtr_oldEncryptionKey, oldEncryptionKey);
                    JNIEnv.DeleteLocalRef(intPtr_oldEncryptionKey);
                }
                if (newEncryptionKey != null)
                {
                    JNIEnv.CopyArray(intPtr_newEncryptionKey, newEncryptionKey);
                    JNIEnv.DeleteLocalRef(intPtr_newEncryptionKey);
                }
                GC.KeepAlive(staticVector);
                GC.KeepAlive(dynamicVector);
                GC.KeepAlive(oldEncryptionKey);
                GC.KeepAlive(newEncryptionKey);
            }
        }

        /// <summary>
        /// Obsolete password change. The passwords travel as plain Java strings rather than
        /// CharSequence or byte arrays, and the method returns a GenericResponse.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("changePassword", "([B[BLjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenericResponse;", "")]
        public static unsafe Com.Zenmerex.Digipass.Sdk.Responses.GenericResponse ChangePassword(byte[] staticVector, byte[] dynamicVector, string oldPassword, string newPassword)
        {
            IntPtr intPtr_staticVector = JNIEnv.NewArray(staticVector);
            IntPtr intPtr_dynamicVector = JNIEnv.NewArray(dynamicVector);
            // Each password string becomes a new Java string reference. These are released without
            // any copy-back.
            IntPtr intPtr_oldPassword = JNIEnv.NewString(oldPassword);
            IntPtr intPtr_newPassword = JNIEnv.NewString(newPassword);
            try
            {
                // Two byte[] handles come first, then the two strings, matching
                // [B[BLjava/lang/String;Ljava/lang/String;.
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(intPtr_staticVector);
                __args[1] = new JniArgumentValue(intPtr_dynamicVector);
                __args[2] = new JniArgumentValue(intPtr_oldPassword);
                __args[3] = new JniArgumentValue(intPtr_newPassword);
                var __rm = _members.StaticMethods.InvokeObjectMethod("changePassword.([B[BLjava/lang/String;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenericResponse;", __args);
                return Java.Lang.Object.GetObject<Com.Zenmerex.Digipass.Sdk.Responses.GenericResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Only the two vectors are written back into the caller's arrays.
                if (staticVector != null)
                {
                    JNIEnv.CopyArray(intPtr_staticVector, staticVector);
                    JNIEnv.DeleteLocalRef(intPtr_staticVector);
                }
                if (dynamicVector != null)
                {
                    JNIEnv.CopyArray(intPtr_dynamicVector, dynamicVector);
                    JNIEnv.DeleteLocalRef(intPtr_dynamicVector);
                }
                // The string handles are freed after the array blocks. Their values never flow
                // back to the caller.
                JNIEnv.DeleteLocalRef(intPtr_oldPassword);
                JNIEnv.DeleteLocalRef(intPtr_newPassword);
                // KeepAlive lists only the vector arrays. The password strings are not included.
                GC.KeepAlive(staticVector);
                GC.KeepAlive(dynamicVector);
            }
        }
    }
}
