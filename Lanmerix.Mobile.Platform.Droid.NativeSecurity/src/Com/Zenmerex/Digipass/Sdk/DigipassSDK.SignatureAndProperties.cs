/*
 * Exposes static methods of a Java class to managed callers over JNI: signature generation from
 * static and dynamic vectors (with a text or byte-array password, an encryption key or a secure
 * channel message, some with a score), property reads, return-code messages, hashing,
 * password-weakness checks and multi-device instance activation. Each bound method follows the
 * same sequence. It turns managed arguments into JNI local references, packs them into a stack
 * buffer in the order of the Java descriptor, and invokes the static method through
 * _members.StaticMethods. It then wraps the returned reference, and in finally copies arrays back
 * and releases the local references. The string-password overloads wrap the string in a
 * Java.Lang.String, delegate to the ICharSequence overload of the same name, and dispose the
 * wrapper afterwards. The only shared member the methods touch is _members.
 */
using System;
using Android.Runtime;
using Com.Zenmerex.Digipass.Sdk.Models;
using Com.Zenmerex.Digipass.Sdk.Responses;
using Java.Interop;
using Java.Lang;

namespace Com.Zenmerex.Digipass.Sdk;

public sealed partial class DigipassSDK : Java.Lang.Object
{
    /// <summary>
    /// Maps this method to the Java static method of that name and JNI descriptor. Reading the
    /// descriptor gives the argument order: two byte arrays ([B), a SecureChannelMessage, a
    /// CharSequence password, a long (J), an int (I), a String and a byte (B). The method returns a
    /// GenerationResponse.
    /// </summary>
    [Register("generateSignatureFromSecureChannelMessageWithScore", "([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;Ljava/lang/CharSequence;JILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
    public unsafe static GenerationResponse? GenerateSignatureFromSecureChannelMessageWithScore(byte[] staticVector, byte[] dynamicVector, SecureChannelMessage secureChannelMessage, ICharSequence password, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint, sbyte score)
    {
        // The lookup key is the Java name and descriptor joined by a dot. It must stay identical
        // to the Register values, since a mismatch means the invoked method cannot be resolved.
        const string __id = "generateSignatureFromSecureChannelMessageWithScore.([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;Ljava/lang/CharSequence;JILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
        // NewArray creates Java byte arrays holding copies of the managed bytes. They are local
        // references, so the finally block must delete them or the JNI local reference table fills
        // up under repeated calls.
        var native_staticVector  = JNIEnv.NewArray(staticVector);
        var native_dynamicVector  = JNIEnv.NewArray(dynamicVector);
        // ToLocalJniHandle creates a fresh local reference for the password sequence, which
        // finally deletes unconditionally.
        var native_password  = CharSequence.ToLocalJniHandle(password);
        // The fingerprint is copied into a new Java string, so only this local reference needs
        // releasing; the managed string is not kept alive.
        var native_platformFingerprint  = JNIEnv.NewString(platformFingerprint);
        try {
            // There is one slot per Java parameter, and each index must match the position in the
            // descriptor. For example, slot 4 carries the long time shift as J and slot 7 the
            // sbyte score as Java byte B.
            JniArgumentValue* __args = stackalloc JniArgumentValue [8];
            __args [0] = new JniArgumentValue(native_staticVector);
            __args [1] = new JniArgumentValue(native_dynamicVector);
            // A null message is passed as a null reference. Otherwise the wrapper's own handle is
            // used without creating a new local reference, which is why nothing is deleted for it
            // and GC.KeepAlive holds the wrapper until the call is over.
            __args [2] = new JniArgumentValue((secureChannelMessage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) secureChannelMessage).Handle);
            __args [3] = new JniArgumentValue(native_password);
            __args [4] = new JniArgumentValue(clientServerTimeShift);
            __args [5] = new JniArgumentValue(cryptoApplicationIndex);
            __args [6] = new JniArgumentValue(native_platformFingerprint);
            __args [7] = new JniArgumentValue(score);
            // Invokes the Java static method with the packed arguments. If this throws, the
            // finally block still copies arrays back and frees references.
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            // TransferLocalRef gives the returned local reference to the new wrapper, so it is not
            // deleted here. The nullable return type allows for a null Java result.
            return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            // The copy-back runs only for arrays the caller supplied. CopyArray writes the Java
            // array's contents at return into the caller's array, so any in-place change the Java
            // method makes becomes visible to the caller.
            if (staticVector != null) {
                JNIEnv.CopyArray(native_staticVector, staticVector);
                JNIEnv.DeleteLocalRef(native_staticVector);
            }
            if (dynamicVector != null) {
                JNIEnv.CopyArray(native_dynamicVector, dynamicVector);
                JNIEnv.DeleteLocalRef(native_dynamicVector);
            }
            // The password reference is deleted whether or not a password was given, unlike the
            // arrays, which are guarded by null checks.
            JNIEnv.DeleteLocalRef(native_password);
            JNIEnv.DeleteLocalRef(native_platformFingerprint);
            // KeepAlive stops the managed arguments from being collected until the Java call and
            // the copy-back have finished.
            GC.KeepAlive(staticVector);
            GC.KeepAlive(dynamicVector);
            GC.KeepAlive(secureChannelMessage);
            GC.KeepAlive(password);
        }
    }
    /// <summary>
    /// This convenience overload takes the password as a managed string and forwards to the
    /// ICharSequence version, returning its result unchanged.
    /// </summary>
    public static GenerationResponse? GenerateSignatureFromSecureChannelMessageWithScore(byte[] staticVector, byte[] dynamicVector, SecureChannelMessage secureChannelMessage, string password, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint, sbyte score)
    {
        // A null password stays null and is forwarded as null. Otherwise a temporary Java string
        // wrapper is created.
        global::Java.Lang.String? jl_password = password == null ? null : new global::Java.Lang.String (password);
        var __ret = GenerateSignatureFromSecureChannelMessageWithScore(staticVector, dynamicVector, secureChannelMessage, jl_password, clientServerTimeShift, cryptoApplicationIndex, platformFingerprint, score);
        // Disposing releases the temporary Java string's peer right after the call instead of
        // leaving it to garbage collection.
        jl_password?.Dispose ();
        return __ret;
    }
    /// <summary>
    /// The descriptor swaps the CharSequence for a byte array followed by an int ([BI), so the
    /// password travels as raw bytes together with passwordAsStringLength.
    /// </summary>
    [Register("generateSignatureFromSecureChannelMessageWithScoreAndBytePassword", "([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;[BIJILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
    public unsafe static GenerationResponse? GenerateSignatureFromSecureChannelMessageWithScoreAndBytePassword(byte[] staticVector, byte[] dynamicVector, SecureChannelMessage secureChannelMessage, byte[] password, int passwordAsStringLength, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint, sbyte score)
    {
        const string __id = "generateSignatureFromSecureChannelMessageWithScoreAndBytePassword.([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;[BIJILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
        var native_staticVector  = JNIEnv.NewArray(staticVector);
        var native_dynamicVector  = JNIEnv.NewArray(dynamicVector);
        // The password bytes go into a Java array like the vectors. Because copy-back also runs
        // for it, the caller's password array afterwards holds whatever the Java method left in
        // it.
        var native_password  = JNIEnv.NewArray(password);
        var native_platformFingerprint  = JNIEnv.NewString(platformFingerprint);
        try {
            // Nine slots are used: passwordAsStringLength sits at slot 4, which moves the time
            // shift to 5, the application index to 6, the fingerprint to 7 and the score to 8.
            JniArgumentValue* __args = stackalloc JniArgumentValue [9];
            __args [0] = new JniArgumentValue(native_staticVector);
            __args [1] = new JniArgumentValue(native_dynamicVector);
            __args [2] = new JniArgumentValue((secureChannelMessage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) secureChannelMessage).Handle);
            __args [3] = new JniArgumentValue(native_password);
            __args [4] = new JniArgumentValue(passwordAsStringLength);
            __args [5] = new JniArgumentValue(clientServerTimeShift);
            __args [6] = new JniArgumentValue(cryptoApplicationIndex);
            __args [7] = new JniArgumentValue(native_platformFingerprint);
            __args [8] = new JniArgumentValue(score);
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            if (staticVector != null) {
                JNIEnv.CopyArray(native_staticVector, staticVector);
                JNIEnv.DeleteLocalRef(native_staticVector);
            }
            if (dynamicVector != null) {
                JNIEnv.CopyArray(native_dynamicVector, dynamicVector);
                JNIEnv.DeleteLocalRef(native_dynamicVector);
            }
            // The byte password gets the same guarded copy-back and reference release as the two
            // vectors.
            if (password != null) {
                JNIEnv.CopyArray(native_password, password);
                JNIEnv.DeleteLocalRef(native_password);
            }
            JNIEnv.DeleteLocalRef(native_platformFingerprint);
            GC.KeepAlive(staticVector);
            GC.KeepAlive(dynamicVector);
            GC.KeepAlive(secureChannelMessage);
            GC.KeepAlive(password);
        }
    }
    /// <summary>
    /// This variant takes a String array of data fields instead of a secure channel message, a byte
    /// password with its length, and no score. The descriptor therefore ends in a String argument
    /// with no trailing B.
    /// </summary>
    [Register("generateSignatureWithBytePassword", "([B[B[Ljava/lang/String;[BIJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
    public unsafe static GenerationResponse? GenerateSignatureWithBytePassword(byte[] staticVector, byte[] dynamicVector, string[] dataFields, byte[] password, int passwordAsStringLength, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint)
    {
        const string __id = "generateSignatureWithBytePassword.([B[B[Ljava/lang/String;[BIJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
        var native_staticVector  = JNIEnv.NewArray(staticVector);
        var native_dynamicVector  = JNIEnv.NewArray(dynamicVector);
        // NewArray builds a Java String array, turning each managed element into a Java string
        // under one array reference.
        var native_dataFields  = JNIEnv.NewArray(dataFields);
        var native_password  = JNIEnv.NewArray(password);
        var native_platformFingerprint  = JNIEnv.NewString(platformFingerprint);
        try {
            // Eight slots are used here because there is no score. The data fields take slot 2,
            // where the message-based variants put the message.
            JniArgumentValue* __args = stackalloc JniArgumentValue [8];
            __args [0] = new JniArgumentValue(native_staticVector);
            __args [1] = new JniArgumentValue(native_dynamicVector);
            __args [2] = new JniArgumentValue(native_dataFields);
            __args [3] = new JniArgumentValue(native_password);
            __args [4] = new JniArgumentValue(passwordAsStringLength);
            __args [5] = new JniArgumentValue(clientServerTimeShift);
            __args [6] = new JniArgumentValue(cryptoApplicationIndex);
            __args [7] = new JniArgumentValue(native_platformFingerprint);
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            if (staticVector != null) {
                JNIEnv.CopyArray(native_staticVector, staticVector);
                JNIEnv.DeleteLocalRef(native_staticVector);
            }
            if (dynamicVector != null) {
                JNIEnv.CopyArray(native_dynamicVector, dynamicVector);
                JNIEnv.DeleteLocalRef(native_dynamicVector);
            }
            if (dataFields != null) {
                // For a string array, CopyArray reads each Java element back into the managed
                // array, so the caller's array reflects the Java side's contents at return.
                JNIEnv.CopyArray(native_dataFields, dataFields);
                JNIEnv.DeleteLocalRef(native_dataFields);
            }
            if (password != null) {
                JNIEnv.CopyArray(native_password, password);
                JNIEnv.DeleteLocalRef(native_password);
            }
            JNIEnv.DeleteLocalRef(native_platformFingerprint);
            GC.KeepAlive(staticVector);
            GC.KeepAlive(dynamicVector);
            GC.KeepAlive(dataFields);
            GC.KeepAlive(password);
        }
    }
    /// <summary>
    /// The password is replaced by an encryption key byte array with no length int after it. That
    /// is why this descriptor reads [B J where the byte-password variants read [B I J.
    /// </summary>
    [Register("generateSignatureWithKey", "([B[B[Ljava/lang/String;[BJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
    public unsafe static GenerationResponse? GenerateSignatureWithKey(byte[] staticVector, byte[] dynamicVector, string[] dataFields, byte[] encryptionKey, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint)
    {
        const string __id = "generateSignatureWithKey.([B[B[Ljava/lang/String;[BJILjava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
        var native_staticVector  = JNIEnv.NewArray(staticVector);
        var native_dynamicVector  = JNIEnv.NewArray(dynamicVector);
        var native_dataFields  = JNIEnv.NewArray(dataFields);
        var native_encryptionKey  = JNIEnv.NewArray(encryptionKey);
        var native_platformFingerprint  = JNIEnv.NewString(platformFingerprint);
        try {
            // Seven slots are used, with the key at slot 3 and the time shift moving up to slot 4.
            JniArgumentValue* __args = stackalloc JniArgumentValue [7];
            __args [0] = new JniArgumentValue(native_staticVector);
            __args [1] = new JniArgumentValue(native_dynamicVector);
            __args [2] = new JniArgumentValue(native_dataFields);
            __args [3] = new JniArgumentValue(native_encryptionKey);
            __args [4] = new JniArgumentValue(clientServerTimeShift);
            __args [5] = new JniArgumentValue(cryptoApplicationIndex);
            __args [6] = new JniArgumentValue(native_platformFingerprint);
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            if (staticVector != null) {
                JNIEnv.CopyArray(native_staticVector, staticVector);
                JNIEnv.DeleteLocalRef(native_staticVector);
            }
            if (dynamicVector != null) {
                JNIEnv.CopyArray(native_dynamicVector, dynamicVector);
                JNIEnv.DeleteLocalRef(native_dynamicVector);
            }
            if (dataFields != null) {
                JNIEnv.CopyArray(native_dataFields, dataFields);
                JNIEnv.DeleteLocalRef(native_dataFields);
            }
            // The key array gets the same guarded copy-back and release as the other arrays.
            if (encryptionKey != null) {
                JNIEnv.CopyArray(native_encryptionKey, encryptionKey);
                JNIEnv.DeleteLocalRef(native_encryptionKey);
            }
            JNIEnv.DeleteLocalRef(native_platformFingerprint);
            GC.KeepAlive(staticVector);
            GC.KeepAlive(dynamicVector);
            GC.KeepAlive(dataFields);
            GC.KeepAlive(encryptionKey);
        }
    }
    /// <summary>
    /// This is the data-field counterpart of the secure channel variant: the same CharSequence
    /// password, long, int, String and trailing byte score, with a String array in third place.
    /// </summary>
    [Register("generateSignatureWithScore", "([B[B[Ljava/lang/String;Ljava/lang/CharSequence;JILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
    public unsafe static GenerationResponse? GenerateSignatureWithScore(byte[] staticVector, byte[] dynamicVector, string[] dataFields, ICharSequence password, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint, sbyte score)
    {
        const string __id = "generateSignatureWithScore.([B[B[Ljava/lang/String;Ljava/lang/CharSequence;JILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
        var native_staticVector  = JNIEnv.NewArray(staticVector);
        var native_dynamicVector  = JNIEnv.NewArray(dynamicVector);
        var native_dataFields  = JNIEnv.NewArray(dataFields);
        // This local reference for the password is deleted unconditionally in finally, matching
        // the secure channel version.
        var native_password  = CharSequence.ToLocalJniHandle(password);
        var native_platformFingerprint  = JNIEnv.NewString(platformFingerprint);
        try {
            // Eight slots are used; the score again goes last, at slot 7.
            JniArgumentValue* __args = stackalloc JniArgumentValue [8];
            __args [0] = new JniArgumentValue(native_staticVector);
            __args [1] = new JniArgumentValue(native_dynamicVector);
            __args [2] = new JniArgumentValue(native_dataFields);
            __args [3] = new JniArgumentValue(native_password);
            __args [4] = new JniArgumentValue(clientServerTimeShift);
            __args [5] = new JniArgumentValue(cryptoApplicationIndex);
            __args [6] = new JniArgumentValue(native_platformFingerprint);
            __args [7] = new JniArgumentValue(score);
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            if (staticVector != null) {
                JNIEnv.CopyArray(native_staticVector, staticVector);
                JNIEnv.DeleteLocalRef(native_staticVector);
            }
            if (dynamicVector != null) {
                JNIEnv.CopyArray(native_dynamicVector, dynamicVector);
                JNIEnv.DeleteLocalRef(native_dynamicVector);
            }
            if (dataFields != null) {
                JNIEnv.CopyArray(native_dataFields, dataFields);
                JNIEnv.DeleteLocalRef(native_dataFields);
            }
            JNIEnv.DeleteLocalRef(native_password);
            JNIEnv.DeleteLocalRef(native_platformFingerprint);
            GC.KeepAlive(staticVector);
            GC.KeepAlive(dynamicVector);
            GC.KeepAlive(dataFields);
            GC.KeepAlive(password);
        }
    }
    /// <summary>
    /// This string-password convenience overload forwards to the ICharSequence form and disposes
    /// the temporary Java string afterwards.
    /// </summary>
    public static GenerationResponse? GenerateSignatureWithScore(byte[] staticVector, byte[] dynamicVector, string[] dataFields, string password, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint, sbyte score)
    {
        global::Java.Lang.String? jl_password = password == null ? null : new global::Java.Lang.String (password);
        var __ret = GenerateSignatureWithScore(staticVector, dynamicVector, dataFields, jl_password, clientServerTimeShift, cryptoApplicationIndex, platformFingerprint, score);
        jl_password?.Dispose ();
        return __ret;
    }
    /// <summary>
    /// This combines the data-field form with a byte password, its length and a score, giving nine
    /// Java parameters.
    /// </summary>
    [Register("generateSignatureWithScoreAndBytePassword", "([B[B[Ljava/lang/String;[BIJILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;", "")]
    public unsafe static GenerationResponse? GenerateSignatureWithScoreAndBytePassword(byte[] staticVector, byte[] dynamicVector, string[] dataFields, byte[] password, int passwordAsStringLength, long clientServerTimeShift, int cryptoApplicationIndex, string platformFingerprint, sbyte score)
    {
        const string __id = "generateSignatureWithScoreAndBytePassword.([B[B[Ljava/lang/String;[BIJILjava/lang/String;B)Lcom/zenmerex/digipass/sdk/responses/GenerationResponse;";
        var native_staticVector  = JNIEnv.NewArray(staticVector);
        var native_dynamicVector  = JNIEnv.NewArray(dynamicVector);
        var native_dataFields  = JNIEnv.NewArray(dataFields);
        var native_password  = JNIEnv.NewArray(password);
        var native_platformFingerprint  = JNIEnv.NewString(platformFingerprint);
        try {
            // Slot order is vectors, fields, password bytes, length, time shift, index,
            // fingerprint, score, matching the descriptor from left to right.
            JniArgumentValue* __args = stackalloc JniArgumentValue [9];
            __args [0] = new JniArgumentValue(native_staticVector);
            __args [1] = new JniArgumentValue(native_dynamicVector);
            __args [2] = new JniArgumentValue(native_dataFields);
            __args [3] = new JniArgumentValue(native_password);
            __args [4] = new JniArgumentValue(passwordAsStringLength);
            __args [5] = new JniArgumentValue(clientServerTimeShift);
            __args [6] = new JniArgumentValue(cryptoApplicationIndex);
            __args [7] = new JniArgumentValue(native_platformFingerprint);
            __args [8] = new JniArgumentValue(score);
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.GenerationResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            if (staticVector != null) {
                JNIEnv.CopyArray(native_staticVector, staticVector);
                JNIEnv.DeleteLocalRef(native_staticVector);
            }
            if (dynamicVector != null) {
                JNIEnv.CopyArray(native_dynamicVector, dynamicVector);
                JNIEnv.DeleteLocalRef(native_dynamicVector);
            }
            if (dataFields != null) {
                JNIEnv.CopyArray(native_dataFields, dataFields);
                JNIEnv.DeleteLocalRef(native_dataFields);
            }
            if (password != null) {
                JNIEnv.CopyArray(native_password, password);
                JNIEnv.DeleteLocalRef(native_password);
            }
            JNIEnv.DeleteLocalRef(native_platformFingerprint);
            GC.KeepAlive(staticVector);
            GC.KeepAlive(dynamicVector);
            GC.KeepAlive(dataFields);
            GC.KeepAlive(password);
        }
    }
    /// <summary>
    /// Reads properties from the two vectors alone; the descriptor takes two byte arrays and
    /// returns a DigipassPropertiesResponse.
    /// </summary>
    [Register("getDigipassProperties", "([B[B)Lcom/zenmerex/digipass/sdk/responses/DigipassPropertiesResponse;", "")]
    public unsafe static DigipassPropertiesResponse? GetDigipassProperties(byte[] staticVector, byte[] dynamicVector)
    {
        const string __id = "getDigipassProperties.([B[B)Lcom/zenmerex/digipass/sdk/responses/DigipassPropertiesResponse;";
        var native_staticVector  = JNIEnv.NewArray(staticVector);
        var native_dynamicVector  = JNIEnv.NewArray(dynamicVector);
        try {
            // Only two slots are needed, one for each vector.
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue(native_staticVector);
            __args [1] = new JniArgumentValue(native_dynamicVector);
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.DigipassPropertiesResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            if (staticVector != null) {
                JNIEnv.CopyArray(native_staticVector, staticVector);
                JNIEnv.DeleteLocalRef(native_staticVector);
            }
            // The vectors are copied back after this read too, so the caller's arrays end up
            // holding whatever the Java arrays contain at return.
            if (dynamicVector != null) {
                JNIEnv.CopyArray(native_dynamicVector, dynamicVector);
                JNIEnv.DeleteLocalRef(native_dynamicVector);
            }
            GC.KeepAlive(staticVector);
            GC.KeepAlive(dynamicVector);
        }
    }
    /// <summary>
    /// This reads the same response type from a single string named xfad instead of vectors.
    /// </summary>
    [Register("getDigipassPropertiesFromXFAD", "(Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/DigipassPropertiesResponse;", "")]
    public unsafe static DigipassPropertiesResponse? GetDigipassPropertiesFromXFAD(string xfad)
    {
        const string __id = "getDigipassPropertiesFromXFAD.(Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/DigipassPropertiesResponse;";
        // Only a fresh Java string is passed, so the managed argument needs no GC.KeepAlive and
        // finally only deletes this reference.
        var native_xfad  = JNIEnv.NewString(xfad);
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue(native_xfad);
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.DigipassPropertiesResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            JNIEnv.DeleteLocalRef(native_xfad);
        }
    }
    /// <summary>
    /// Maps an int return code to a Java string message; the descriptor (I)Ljava/lang/String; has a
    /// single primitive parameter.
    /// </summary>
    [Register("getMessageForReturnCode", "(I)Ljava/lang/String;", "")]
    public unsafe static string? GetMessageForReturnCode(int returnCode)
    {
        const string __id = "getMessageForReturnCode.(I)Ljava/lang/String;";
        // The single argument is a primitive int, so no local references are created and there is
        // no try/finally.
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue(returnCode);
        var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
        // GetString converts the returned Java string into a managed string, and TransferLocalRef
        // lets it release the local reference, so nothing leaks here.
        return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
    }
    [Obsolete ("deprecated")]
    [Register("hash", "(B[B)Lcom/zenmerex/digipass/sdk/responses/CryptoResponse;", "")]
    public unsafe static CryptoResponse? Hash(sbyte mechanism, byte[] dataIn)
    {
        // The descriptor (B[B) puts the mechanism byte first and the data array second, so slot
        // order must follow that.
        const string __id = "hash.(B[B)Lcom/zenmerex/digipass/sdk/responses/CryptoResponse;";
        var native_dataIn  = JNIEnv.NewArray(dataIn);
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            // The sbyte mechanism is passed as a Java byte value; only dataIn needs a local
            // reference.
            __args [0] = new JniArgumentValue(mechanism);
            __args [1] = new JniArgumentValue(native_dataIn);
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            // The result is wrapped as a CryptoResponse with ownership of the returned reference
            // transferred.
            return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.CryptoResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            // dataIn is copied back after the call like the other byte arrays.
            if (dataIn != null) {
                JNIEnv.CopyArray(native_dataIn, dataIn);
                JNIEnv.DeleteLocalRef(native_dataIn);
            }
            GC.KeepAlive(dataIn);
        }
    }
    [Obsolete ("deprecated")]
    [Register("isBytePasswordWeak", "([BI)Z", "")]
    public unsafe static bool IsBytePasswordWeak(byte[] password, int passwordAsStringLength)
    {
        // This descriptor returns Z, a Java boolean, so the method returns a plain bool instead of
        // a wrapper object.
        const string __id = "isBytePasswordWeak.([BI)Z";
        var native_password  = JNIEnv.NewArray(password);
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            __args [0] = new JniArgumentValue(native_password);
            __args [1] = new JniArgumentValue(passwordAsStringLength);
            // InvokeBooleanMethod yields the value directly; there is no returned reference to
            // wrap or release.
            var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
            return __rm;
        } finally {
            // The password bytes are copied back into the caller's array before the local
            // reference is deleted.
            if (password != null) {
                JNIEnv.CopyArray(native_password, password);
                JNIEnv.DeleteLocalRef(native_password);
            }
            GC.KeepAlive(password);
        }
    }
    [Register("isPasswordWeak", "(Ljava/lang/CharSequence;)Z", "")]
    public unsafe static bool IsPasswordWeak(ICharSequence? password)
    {
        const string __id = "isPasswordWeak.(Ljava/lang/CharSequence;)Z";
        var native_password  = CharSequence.ToLocalJniHandle(password);
        try {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue(native_password);
            // The boolean result is returned as is, and finally then deletes the password
            // reference.
            var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
            return __rm;
        } finally {
            JNIEnv.DeleteLocalRef(native_password);
            GC.KeepAlive(password);
        }
    }
    /// <summary>
    /// This string overload accepts null, forwards a Java string wrapper or null, and disposes the
    /// wrapper once the check returns.
    /// </summary>
    public static bool IsPasswordWeak(string? password)
    {
        global::Java.Lang.String? jl_password = password == null ? null : new global::Java.Lang.String (password);
        var __ret = IsPasswordWeak(jl_password);
        jl_password?.Dispose ();
        return __ret;
    }
    /// <summary>
    /// Activates an instance from the two vectors, a secure channel message, a CharSequence
    /// password and a fingerprint string. It returns an ActivationResponse rather than a
    /// GenerationResponse.
    /// </summary>
    [Register("multiDeviceActivateInstance", "([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;Ljava/lang/CharSequence;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;", "")]
    public unsafe static ActivationResponse? MultiDeviceActivateInstance(byte[] staticVector, byte[] dynamicVector, SecureChannelMessage secureChannelMessage, ICharSequence password, string platformFingerprint)
    {
        const string __id = "multiDeviceActivateInstance.([B[BLcom/zenmerex/digipass/sdk/models/SecureChannelMessage;Ljava/lang/CharSequence;Ljava/lang/String;)Lcom/zenmerex/digipass/sdk/responses/ActivationResponse;";
        var native_staticVector  = JNIEnv.NewArray(staticVector);
        var native_dynamicVector  = JNIEnv.NewArray(dynamicVector);
        var native_password  = CharSequence.ToLocalJniHandle(password);
        var native_platformFingerprint  = JNIEnv.NewString(platformFingerprint);
        try {
            // Five slots are used, with no time shift, application index or score in this
            // descriptor.
            JniArgumentValue* __args = stackalloc JniArgumentValue [5];
            __args [0] = new JniArgumentValue(native_staticVector);
            __args [1] = new JniArgumentValue(native_dynamicVector);
            // As in the signature methods, the message's existing handle is passed directly or
            // replaced by a null reference, and GC.KeepAlive covers the wrapper.
            __args [2] = new JniArgumentValue((secureChannelMessage == null) ? IntPtr.Zero : ((global::Java.Lang.Object) secureChannelMessage).Handle);
            __args [3] = new JniArgumentValue(native_password);
            __args [4] = new JniArgumentValue(native_platformFingerprint);
            var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
            // The returned local reference is handed to an ActivationResponse wrapper, which may
            // be null when Java returns null.
            return global::Java.Lang.Object.GetObject<global::Com.Zenmerex.Digipass.Sdk.Responses.ActivationResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
        } finally {
            if (staticVector != null) {
                JNIEnv.CopyArray(native_staticVector, staticVector);
                JNIEnv.DeleteLocalRef(native_staticVector);
            }
            if (dynamicVector != null) {
                JNIEnv.CopyArray(native_dynamicVector, dynamicVector);
                JNIEnv.DeleteLocalRef(native_dynamicVector);
            }
            JNIEnv.DeleteLocalRef(native_password);
            JNIEnv.DeleteLocalRef(native_platformFingerprint);
            GC.KeepAlive(staticVector);
            GC.KeepAlive(dynamicVector);
            GC.KeepAlive(secureChannelMessage);
            GC.KeepAlive(password);
        }
    }
    /// <summary>
    /// This string-password overload forwards to the ICharSequence activation method and disposes
    /// the temporary Java string after it returns.
    /// </summary>
    public static ActivationResponse? MultiDeviceActivateInstance(byte[] staticVector, byte[] dynamicVector, SecureChannelMessage secureChannelMessage, string password, string platformFingerprint)
    {
        global::Java.Lang.String? jl_password = password == null ? null : new global::Java.Lang.String (password);
        var __ret = MultiDeviceActivateInstance(staticVector, dynamicVector, secureChannelMessage, jl_password, platformFingerprint);
        jl_password?.Dispose ();
        return __ret;
    }
}
