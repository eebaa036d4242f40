// Stand-in for the java.util and java.io classes the JNI layer hands out (Java side).
using System.Collections.Generic;
using System.IO;

namespace Jni.Classes;

[JavaClass("java/util/ArrayList"), JavaClass("java/util/AbstractList"), JavaClass("java/util/AbstractCollection"), JavaClass("java/util/List"), JavaClass("java/util/Collection")]
internal sealed class JavaArrayList(IEnumerable<object?> items) : List<object?>(items)
{
	public int size() => Count;

	/// <summary>
	/// An index out of range throws .NET's ArgumentOutOfRangeException here, where Java's ArrayList
	/// throws IndexOutOfBoundsException.
	/// </summary>
	public object? get(int index) => this[index];

	public object?[] toArray() => ToArray();
}

[JavaClass("java/util/HashMap"), JavaClass("java/util/Map")]
internal sealed class JavaHashMap(IEnumerable<KeyValuePair<object, object?>> entries) : Dictionary<object, object?>(entries)
{
	public int size() => Count;
}

[JavaClass("java/io/InputStream")]
internal sealed class JavaInputStream(Stream stream)
{
	public Stream Stream { get; } = stream;

	public int read() => Stream.ReadByte();
}

[JavaClass("java/io/OutputStream")]
internal sealed class JavaOutputStream(Stream stream)
{
	public Stream Stream { get; } = stream;

	public void write(int b) => Stream.WriteByte((byte)b);
}
