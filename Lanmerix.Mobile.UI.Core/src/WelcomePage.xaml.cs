/*
 * Plays a one-time entrance animation the first time the welcome page appears. OnAppearing sets a
 * flag before starting the async sequence, so later appearances skip it, and any fault is only
 * logged. The sequence waits, grows a circle to fit its content while the register button slides
 * up, then fades in text and scales in icons.
 */
using Microsoft.Extensions.DependencyInjection;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core;

public partial class WelcomePage : LanmerixContentPage
{
	/// <summary>
	/// Set before the animation starts, so returning to the page never replays it.
	/// </summary>
	private bool hasAnimated;

	WelcomeViewModel ViewModel => BindingContext as WelcomeViewModel;

	public WelcomePage()
	{
		InitializeComponent();
	}

	protected override void OnBindingContextChanged()
	{
		base.OnBindingContextChanged();
	}

	protected override void OnAppearing()
	{
		base.OnAppearing();

		if (!hasAnimated)
		{
			hasAnimated = true;
			// This is not awaited, so OnAppearing returns at once.
			Animate().LogIfFaulted();
		}
	}

	private async Task Animate()
	{
		await Task.Delay(500);

		var circleStart = scaleCircle.Height;
		// For example, content 200 units high gives a final circle size of 320, used for both
		// width and height.
		var circleFinal = circleContent.Height + 120;

		var circleAnimation = new Animation(v =>
		{
			scaleCircle.HeightRequest = v;
			scaleCircle.WidthRequest = v;
		}, circleStart, circleFinal);

		var buttonAnimation = new Animation(v => registerButton.TranslationY = v, 50, 0);

		var animation = new Animation();
		animation.Add(0, 1, circleAnimation);
		// The button slide begins 10% into the 300 ms run, which is 30 ms in.
		animation.Add(0.1, 1, buttonAnimation);

		animation.Commit(this, "lanmerix.welcome.scale", length: 300, finished: async (_, __) =>
		{
			await Task.Delay(50);

			var fadeWelcome = welcome.FadeTo(1, 250);
			var fadeIcons = icons.FadeTo(1, 250);
			var fadeIconText = iconText.FadeTo(1, 250);
			var fadeHelpText = helpText.FadeTo(1, 250);

			var fadeGroup = Task.WhenAll(fadeWelcome, fadeIcons, fadeIconText, fadeHelpText);

			// The second and third icon groups start 100 and 200 ms after the first.
			var scaling = Task.WhenAll(
				accessIcons.ScaleTo(1, 250),
				Task.Delay(100).ContinueWith(x => securityIcons.ScaleTo(1, 250)),
				Task.Delay(200).ContinueWith(x => activateIcons.ScaleTo(1, 250)));

			var button = registerButton.TranslateTo(0, 0, 250);

			await Task.WhenAll(fadeGroup, scaling, button);
		});
	}
}
