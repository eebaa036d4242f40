using System;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    /// <summary>
    /// Holds one wizard step as a plain layout rather than a page, so a WizardSleeve can host it;
    /// the Title and Disappearing members stand in for the page ones it lacks.
    /// </summary>
    public class WizardPage : Microsoft.Maui.Controls.Compatibility.StackLayout
    {
        /// <summary>
        /// This header stays inside the step; the sleeve shows its own header, so only its title
        /// and back command are kept in sync here.
        /// </summary>
        public PageHeader Header { get; } = new PageHeader
        {
            HasBackButton = true
        };

        public WizardPage() : base()
        {
            // On a wizard we never want this page visible, only the sleeves are visible inside wizards
            IsVisible = false;
            // Zero spacing keeps the header flush with the step content below it.
            HorizontalOptions = LayoutOptions.FillAndExpand;
            Spacing = 0;
        }

        // These extra properties seem to be the trick to keep actual navigation neat
        // they mimic page elements on the back end, but WizardPage cannot be a page, each view is not a page, and sleeves don't work natively
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(WizardPage), string.Empty, BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => {
            ((WizardPage)bindable).Header.Title = (string) newValue;
        });

        /// <summary>
        /// Setting this also sets Header.Title through the property-changed callback, and the
        /// sleeve falls back to it when SleeveTitle is null.
        /// </summary>
        public string Title
        {
            get => (string) GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public event EventHandler Disappearing;

        /// <summary>
        /// Called by the hosting sleeve from its own OnDisappearing, since a layout gets no page
        /// lifecycle events.
        /// </summary>
        internal void OnDisappearing()
        {
            Disappearing?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Null by default so the sleeve uses Title unless a separate sleeve heading is set.
        /// </summary>
        public static readonly BindableProperty SleeveTitleProperty = BindableProperty.Create(nameof(SleeveTitle), typeof(string), typeof(WizardPage), null, BindingMode.OneWay);

        public string SleeveTitle
        {
            get => (string) GetValue(SleeveTitleProperty);
            set => SetValue(SleeveTitleProperty, value);
        }

        /// <summary>
        /// Only a WizardViewModel context wires the back command; any other context leaves the
        /// previous command in place.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            var viewModel = BindingContext as WizardViewModel;
            if (viewModel != null)
            {
                Header.BackCommand = viewModel.PreviousCommand;
            }
        }

        protected override void OnParentSet()
        {
            base.OnParentSet();
        }

        protected override void OnRemoved(View view)
        {
            base.OnRemoved(view);
        }
    }

    /// <summary>
    /// Adds a typed, bindable Step value for the step's own content.
    /// </summary>
    public class WizardPage<T> : WizardPage
    {
        public T Step
        {
            get => (T) GetValue(StepProperty);
            set => SetValue(StepProperty, value);
        }

        public static readonly BindableProperty StepProperty = BindableProperty.Create(nameof(Step), typeof(T), typeof(WizardPage<T>), default(T), BindingMode.OneWay);
    }
}
