// Stand-in for Android.Text (Mono.Android): input types, editable text with its watchers and filters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Java.Lang;

namespace Android.Text
{
	[Flags]
	public enum InputTypes
	{
		Null = 0,
		ClassText = 1,
		ClassNumber = 2,
		ClassPhone = 3,
		TextVariationNormal = 0,
		TextVariationEmailAddress = 32,
		TextVariationPassword = 128,
		NumberFlagDecimal = 8192,
		NumberVariationPassword = 16,
		TextFlagCapSentences = 16384,
		TextFlagAutoCorrect = 32768,
		TextFlagNoSuggestions = 524288,
	}

	public interface ITextWatcher
	{
		void AfterTextChanged(IEditable? s);
		void BeforeTextChanged(ICharSequence? s, int start, int count, int after);
		void OnTextChanged(ICharSequence? s, int start, int before, int count);
	}

	public interface IInputFilter
	{
		/// <summary>What to put in place of the source range (null: keep it as it is).</summary>
		ICharSequence? FilterFormatted(ICharSequence? source, int start, int end, ISpanned? dest, int dstart, int dend);
	}

	public interface ISpanned : ICharSequence
	{
	}

	public interface IEditable : ISpanned
	{
		IEditable? Insert(int where, ICharSequence? text);
		IEditable? Delete(int st, int en);
	}

	public class InputFilterLengthFilter(int max) : Java.Lang.Object, IInputFilter
	{
		public int Max { get; } = max;

		public ICharSequence? FilterFormatted(ICharSequence? source, int start, int end, ISpanned? dest, int dstart, int dend)
		{
			var keep = Max - ((dest?.Length() ?? 0) - (dend - dstart));
			// Unlike Android's LengthFilter, a cut that ends on a high surrogate is not moved
			// back, so half a surrogate pair can be kept.
			return keep >= end - start ? null : new Java.Lang.String(keep <= 0 ? "" : source!.ToString()!.Substring(start, keep));
		}
	}

	public class TextChangedEventArgs(ICharSequence? text, int start, int beforeCount, int afterCount) : EventArgs
	{
		public IEnumerable<char>? Text { get; } = text;
		public int Start { get; } = start;
		public int BeforeCount { get; } = beforeCount;
		public int AfterCount { get; } = afterCount;
	}

	public static class TextUtils
	{
		public enum TruncateAt
		{
			Start = 0,
			Middle = 1,
			End = 2,
		}
	}

	/// <summary>A text view's text: each change goes through the view's filters, then its watchers hear of it.</summary>
	internal sealed class Editable(Func<IInputFilter[]> filters, Action<int, int, int, string> changing, Action<int, int, int> changed, string initial = "") : Java.Lang.Object, IEditable
	{
		readonly StringBuilder text = new(initial);

		public IEditable? Insert(int where, ICharSequence? s) => Replace(where, where, s?.ToString() ?? "");

		public IEditable? Delete(int st, int en) => Replace(st, en, "");

		internal Editable Replace(int st, int en, string s)
		{
			foreach (var f in filters())
				if (f.FilterFormatted(new Java.Lang.String(s), 0, s.Length, this, st, en) is { } filtered)
					s = filtered.ToString()!;
			changing(st, en - st, s.Length, text.ToString());
			text.Remove(st, en - st).Insert(st, s);
			changed(st, en - st, s.Length);
			return this;
		}

		public override string ToString() => text.ToString();

		public IEnumerator<char> GetEnumerator() => ToString().GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
