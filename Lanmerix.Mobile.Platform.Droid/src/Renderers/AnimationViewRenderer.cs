/*
 * Connects a cross-platform AnimationView element to a native Lottie animation view and keeps the
 * two in step in both directions. OnElementChanged creates the native view once, registers the
 * renderer as its animator update listener, and moves the play and pause event subscriptions from
 * the old element to the new one. Element property changes push the animation, loop and progress
 * settings into the native view. OnAnimationUpdate sends each new animated fraction back into the
 * element's Progress. lastProgress and ignoreNextProgressUpdate are shared by both directions so
 * that a progress value written by one side is not echoed back by the other.
 */
using Android.Animation;
using Com.Airbnb.Lottie;
using Android.Content;
using Android.Widget;
using System;
using System.ComponentModel;
using Microsoft.Maui.Controls.Handlers.Compatibility;
using Lanmerix.Mobile.UI.Core.Controls;

namespace Lanmerix.Mobile.Platform.Droid.Renderers
{
    public class AnimationViewRenderer : Microsoft.Maui.Controls.Handlers.Compatibility.ViewRenderer<AnimationView, LottieAnimationView>, ValueAnimator.IAnimatorUpdateListener
    {
        private LottieAnimationView animationView;
        private bool ignoreNextProgressUpdate;
        /// <summary>
        /// Starts at -1, outside the 0..1 fraction range, so the first fraction compared against it
        /// never matches and is always passed to the element.
        /// </summary>
        private volatile float lastProgress = -1;

        public AnimationViewRenderer(Context context) 
            : base(context)
        {
        }
 
        protected override void OnElementChanged(Microsoft.Maui.Controls.Platform.ElementChangedEventArgs<AnimationView> e)
        {
            base.OnElementChanged(e);

            if (Control == null)
            {
                // Created only while Control is null, so a renderer reused for a new element keeps
                // the same native view and listener registration.
                animationView = new LottieAnimationView(this.Context);

                SetNativeControl(animationView);

                animationView.AddAnimatorUpdateListener(this);
            }

            if (e.OldElement != null)
            {
                e.OldElement.OnPlay -= OnPlay;
                e.OldElement.OnPause -= OnPause;
            }
            if (e.NewElement != null)
            {
                e.NewElement.OnPlay += OnPlay;
                e.NewElement.OnPause += OnPause;

                animationView.Loop(e.NewElement.Loop);  

                if (!string.IsNullOrEmpty(e.NewElement.Animation))
                {
                    // Duration is read only after SetAnimation, so it comes from the newly loaded
                    // animation rather than the previous one.
                    animationView.Progress = e.NewElement.Progress;
                    animationView.SetAnimation(e.NewElement.Animation);
                    Element.Duration = TimeSpan.FromMilliseconds(animationView.Duration);
                }

                if (e.NewElement.AutoPlay)
                {
                    Play();
                }
            }
        }

        private void OnPlay(object sender, EventArgs e)
        {
            // The Java peer may already be released when the element raises the event, so the call
            // is skipped instead of touching a released view.
            if (animationView != null && animationView.Handle != IntPtr.Zero)
            {
                Play();
            }
        }

        private void OnPause(object sender, EventArgs e)
        {
            if (animationView != null && animationView.Handle != IntPtr.Zero)
            {
                Pause();
            }
        }

        private void Play()
        {
            animationView.PlayAnimation();
            Element.IsPlaying = true;
        }

        private void Pause()
        {
            if (Element != null)
            {
                Element.IsPlaying = false;
            }

            animationView.PauseAnimation();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == AnimationView.AnimationProperty.PropertyName)
            {
                animationView.Progress = Element.Progress;
                animationView.SetAnimation(Element.Animation);
                Element.Duration = TimeSpan.FromMilliseconds(animationView.Duration);

                if (Element.AutoPlay)
                {
                    Play();
                }
            }

            // Comparing with lastProgress skips the value that OnAnimationUpdate itself just wrote
            // through SetValueFromRenderer, so only progress set from outside causes a seek.
            if (e.PropertyName == AnimationView.ProgressProperty.PropertyName && lastProgress != Element.Progress)
            {
                JumpTo(Element.Progress);
            }

            if (e.PropertyName == AnimationView.LoopProperty.PropertyName)
            {
                animationView?.Loop(Element.Loop);
            }

            base.OnElementPropertyChanged(sender, e);
        }

        /// <summary>
        /// Pauses, seeks, and restarts only if the element reports that it is playing; the flag
        /// makes OnAnimationUpdate drop the next callback, so the seek's own update does not
        /// overwrite the requested progress.
        /// </summary>
        private void JumpTo(float progress)
        {
            ignoreNextProgressUpdate = true;
            animationView.PauseAnimation();
            animationView.Progress = progress;

            if (Element.IsPlaying)
            {
                animationView.PlayAnimation();
            }

            ignoreNextProgressUpdate = true;
        }

        public void OnAnimationUpdate(ValueAnimator animation)
        {
            if (Element == null)
            {
                return;
            }

            if (ignoreNextProgressUpdate)
            {
                ignoreNextProgressUpdate = false;
                return;
            }

            // AnimatedFraction runs from 0 to 1 over one cycle. For example, 0.25 is stored in
            // lastProgress and written to Progress, and the property change that follows matches
            // lastProgress, so JumpTo is not called.
            if (animation.AnimatedFraction != lastProgress)
            {
                lastProgress = animation.AnimatedFraction;
                ((Microsoft.Maui.Controls.IElementController)Element).SetValueFromRenderer(AnimationView.ProgressProperty, animation.AnimatedFraction);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The listener is removed before base disposal so that animator callbacks stop
            // reaching a renderer whose element may be gone.
            if (disposing && animationView != null)
            {
                animationView.RemoveUpdateListener(this);
                animationView.PauseAnimation();
            }

            base.Dispose(disposing);
        }
    }
}
