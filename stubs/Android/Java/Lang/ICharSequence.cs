// Stand-in for Java.Lang.ICharSequence (Mono.Android): java.lang.CharSequence.
using System.Collections.Generic;
using Android.Runtime;

namespace Java.Lang;

[Register("java/lang/CharSequence", "", "Java.Lang.ICharSequenceInvoker")]
public partial interface ICharSequence : IJavaObject, IEnumerable<char>
{
}
