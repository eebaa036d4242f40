using Microsoft.Maui.Graphics;
using System;
using System.Threading.Tasks;
using CommunityToolkit.Maui.Core.Extensions;

namespace Microsoft.Maui.Controls;

/// <summary>
/// Extension methods for animating the TextColor property of a view.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("CommunityToolkit.Maui.SourceGenerators.Generators.TextColorToGenerator", "1.0.0.0")]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
static class ColorAnimationExtensions_Button
{
	/// <summary>
	/// Animates the TextColor property.
	/// </summary>
	/// <param name="element">The element to animate.</param>
	/// <param name="color">The color to animate to.</param>
	/// <param name="rate">The rate of the animation.</param>
	/// <param name="length">The duration of the animation, in milliseconds.</param>
	/// <param name="easing">The easing of the animation.</param>
	/// <param name="token">Cancellation token that will cancel the animation.</param>
	/// <returns>A <see cref="Task{TResult}"/> that yields <see langword="true"/> when the animation finishes, or <see langword="false"/> if it could not be started.</returns>
	public static Task<bool> TextColorTo(this Button element, Color color, uint rate = 16, uint length = 250, Easing? easing = null, CancellationToken token = default)
	{
		ArgumentNullException.ThrowIfNull(element, nameof(element));
		ArgumentNullException.ThrowIfNull(color, nameof(color));

		if (element is not Button textStyleElement)
		{
			throw new ArgumentException($"Element must implement ITextStyle", nameof(element));
		}

		textStyleElement.TextColor ??= Colors.Transparent;


		var animationCompletionSource = new TaskCompletionSource<bool>();

		try
		{
			var animation = new Animation();

			animation.Add(0, 1, TextColorTo_targetRed(element, color.Red));
			animation.Add(0, 1, TextColorTo_targetGreen(element, color.Green));
			animation.Add(0, 1, TextColorTo_targetBlue(element, color.Blue));
			animation.Add(0, 1, TextColorTo_targetAlpha(element, color.Alpha));

			animation.Commit(element, nameof(TextColorTo), rate, length, easing, (d, b) => animationCompletionSource.SetResult(true));
		}
		catch (ArgumentException e)
		{
			System.Diagnostics.Trace.WriteLine($"{e.GetType().Name} thrown in {typeof(ColorAnimationExtensions_Button).FullName}: {e.Message}");
			animationCompletionSource.SetResult(false);
		}

		return animationCompletionSource.Task.WaitAsync(token);
	}

	internal static Animation TextColorTo_targetRed(Button element, float targetRed)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithRed(v),
			start: element.TextColor.Red,
			end: targetRed
		);
	}
	internal static Animation TextColorTo_targetGreen(Button element, float targetGreen)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithGreen(v),
			start: element.TextColor.Green,
			end: targetGreen
		);
	}
	internal static Animation TextColorTo_targetBlue(Button element, float targetBlue)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithBlue(v),
			start: element.TextColor.Blue,
			end: targetBlue
		);
	}
	internal static Animation TextColorTo_targetAlpha(Button element, float targetAlpha)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithAlpha((float)v),
			start: element.TextColor.Alpha,
			end: targetAlpha
		);
	}
}
[System.CodeDom.Compiler.GeneratedCode("CommunityToolkit.Maui.SourceGenerators.Generators.TextColorToGenerator", "1.0.0.0")]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
static class ColorAnimationExtensions_DatePicker
{
	/// <summary>
	/// Animates the TextColor property.
	/// </summary>
	/// <param name="element">The element to animate.</param>
	/// <param name="color">The color to animate to.</param>
	/// <param name="rate">The rate of the animation.</param>
	/// <param name="length">The duration of the animation, in milliseconds.</param>
	/// <param name="easing">The easing of the animation.</param>
	/// <param name="token">Cancellation token that will cancel the animation.</param>
	/// <returns>A <see cref="Task{TResult}"/> that yields <see langword="true"/> when the animation finishes, or <see langword="false"/> if it could not be started.</returns>
	public static Task<bool> TextColorTo(this DatePicker element, Color color, uint rate = 16, uint length = 250, Easing? easing = null, CancellationToken token = default)
	{
		ArgumentNullException.ThrowIfNull(element, nameof(element));
		ArgumentNullException.ThrowIfNull(color, nameof(color));

		if (element is not DatePicker textStyleElement)
		{
			throw new ArgumentException($"Element must implement ITextStyle", nameof(element));
		}

		textStyleElement.TextColor ??= Colors.Transparent;


		var animationCompletionSource = new TaskCompletionSource<bool>();

		try
		{
			var animation = new Animation();

			animation.Add(0, 1, TextColorTo_targetRed(element, color.Red));
			animation.Add(0, 1, TextColorTo_targetGreen(element, color.Green));
			animation.Add(0, 1, TextColorTo_targetBlue(element, color.Blue));
			animation.Add(0, 1, TextColorTo_targetAlpha(element, color.Alpha));

			animation.Commit(element, nameof(TextColorTo), rate, length, easing, (d, b) => animationCompletionSource.SetResult(true));
		}
		catch (ArgumentException e)
		{
			System.Diagnostics.Trace.WriteLine($"{e.GetType().Name} thrown in {typeof(ColorAnimationExtensions_DatePicker).FullName}: {e.Message}");
			animationCompletionSource.SetResult(false);
		}

		return animationCompletionSource.Task.WaitAsync(token);
	}

	internal static Animation TextColorTo_targetRed(DatePicker element, float targetRed)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithRed(v),
			start: element.TextColor.Red,
			end: targetRed
		);
	}
	internal static Animation TextColorTo_targetGreen(DatePicker element, float targetGreen)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithGreen(v),
			start: element.TextColor.Green,
			end: targetGreen
		);
	}
	internal static Animation TextColorTo_targetBlue(DatePicker element, float targetBlue)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithBlue(v),
			start: element.TextColor.Blue,
			end: targetBlue
		);
	}
	internal static Animation TextColorTo_targetAlpha(DatePicker element, float targetAlpha)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithAlpha((float)v),
			start: element.TextColor.Alpha,
			end: targetAlpha
		);
	}
}
[System.CodeDom.Compiler.GeneratedCode("CommunityToolkit.Maui.SourceGenerators.Generators.TextColorToGenerator", "1.0.0.0")]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
static class ColorAnimationExtensions_Editor
{
	/// <summary>
	/// Animates the TextColor property.
	/// </summary>
	/// <param name="element">The element to animate.</param>
	/// <param name="color">The color to animate to.</param>
	/// <param name="rate">The rate of the animation.</param>
	/// <param name="length">The duration of the animation, in milliseconds.</param>
	/// <param name="easing">The easing of the animation.</param>
	/// <param name="token">Cancellation token that will cancel the animation.</param>
	/// <returns>A <see cref="Task{TResult}"/> that yields <see langword="true"/> when the animation finishes, or <see langword="false"/> if it could not be started.</returns>
	public static Task<bool> TextColorTo(this Editor element, Color color, uint rate = 16, uint length = 250, Easing? easing = null, CancellationToken token = default)
	{
		ArgumentNullException.ThrowIfNull(element, nameof(element));
		ArgumentNullException.ThrowIfNull(color, nameof(color));

		if (element is not Editor textStyleElement)
		{
			throw new ArgumentException($"Element must implement ITextStyle", nameof(element));
		}

		textStyleElement.TextColor ??= Colors.Transparent;


		var animationCompletionSource = new TaskCompletionSource<bool>();

		try
		{
			var animation = new Animation();

			animation.Add(0, 1, TextColorTo_targetRed(element, color.Red));
			animation.Add(0, 1, TextColorTo_targetGreen(element, color.Green));
			animation.Add(0, 1, TextColorTo_targetBlue(element, color.Blue));
			animation.Add(0, 1, TextColorTo_targetAlpha(element, color.Alpha));

			animation.Commit(element, nameof(TextColorTo), rate, length, easing, (d, b) => animationCompletionSource.SetResult(true));
		}
		catch (ArgumentException e)
		{
			System.Diagnostics.Trace.WriteLine($"{e.GetType().Name} thrown in {typeof(ColorAnimationExtensions_Editor).FullName}: {e.Message}");
			animationCompletionSource.SetResult(false);
		}

		return animationCompletionSource.Task.WaitAsync(token);
	}

	internal static Animation TextColorTo_targetRed(Editor element, float targetRed)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithRed(v),
			start: element.TextColor.Red,
			end: targetRed
		);
	}
	internal static Animation TextColorTo_targetGreen(Editor element, float targetGreen)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithGreen(v),
			start: element.TextColor.Green,
			end: targetGreen
		);
	}
	internal static Animation TextColorTo_targetBlue(Editor element, float targetBlue)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithBlue(v),
			start: element.TextColor.Blue,
			end: targetBlue
		);
	}
	internal static Animation TextColorTo_targetAlpha(Editor element, float targetAlpha)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithAlpha((float)v),
			start: element.TextColor.Alpha,
			end: targetAlpha
		);
	}
}
[System.CodeDom.Compiler.GeneratedCode("CommunityToolkit.Maui.SourceGenerators.Generators.TextColorToGenerator", "1.0.0.0")]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
static class ColorAnimationExtensions_Entry
{
	/// <summary>
	/// Animates the TextColor property.
	/// </summary>
	/// <param name="element">The element to animate.</param>
	/// <param name="color">The color to animate to.</param>
	/// <param name="rate">The rate of the animation.</param>
	/// <param name="length">The duration of the animation, in milliseconds.</param>
	/// <param name="easing">The easing of the animation.</param>
	/// <param name="token">Cancellation token that will cancel the animation.</param>
	/// <returns>A <see cref="Task{TResult}"/> that yields <see langword="true"/> when the animation finishes, or <see langword="false"/> if it could not be started.</returns>
	public static Task<bool> TextColorTo(this Entry element, Color color, uint rate = 16, uint length = 250, Easing? easing = null, CancellationToken token = default)
	{
		ArgumentNullException.ThrowIfNull(element, nameof(element));
		ArgumentNullException.ThrowIfNull(color, nameof(color));

		if (element is not Entry textStyleElement)
		{
			throw new ArgumentException($"Element must implement ITextStyle", nameof(element));
		}

		textStyleElement.TextColor ??= Colors.Transparent;


		var animationCompletionSource = new TaskCompletionSource<bool>();

		try
		{
			var animation = new Animation();

			animation.Add(0, 1, TextColorTo_targetRed(element, color.Red));
			animation.Add(0, 1, TextColorTo_targetGreen(element, color.Green));
			animation.Add(0, 1, TextColorTo_targetBlue(element, color.Blue));
			animation.Add(0, 1, TextColorTo_targetAlpha(element, color.Alpha));

			animation.Commit(element, nameof(TextColorTo), rate, length, easing, (d, b) => animationCompletionSource.SetResult(true));
		}
		catch (ArgumentException e)
		{
			System.Diagnostics.Trace.WriteLine($"{e.GetType().Name} thrown in {typeof(ColorAnimationExtensions_Entry).FullName}: {e.Message}");
			animationCompletionSource.SetResult(false);
		}

		return animationCompletionSource.Task.WaitAsync(token);
	}

	internal static Animation TextColorTo_targetRed(Entry element, float targetRed)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithRed(v),
			start: element.TextColor.Red,
			end: targetRed
		);
	}
	internal static Animation TextColorTo_targetGreen(Entry element, float targetGreen)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithGreen(v),
			start: element.TextColor.Green,
			end: targetGreen
		);
	}
	internal static Animation TextColorTo_targetBlue(Entry element, float targetBlue)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithBlue(v),
			start: element.TextColor.Blue,
			end: targetBlue
		);
	}
	internal static Animation TextColorTo_targetAlpha(Entry element, float targetAlpha)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithAlpha((float)v),
			start: element.TextColor.Alpha,
			end: targetAlpha
		);
	}
}
[System.CodeDom.Compiler.GeneratedCode("CommunityToolkit.Maui.SourceGenerators.Generators.TextColorToGenerator", "1.0.0.0")]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
static class ColorAnimationExtensions_InputView
{
	/// <summary>
	/// Animates the TextColor property.
	/// </summary>
	/// <param name="element">The element to animate.</param>
	/// <param name="color">The color to animate to.</param>
	/// <param name="rate">The rate of the animation.</param>
	/// <param name="length">The duration of the animation, in milliseconds.</param>
	/// <param name="easing">The easing of the animation.</param>
	/// <param name="token">Cancellation token that will cancel the animation.</param>
	/// <returns>A <see cref="Task{TResult}"/> that yields <see langword="true"/> when the animation finishes, or <see langword="false"/> if it could not be started.</returns>
	public static Task<bool> TextColorTo(this InputView element, Color color, uint rate = 16, uint length = 250, Easing? easing = null, CancellationToken token = default)
	{
		ArgumentNullException.ThrowIfNull(element, nameof(element));
		ArgumentNullException.ThrowIfNull(color, nameof(color));

		if (element is not InputView textStyleElement)
		{
			throw new ArgumentException($"Element must implement ITextStyle", nameof(element));
		}

		textStyleElement.TextColor ??= Colors.Transparent;


		var animationCompletionSource = new TaskCompletionSource<bool>();

		try
		{
			var animation = new Animation();

			animation.Add(0, 1, TextColorTo_targetRed(element, color.Red));
			animation.Add(0, 1, TextColorTo_targetGreen(element, color.Green));
			animation.Add(0, 1, TextColorTo_targetBlue(element, color.Blue));
			animation.Add(0, 1, TextColorTo_targetAlpha(element, color.Alpha));

			animation.Commit(element, nameof(TextColorTo), rate, length, easing, (d, b) => animationCompletionSource.SetResult(true));
		}
		catch (ArgumentException e)
		{
			System.Diagnostics.Trace.WriteLine($"{e.GetType().Name} thrown in {typeof(ColorAnimationExtensions_InputView).FullName}: {e.Message}");
			animationCompletionSource.SetResult(false);
		}

		return animationCompletionSource.Task.WaitAsync(token);
	}

	internal static Animation TextColorTo_targetRed(InputView element, float targetRed)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithRed(v),
			start: element.TextColor.Red,
			end: targetRed
		);
	}
	internal static Animation TextColorTo_targetGreen(InputView element, float targetGreen)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithGreen(v),
			start: element.TextColor.Green,
			end: targetGreen
		);
	}
	internal static Animation TextColorTo_targetBlue(InputView element, float targetBlue)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithBlue(v),
			start: element.TextColor.Blue,
			end: targetBlue
		);
	}
	internal static Animation TextColorTo_targetAlpha(InputView element, float targetAlpha)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithAlpha((float)v),
			start: element.TextColor.Alpha,
			end: targetAlpha
		);
	}
}
[System.CodeDom.Compiler.GeneratedCode("CommunityToolkit.Maui.SourceGenerators.Generators.TextColorToGenerator", "1.0.0.0")]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
static class ColorAnimationExtensions_Label
{
	/// <summary>
	/// Animates the TextColor property.
	/// </summary>
	/// <param name="element">The element to animate.</param>
	/// <param name="color">The color to animate to.</param>
	/// <param name="rate">The rate of the animation.</param>
	/// <param name="length">The duration of the animation, in milliseconds.</param>
	/// <param name="easing">The easing of the animation.</param>
	/// <param name="token">Cancellation token that will cancel the animation.</param>
	/// <returns>A <see cref="Task{TResult}"/> that yields <see langword="true"/> when the animation finishes, or <see langword="false"/> if it could not be started.</returns>
	public static Task<bool> TextColorTo(this Label element, Color color, uint rate = 16, uint length = 250, Easing? easing = null, CancellationToken token = default)
	{
		ArgumentNullException.ThrowIfNull(element, nameof(element));
		ArgumentNullException.ThrowIfNull(color, nameof(color));

		if (element is not Label textStyleElement)
		{
			throw new ArgumentException($"Element must implement ITextStyle", nameof(element));
		}

		textStyleElement.TextColor ??= Colors.Transparent;


		var animationCompletionSource = new TaskCompletionSource<bool>();

		try
		{
			var animation = new Animation();

			animation.Add(0, 1, TextColorTo_targetRed(element, color.Red));
			animation.Add(0, 1, TextColorTo_targetGreen(element, color.Green));
			animation.Add(0, 1, TextColorTo_targetBlue(element, color.Blue));
			animation.Add(0, 1, TextColorTo_targetAlpha(element, color.Alpha));

			animation.Commit(element, nameof(TextColorTo), rate, length, easing, (d, b) => animationCompletionSource.SetResult(true));
		}
		catch (ArgumentException e)
		{
			System.Diagnostics.Trace.WriteLine($"{e.GetType().Name} thrown in {typeof(ColorAnimationExtensions_Label).FullName}: {e.Message}");
			animationCompletionSource.SetResult(false);
		}

		return animationCompletionSource.Task.WaitAsync(token);
	}

	internal static Animation TextColorTo_targetRed(Label element, float targetRed)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithRed(v),
			start: element.TextColor.Red,
			end: targetRed
		);
	}
	internal static Animation TextColorTo_targetGreen(Label element, float targetGreen)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithGreen(v),
			start: element.TextColor.Green,
			end: targetGreen
		);
	}
	internal static Animation TextColorTo_targetBlue(Label element, float targetBlue)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithBlue(v),
			start: element.TextColor.Blue,
			end: targetBlue
		);
	}
	internal static Animation TextColorTo_targetAlpha(Label element, float targetAlpha)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithAlpha((float)v),
			start: element.TextColor.Alpha,
			end: targetAlpha
		);
	}
}
[System.CodeDom.Compiler.GeneratedCode("CommunityToolkit.Maui.SourceGenerators.Generators.TextColorToGenerator", "1.0.0.0")]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
static class ColorAnimationExtensions_Picker
{
	/// <summary>
	/// Animates the TextColor property.
	/// </summary>
	/// <param name="element">The element to animate.</param>
	/// <param name="color">The color to animate to.</param>
	/// <param name="rate">The rate of the animation.</param>
	/// <param name="length">The duration of the animation, in milliseconds.</param>
	/// <param name="easing">The easing of the animation.</param>
	/// <param name="token">Cancellation token that will cancel the animation.</param>
	/// <returns>A <see cref="Task{TResult}"/> that yields <see langword="true"/> when the animation finishes, or <see langword="false"/> if it could not be started.</returns>
	public static Task<bool> TextColorTo(this Picker element, Color color, uint rate = 16, uint length = 250, Easing? easing = null, CancellationToken token = default)
	{
		ArgumentNullException.ThrowIfNull(element, nameof(element));
		ArgumentNullException.ThrowIfNull(color, nameof(color));

		if (element is not Picker textStyleElement)
		{
			throw new ArgumentException($"Element must implement ITextStyle", nameof(element));
		}

		textStyleElement.TextColor ??= Colors.Transparent;


		var animationCompletionSource = new TaskCompletionSource<bool>();

		try
		{
			var animation = new Animation();

			animation.Add(0, 1, TextColorTo_targetRed(element, color.Red));
			animation.Add(0, 1, TextColorTo_targetGreen(element, color.Green));
			animation.Add(0, 1, TextColorTo_targetBlue(element, color.Blue));
			animation.Add(0, 1, TextColorTo_targetAlpha(element, color.Alpha));

			animation.Commit(element, nameof(TextColorTo), rate, length, easing, (d, b) => animationCompletionSource.SetResult(true));
		}
		catch (ArgumentException e)
		{
			System.Diagnostics.Trace.WriteLine($"{e.GetType().Name} thrown in {typeof(ColorAnimationExtensions_Picker).FullName}: {e.Message}");
			animationCompletionSource.SetResult(false);
		}

		return animationCompletionSource.Task.WaitAsync(token);
	}

	internal static Animation TextColorTo_targetRed(Picker element, float targetRed)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithRed(v),
			start: element.TextColor.Red,
			end: targetRed
		);
	}
	internal static Animation TextColorTo_targetGreen(Picker element, float targetGreen)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithGreen(v),
			start: element.TextColor.Green,
			end: targetGreen
		);
	}
	internal static Animation TextColorTo_targetBlue(Picker element, float targetBlue)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithBlue(v),
			start: element.TextColor.Blue,
			end: targetBlue
		);
	}
	internal static Animation TextColorTo_targetAlpha(Picker element, float targetAlpha)
	{
		return new Animation(
			callback: v => element.TextColor = element.TextColor.WithAlpha((float)v),
			start: element.TextColor.Alpha,
			end: targetAlpha
		);
	}
}
