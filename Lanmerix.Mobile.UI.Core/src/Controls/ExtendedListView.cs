using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    /// <summary>
    /// Extended list view control.
    /// </summary>
    public class ExtendedListView : ListView
    {
        #region Constants

        /// <summary>
        /// The caching strategy can only be chosen through the ListView constructor, so it is fixed
        /// here and passed to base.
        /// </summary>
        private const ListViewCachingStrategy _cachingStrategy = ListViewCachingStrategy.RecycleElement;

        #endregion

        #region Bindable Properties

        /// <summary>
        /// Top background colour bindable property.
        /// </summary>
        public static readonly BindableProperty TopBackgroundColorProperty = BindableProperty.Create(nameof(TopBackgroundColor), typeof(Color), typeof(ExtendedListView), Colors.Transparent);

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public ExtendedListView() : base(_cachingStrategy) { }

        /// <summary>
        /// Scrolled event.
        /// </summary>
        public event EventHandler<ScrolledEventArgs> Scrolled;

        /// <summary>
        /// Raises the scrolled event.
        /// </summary>
        /// <param name="args"><see cref="ScrolledEventArgs"/>.</param>
        internal void OnScrolled(ScrolledEventArgs args)
        {
            // Null args are ignored, leaving ScrollPosition and subscribers untouched.
            if (args != null)
            {
                // The position is stored before the event is raised, so handlers reading
                // ScrollPosition see the new offset.
                this.ScrollPosition = args.ScrollY;
                Scrolled?.Invoke(this, args);
            }
        }

        /// <summary>
        /// Scroll position.
        /// </summary>
        public double ScrollPosition { get; set; }

        /// <summary>
        /// Top background colour.
        /// </summary>
        public Color TopBackgroundColor
        {
            // Defaults to transparent, so an unset value shows no top colour.
            get => (Color)GetValue(TopBackgroundColorProperty);
            set => SetValue(TopBackgroundColorProperty, value);
        }
    }
}
