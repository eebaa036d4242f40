// Stand-in for Java.Interop's JniPeerMembers (Mono.Android): a binding's access to the members of
// its Java class. Each call goes, by Java class and member name, to the JNI layer (Jni.JavaVM).
using System;
using Jni;

namespace Java.Interop;

public unsafe class JniPeerMembers
{
	JniType? peerType;

	public JniPeerMembers(string jniPeerTypeName, Type managedPeerType, bool isInterface = false)
	{
		JniPeerTypeName = jniPeerTypeName;
		ManagedPeerType = managedPeerType;
		IsInterface = isInterface;
		InstanceMethods = new JniInstanceMethods(this);
		StaticMethods = new JniStaticMethods(this);
		InstanceFields = new JniInstanceFields(this);
		StaticFields = new JniStaticFields(this);
	}

	public string JniPeerTypeName { get; }

	public Type ManagedPeerType { get; }

	public bool IsInterface { get; }

	public JniType JniPeerType => peerType ??= new JniType(JniPeerTypeName);

	public JniInstanceMethods InstanceMethods { get; }

	public JniStaticMethods StaticMethods { get; }

	public JniInstanceFields InstanceFields { get; }

	public JniStaticFields StaticFields { get; }

	public sealed class JniInstanceMethods(JniPeerMembers members)
	{
		/// <summary>
		/// The declaring type is ignored and the Java constructor runs here at once, whereas
		/// Java.Interop may only allocate the object here and run the constructor in
		/// FinishCreateInstance, which is empty in this stub.
		/// </summary>
		public JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters) =>
			JavaVM.NewInstance(members.JniPeerTypeName, constructorSignature, parameters);

		public void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
		{
		}

		// Virtual, non-virtual and abstract calls all reach the Java object's own class.
		public void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JavaVM.InvokeInstance(self, encodedMember, parameters);
		/// <summary>
		/// Java.Interop runs a non-virtual call as this binding's own class declares the method,
		/// even where the object's class overrides it, whereas here no override is skipped.
		/// </summary>
		public void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JavaVM.InvokeInstance(self, encodedMember, parameters);
		public void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JavaVM.InvokeInstance(self, encodedMember, parameters);
		public bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool)JavaVM.InvokeInstance(self, encodedMember, parameters)!;
		public bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool)JavaVM.InvokeInstance(self, encodedMember, parameters)!;
		public bool InvokeAbstractBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool)JavaVM.InvokeInstance(self, encodedMember, parameters)!;
		public int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (int)JavaVM.InvokeInstance(self, encodedMember, parameters)!;
		public int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (int)JavaVM.InvokeInstance(self, encodedMember, parameters)!;
		public int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (int)JavaVM.InvokeInstance(self, encodedMember, parameters)!;
		public long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (long)JavaVM.InvokeInstance(self, encodedMember, parameters)!;
		public JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JavaVM.LocalRef(JavaVM.InvokeInstance(self, encodedMember, parameters));
		public JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JavaVM.LocalRef(JavaVM.InvokeInstance(self, encodedMember, parameters));
		public JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JavaVM.LocalRef(JavaVM.InvokeInstance(self, encodedMember, parameters));
	}

	public sealed class JniStaticMethods(JniPeerMembers members)
	{
		public void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters) => JavaVM.InvokeStatic(members.JniPeerTypeName, encodedMember, parameters);
		public bool InvokeBooleanMethod(string encodedMember, JniArgumentValue* parameters) => (bool)JavaVM.InvokeStatic(members.JniPeerTypeName, encodedMember, parameters)!;
		public sbyte InvokeSByteMethod(string encodedMember, JniArgumentValue* parameters) => (sbyte)JavaVM.InvokeStatic(members.JniPeerTypeName, encodedMember, parameters)!;
		public int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters) => (int)JavaVM.InvokeStatic(members.JniPeerTypeName, encodedMember, parameters)!;
		public long InvokeInt64Method(string encodedMember, JniArgumentValue* parameters) => (long)JavaVM.InvokeStatic(members.JniPeerTypeName, encodedMember, parameters)!;
		public JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters) => JavaVM.LocalRef(JavaVM.InvokeStatic(members.JniPeerTypeName, encodedMember, parameters));
	}

	public sealed class JniInstanceFields(JniPeerMembers members)
	{
		public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self) => JavaVM.LocalRef(JavaVM.GetField(self, members.JniPeerTypeName, encodedMember));
		public int GetInt32Value(string encodedMember, IJavaPeerable self) => (int)JavaVM.GetField(self, members.JniPeerTypeName, encodedMember)!;
		public void SetValue(string encodedMember, IJavaPeerable self, int value) => JavaVM.SetField(self, members.JniPeerTypeName, encodedMember, value);
		public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value) => JavaVM.SetField(self, members.JniPeerTypeName, encodedMember, JavaVM.Deref(value.Handle));
	}

	public sealed class JniStaticFields(JniPeerMembers members)
	{
		public JniObjectReference GetObjectValue(string encodedMember) => JavaVM.LocalRef(JavaVM.GetField(null, members.JniPeerTypeName, encodedMember));
	}
}
