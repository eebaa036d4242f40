/*
 * Shows a full-screen dialog page with an image on a colored circle, an optional inner view and a
 * header with a back button. Each bindable property hands its new value straight to a named child
 * control through its change callback, so the children change only when that property is set. The
 * header is bound to this page rather than to the view model. The system back button is blocked
 * unless HasBackButton is true.
 */
namespace Lanmerix.Mobile.UI.Core.Controls
{
	using Microsoft.Maui.Controls;
	using Microsoft.Maui.Graphics;
	using Lanmerix.Mobile.UI.Core.Extensions;


	[global::Microsoft.Maui.Controls.Xaml.XamlCompilationAttribute(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
    public partial class FullPageDialogPage : global::Microsoft.Maui.Controls.ContentPage
    {
        public FullPageDialogPage()
        {
            InitializeComponent();
            // These paths resolve against the page's own HasBackButton, BackCommand and
            // BackCommandParameter, because the next lines make the page the header's binding
            // context. Setting it explicitly stops the header from inheriting the view model as
            // its context.
            pageHeader.SetBinding(PageHeader.HasBackButtonProperty, "HasBackButton");
            pageHeader.SetBinding(PageHeader.BackCommandProperty, "BackCommand");
            pageHeader.SetBinding(PageHeader.BackCommandParameterProperty, "BackCommandParameter");
            pageHeader.BindingContext = this;
            // Reacts only to FormattedText changes: each time the formatted text is replaced, the
            // label's properties are copied onto its spans again, and all other property changes
            // are ignored.
            secondaryMessage.PropertyChanged += SecondaryMessagePropertyChanged;
        }

        private void SecondaryMessagePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Label.FormattedTextProperty.PropertyName)
            {
                this.secondaryMessage.CopyPropertiesToSpans();
            }
        }

        /// <summary>
        /// Hides the base BindingContext behind a typed property. The getter returns null when the
        /// context is not an IFullPageDialogViewModel, and the setter stores into the base
        /// property, so child controls still inherit it.
        /// </summary>
        public Model.IFullPageDialogViewModel BindingContext
        {
            get => base.BindingContext as Model.IFullPageDialogViewModel;
            set => base.BindingContext = value;
        }
        public static readonly BindableProperty InnerContentProperty =
            BindableProperty.Create(nameof(InnerContent), typeof(View), typeof(FullPageDialogPage), null, defaultBindingMode: BindingMode.OneWay, propertyChanged: InnerContentChanged);
        /// <summary>
        /// A null view also hides the container, so clearing InnerContent leaves no empty container
        /// on screen.
        /// </summary>
        private static void InnerContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as FullPageDialogPage;
            control.innerContentContainer.Content = (View)newValue;
            control.innerContentContainer.IsVisible = newValue != null;
        }
        
        public View InnerContent
        {
            get => (View)GetValue(InnerContentProperty);
            set => SetValue(InnerContentProperty, value);
        }

        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create(nameof(Image), typeof(ImageSource), typeof(FullPageDialogPage), null, defaultBindingMode: BindingMode.OneWay, propertyChanged: ImageChanged);
        private static void ImageChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as FullPageDialogPage;
            control.innerImage.Source = (ImageSource)newValue;
        }

        public ImageSource Image
        {
            get => (ImageSource)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        /// <summary>
        /// The change callback does not fire for the Transparent default, so innerCircle keeps
        /// whatever color it starts with until a different value is set.
        /// </summary>
        public static readonly BindableProperty ImageBackgroundColorProperty =
            BindableProperty.Create(nameof(ImageBackgroundColor), typeof(Color), typeof(FullPageDialogPage), Colors.Transparent, defaultBindingMode: BindingMode.OneWay, propertyChanged: ImageBackgroundColorChanged);
        private static void ImageBackgroundColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as FullPageDialogPage;
            control.innerCircle.CircleColor = (Color)newValue;
        }

        
        public Color ImageBackgroundColor
        {
            get => (Color)GetValue(ImageBackgroundColorProperty);
            set => SetValue(ImageBackgroundColorProperty, value);
        }

        /// <summary>
        /// The false default also means OnBackButtonPressed swallows the system back press on a
        /// newly created page.
        /// </summary>
        public static readonly BindableProperty HasBackButtonProperty =
            BindableProperty.Create(nameof(HasBackButton), typeof(bool), typeof(FullPageDialogPage), false, defaultBindingMode: BindingMode.OneWay);
        
        public bool HasBackButton
        {
            get => (bool)GetValue(HasBackButtonProperty);
            set => SetValue(HasBackButtonProperty, value);
        }

        public static readonly BindableProperty BackCommandProperty =
            BindableProperty.Create(nameof(BackCommand), typeof(System.Windows.Input.ICommand), typeof(FullPageDialogPage), null, defaultBindingMode: BindingMode.OneWay);

        public System.Windows.Input.ICommand BackCommand
        {
            get => (System.Windows.Input.ICommand)GetValue(BackCommandProperty);
            set => SetValue(BackCommandProperty, value);
        }

        public static readonly BindableProperty BackCommandParameterProperty =
            BindableProperty.Create(nameof(BackCommandParameter), typeof(object), typeof(FullPageDialogPage), null, defaultBindingMode: BindingMode.OneWay);

        public object BackCommandParameter
        {
            get => GetValue(BackCommandParameterProperty);
            set => SetValue(BackCommandParameterProperty, value);
        }
        /// <summary>
        /// Lets derived pages reach the header and the content container.
        /// </summary>
        protected PageHeader PageHeader => pageHeader;
        protected ContentView InnerContentContainer => innerContentContainer;
        protected override bool OnBackButtonPressed()
        {
            // Stop user from using back button when dialog is open.
            if (!HasBackButton)
            {
                // Returning true marks the press as handled, so the page stays open. When
                // HasBackButton is true, the base behavior runs instead.
                return true;
            }

            return base.OnBackButtonPressed();
        }
    }
}
