/*
 * Helpers that build or run animations on a View. Wobble and SlideTo start their animations
 * themselves, while the Create methods only return an unstarted Animation from the current
 * property value to a target, for the caller to combine or commit.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using System;
using System.Threading.Tasks;

namespace Lanmerix.Mobile.UI.Core.Extensions
{
    public static class AnimationExtensions
    {
        public static void Wobble(this View view, IAnimatable parent)
        {
            Animation animation = new Animation();
            // Each quarter of the timeline moves TranslationX between 0, -20 and 20, so the view
            // shakes left, right, left and ends back at 0.
            animation.Add(0, 0.25, new Animation(x => view.TranslationX = x, 0, -20));
            animation.Add(0.25, 0.5, new Animation(x => view.TranslationX = x, -20, 20));
            animation.Add(0.5, 0.75, new Animation(x => view.TranslationX = x, 20, -20));
            animation.Add(0.75, 1, new Animation(x => view.TranslationX = x, -20, 0));
            animation.Commit(parent, "wobble-anim");
        }

        public static async Task SlideTo(this View oldView, View newView, Direction direction)
        {
            // Forwards (factor 1): the new view starts one width to the right and the old one
            // leaves to the left; Backwards mirrors both.
            int factor = direction == Direction.Backwards ? -1 : 1;
            newView.TranslationX = oldView.Width * factor;
            newView.IsVisible = true;

            Task<bool> newViewAnimation = newView.TranslateTo(0, 0, 250, Easing.CubicInOut);
            Task<bool> oldViewAnimation = oldView.TranslateTo(-oldView.Width * factor, 0, 250, Easing.CubicInOut);
            await Task.WhenAll(newViewAnimation, oldViewAnimation);

            // The old view is hidden only after both 250 ms translations finish, so it stays
            // visible for the whole slide.
            oldView.IsVisible = false;
        }

        public static Animation CreateHeightTo(this View view, double height)
        {
            // Starts from the measured Height but animates HeightRequest.
            Animation animation = new Animation(x => view.HeightRequest = x, view.Height, height);

            return animation;
        }

        public static Animation CreateFadeTo(this View view, double opacity)
        {
            Animation animation = new Animation(x => view.Opacity = x, view.Opacity, (opacity));

            return animation;
        }

        public static Animation CreateScaleTo(this View view, double scale)
        {
            Animation animation = new Animation(x => view.Scale = x, view.Scale, (scale));

            return animation;
        }

        public static Animation CreateTranslateToY(this View view, double scale)
        {
            Animation animation = new Animation(x => view.TranslationY = x, view.TranslationY, (scale));

            return animation;
        }

        public enum Direction
        {
            Forwards,
            Backwards
        }
    }
}
