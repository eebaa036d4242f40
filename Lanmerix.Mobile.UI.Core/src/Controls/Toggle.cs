/*
 * Chooses between two views by feature state. An implicit conversion turns a Toggle into On when
 * Feature.IsEnabled() returns true, and into Off otherwise. Content written inside the element in
 * XAML sets On.
 */
using Microsoft.Maui.Controls;
using Lanmerix.Mobile.Common;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    [ContentProperty(nameof(On))]
    public class Toggle : BindableObject
    {
        public static readonly BindableProperty FeatureProperty = BindableProperty.Create(nameof(Feature), typeof(Feature), typeof(Toggle), default(Feature));

        public static readonly BindableProperty OnProperty = BindableProperty.Create(nameof(On), typeof(View), typeof(Toggle));

        public static readonly BindableProperty OffProperty = BindableProperty.Create(nameof(Off), typeof(View), typeof(Toggle));

        public Feature Feature
        {
            get { return (Feature)GetValue(FeatureProperty); }
            set { SetValue(FeatureProperty, value); }
        }

        public View On
        {
            get { return (View)GetValue(OnProperty); }
            set { SetValue(OnProperty, value); }
        }

        public View Off
        {
            get { return (View)GetValue(OffProperty); }
            set { SetValue(OffProperty, value); }
        }

        public static implicit operator View(Toggle toggle)
        {
            // A missing view for the chosen state becomes a new invisible BoxView, so the
            // conversion never returns null. The feature check runs at each conversion, not when
            // Feature changes.
            return toggle.Feature.IsEnabled() ? toggle.On ?? CreateEmptyView() : toggle.Off ?? CreateEmptyView();
        }

        static View CreateEmptyView()
        {
            return new BoxView() { IsVisible = false };
        }
    }
}
