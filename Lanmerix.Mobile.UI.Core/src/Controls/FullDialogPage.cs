/*
 * Presents a full-screen dialog page whose bindable properties push their values into child
 * controls declared in its markup: the content container, the image and the circle behind it. The
 * header's back-button settings flow the other way, bound to the page's own properties. The page's
 * binding context is exposed typed as IFullPageDialogViewModel. The system back press is swallowed
 * whenever HasBackButton is false.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.UI.Core.Controls;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Controls
{
    public partial class FullDialogPage : ContentPage
    {
        public FullDialogPage()
        {
            // The named fields used below (pageHeader, secondaryMessage and others) are assigned
            // by this call, so it must come before any of them is touched.
            InitializeComponent();

            // These paths name properties of this page, not of the view model, so they resolve
            // only because the header's context is set to the page below.
            pageHeader.SetBinding(PageHeader.HasBackButtonProperty, "HasBackButton");
            pageHeader.SetBinding(PageHeader.BackCommandProperty, "BackCommand");
            pageHeader.SetBinding(PageHeader.BackCommandParameterProperty, "BackCommandParameter");

            // Setting the header's context explicitly stops it inheriting the page's view model,
            // while the rest of the page keeps it.
            pageHeader.BindingContext = this;
            secondaryMessage.PropertyChanged += SecondaryMessagePropertyChanged;
        }

        private void SecondaryMessagePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
               

        /// <summary>
        /// The getter returns null when the context is not an IFullPageDialogViewModel. The setter
        /// accepts only that interface.
        /// </summary>
        public IFullPageDialogViewModel BindingContext
        {
            get => base.BindingContext as IFullPageDialogViewModel;
            set => base.BindingContext = value;
        }

        public static readonly BindableProperty InnerContentProperty =
        BindableProperty.Create(nameof(InnerContent), typeof(View), typeof(FullDialogPage),
            default(View), BindingMode.OneWay, propertyChanged: InnerContentChanged);
        /// <summary>
        /// The container is hidden whenever the new content is null, so setting InnerContent to
        /// null both clears and hides it.
        /// </summary>
        static void InnerContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var popup = bindable as FullDialogPage;
            popup.innerContentContainer.Content = (View)newValue;
            popup.innerContentContainer.IsVisible = newValue != null;

        }

        public View InnerContent
        {
            get => (View)GetValue(InnerContentProperty);
            set => SetValue(InnerContentProperty, value);
        }

        public static readonly BindableProperty ImageProperty =
        BindableProperty.Create(nameof(Image), typeof(ImageSource), typeof(FullDialogPage),
            default(ImageSource), BindingMode.OneWay, propertyChanged: ImageChanged);
        /// <summary>
        /// The image source is copied straight to innerImage; a null value clears it.
        /// </summary>
        static void ImageChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var popup = bindable as FullDialogPage;
            popup.innerImage.Source = (ImageSource)newValue;
        }

        public ImageSource Image
        {
            get => (ImageSource)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        /// <summary>
        /// A changed handler does not run for the default value, so innerCircle keeps its markup
        /// color until a different color is assigned.
        /// </summary>
        public static readonly BindableProperty ImageBackgroundColorProperty =
        BindableProperty.Create(nameof(ImageBackgroundColor), typeof(Color), typeof(FullDialogPage),
            Colors.Transparent, BindingMode.OneWay, propertyChanged: ImageBackgroundColorChanged);
        static void ImageBackgroundColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var popup = bindable as FullDialogPage;
            popup.innerCircle.CircleColor = (Color)newValue;
        }

        public Color ImageBackgroundColor
        {
            get => (Color)GetValue(ImageBackgroundColorProperty);
            set => SetValue(ImageBackgroundColorProperty, value);
        }

        /// <summary>
        /// No changed handler here: this value and the two commands below reach the header only
        /// through the constructor's bindings.
        /// </summary>
        public static readonly BindableProperty HasBackButtonProperty =
        BindableProperty.Create(nameof(HasBackButton), typeof(bool), typeof(FullDialogPage),
            default(bool), BindingMode.OneWay);

        public bool HasBackButton
        {
            get => (bool)GetValue(HasBackButtonProperty);
            set => SetValue(HasBackButtonProperty, value);
        }

        public static readonly BindableProperty BackCommandProperty =
        BindableProperty.Create(nameof(BackCommand), typeof(System.Windows.Input.ICommand), typeof(FullDialogPage),
            default(System.Windows.Input.ICommand), BindingMode.OneWay);

        public System.Windows.Input.ICommand BackCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(BackCommandProperty);
            set => SetValue(BackCommandProperty, value);
        }

        public static readonly BindableProperty BackCommandParameterProperty =
        BindableProperty.Create(nameof(BackCommandParameter), typeof(object), typeof(FullDialogPage),
            default(object), BindingMode.OneWay);

        public object BackCommandParameter
        {
            get => GetValue(BackCommandParameterProperty);
            set => SetValue(BackCommandParameterProperty, value);
        }

        /// <summary>
        /// These give derived pages access to the header and the content container.
        /// </summary>
        protected PageHeader PageHeader => pageHeader;
        protected ContentView InnerContentContainer => innerContentContainer;

        /// <summary>
        /// Returning true reports the back press as handled, so with HasBackButton false the system
        /// back does nothing; otherwise the default handling applies.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (!this.HasBackButton)
            {
                return true;
            }

            return base.OnBackButtonPressed();
        }
    }
}
