/*
 * A page template that shows a page's content inside a layout with a header, a status bar, a
 * swappable background and a loading spinner. Its bindable properties mostly hand values straight
 * to named elements from the XAML, such as header, statusBar, innerContent and headerRow. The
 * bound view model's IsLoading flag controls the spinner: while loading, the content is invisible
 * and the spinner is shown, and when loading ends the spinner fades and grows as the content fades
 * in. Changing PageBackground rebuilds the background view and the header text style, and a
 * hardware back press can be routed to BackCommand.
 */
using System.Windows.Input;
using Microsoft.Maui.Controls.Xaml;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Controls;

[XamlCompilation(XamlCompilationOptions.Compile)]
[ContentProperty(nameof(InnerContent))]
public partial class LanmerixContentPage : LanmerixContentPageBase
{
    public static readonly BindableProperty InnerContentProperty =
        BindableProperty.Create(nameof(InnerContentProperty), typeof(View), typeof(LanmerixContentPage), default(View),
            BindingMode.OneWayToSource, null, ((bindable, oldValue, newValue) =>
            {
                if (bindable is not LanmerixContentPage lanmerixContentPage)
                    return;

                // The new view goes into the inner content presenter, so content set through this
                // property ends up inside the template.
                lanmerixContentPage.InnerContent = (View)newValue;
            }));

    public static readonly BindableProperty BackCommandProperty =
        BindableProperty.Create(nameof(BackCommand), typeof(ICommand), typeof(LanmerixContentPage), default(ICommand),
            BindingMode.OneWayToSource, null, ((bindable, oldValue, newValue) =>
            {
                if (bindable is not LanmerixContentPage lanmerixContentPage)
                    return;

                // The command is handed to the header, and OnBackButtonPressed also reads it back
                // from there.
                lanmerixContentPage.BackCommand = (ICommand)newValue;
            }));

    public static readonly BindableProperty HasPageHeaderProperty =
        BindableProperty.Create(nameof(HasPageHeader), typeof(bool), typeof(LanmerixContentPage), true,
            BindingMode.OneWay, null, ((bindable, oldValue, newValue) =>
            {
                if (bindable is not LanmerixContentPage lanmerixContentPage)
                    return;

                // The value goes through HasPageHeader, so the header row collapses or is restored
                // along with the header's visibility.
                lanmerixContentPage.HasPageHeader = (bool)newValue;
            }));

    public static readonly BindableProperty HeaderRightSideContentProperty =
        BindableProperty.Create(nameof(HeaderRightSideContent), typeof(View), typeof(LanmerixContentPage), null,
            BindingMode.OneWayToSource);

    public static readonly BindableProperty StatusBarBackgroundColorProperty =
        BindableProperty.Create(nameof(StatusBarBackgroundColor), typeof(Color), typeof(LanmerixContentPage),
            Colors.Transparent, BindingMode.OneWay, null, (bindable, oldValue, newValue) =>
            {
                if (bindable is not LanmerixContentPage lanmerixContentPage)
                    return;

                // The status bar is transparent by default, and each new value is written straight
                // to the status bar element's background.
                lanmerixContentPage.statusBar.BackgroundColor = (Color)newValue;
            });

    public static readonly BindableProperty HasBackButtonProperty =
        BindableProperty.Create(nameof(HasBackButton), typeof(bool), typeof(LanmerixContentPage), true,
            BindingMode.OneWay, null, (bindable, oldValue, newValue) =>
            {
                if (bindable is not LanmerixContentPage lanmerixContentPage)
                    return;

                // The default is true, and the value is pushed to the header. OnBackButtonPressed
                // also reads it, so false blocks the hardware back press as well.
                lanmerixContentPage.header.HasBackButton = (bool)newValue;
            });

    /// <summary>
    /// This is the header row's height as defined in XAML. It is captured once so HasPageHeader can
    /// restore it after setting the row to 0.
    /// </summary>
    private readonly GridLength headerRowHeight;

    /// <summary>
    /// This is null when the binding context is not a PageViewModelBase, so every use checks it
    /// first.
    /// </summary>
    private PageViewModelBase ViewModel => BindingContext as PageViewModelBase;

    public LanmerixContentPage()
    {
        InitializeComponent();

        // This must run after InitializeComponent, because headerRow exists only once the XAML has
        // loaded.
        headerRowHeight = headerRow.Height;
        
        if (App.IsPreview)
        {
            innerContent.Opacity = 1;
            spinner.IsVisible = false;
        }

        // If a view model that has already finished loading is bound, the content is shown at once
        // with no fade.
        if (ViewModel != null && !ViewModel.IsLoading)
            HideSpinner(animated: false);

        UpdateBackground();
    }

    public View InnerContent
    {
        get => innerContent.Content;
        // The getter and setter work on the presenter directly and do not go through GetValue or
        // SetValue.
        set => innerContent.Content = value;
    }

    public ICommand BackCommand
    {
        get => header.BackCommand;
        set => header.BackCommand = value;
    }

    public bool HasPageHeader
    {
        get => header.IsVisible;
        set
        {
            header.IsVisible = value;
            // Setting the height to 0 lets the content move up into the space the header used.
            headerRow.Height = value ? headerRowHeight : 0;
        }
    }

    public View HeaderRightSideContent
    {
        get => (View)GetValue(HeaderRightSideContentProperty);
        set => SetValue(HeaderRightSideContentProperty, value);
    }

    public Color StatusBarBackgroundColor
    {
        get => (Color)GetValue(StatusBarBackgroundColorProperty);
        set => SetValue(StatusBarBackgroundColorProperty, value);
    }

    public bool HasBackButton
    {
        get => (bool)GetValue(HasBackButtonProperty);
        set => SetValue(HasBackButtonProperty, value);
    }

    public static readonly BindableProperty PageBackgroundProperty = BindableProperty
        .Create(nameof(PageBackground), typeof(PageBackground), typeof(LanmerixContentPage), PageBackground.Default,
            BindingMode.OneWay);

    public PageBackground PageBackground
    {
        get => (PageBackground)GetValue(PageBackgroundProperty);
        set => SetValue(PageBackgroundProperty, value);
    }

    protected override void OnPropertyChanged(string propertyName = null)
    {
        base.OnPropertyChanged(propertyName);

        // PageBackgroundProperty has no change callback, so background changes are applied here
        // instead.
        if (propertyName == nameof(PageBackground))
        {
            UpdateBackground();
        }
    }

    private void UpdateBackground()
    {
        backgroundContainer.Content = GetBackgroundView();
        // The header style is picked together with the background so the header text contrasts
        // with it.
        header.HeaderTextStyle = GetHeaderStyleForBackground(PageBackground);
    }

    private View GetBackgroundView() 
    {
        switch (PageBackground) 
        {
            case PageBackground.BrandedBlue :
                return new SvgView 
                { 
                    BackgroundColor = (Color)Application.Current.Resources["GlobalBrandBackground"], 
                    Source = "BigV.json"
                }; 
            case PageBackground.BrandedWhite :
                return new SvgView 
                { 
                    BackgroundColor = Colors.White, 
                    Source = "BigVWhite.json"
                };
            default:
                // The Default background returns null, which leaves the background container
                // empty.
                return null;
        }
    }

    private static PageHeader.HeaderStyle GetHeaderStyleForBackground(PageBackground background) 
    {
        // Only BrandedBlue gets the Light style, and BrandedWhite and Default both get Dark.
        return background switch 
        {
            PageBackground.BrandedBlue => PageHeader.HeaderStyle.Light,
            _ => PageHeader.HeaderStyle.Dark
        };
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        if (ViewModel == null)
            return;

        // This brings the spinner in line with a view model that was already done loading when it
        // was bound.
        if (!ViewModel.IsLoading)
            HideSpinner(animated: false);

        // From now on, every change to IsLoading shows or hides the spinner. Each binding context
        // change attaches another such handler.
        ViewModel.PropertyChanged += (sender, e) =>
        {
            if (e.PropertyName == nameof(PageViewModelBase.IsLoading))
                ToggleSpinner(ViewModel.IsLoading);
        };
    }

    private void ToggleSpinner(bool show)
    {
        if (show)
            ShowSpinner();
        else
            HideSpinner();
    }

    private void ShowSpinner()
    {
        // Showing the spinner is instant. The content stays in the layout at opacity 0, so the
        // page does not reflow.
        innerContent.Opacity = 0;
        spinner.IsVisible = true;
        spinner.Opacity = 1;
    }

    private void HideSpinner(bool animated = true)
    {
        if (animated)
        {
            var parentAnimation = new Animation();

            // The spinner fades out over the first 80% of the animation, which is 0 to 200 ms of
            // the 250 ms run.
            parentAnimation.Add(
                0.0,
                0.8,
                new Animation(v => spinner.Opacity = v,
                    spinner.Opacity,
                    0));

            // Over the full 250 ms the spinner grows from its current scale to 3.5, so it seems to
            // expand away as it fades.
            parentAnimation.Add(
                0.0,
                1.0,
                new Animation(v => spinner.Scale = v,
                    spinner.Scale,
                    3.5));

            parentAnimation.Add(
                0.0,
                1.0,
                new Animation(v => innerContent.Opacity = v,
                    innerContent.Opacity,
                    1));

            // The animation is tied to this page, steps every 16 ms and runs for 250 ms with
            // linear easing.
            parentAnimation.Commit(
                this,
                "lanmerix.spinner.pizzazz",
                16,
                250,
                Easing.Linear,
                (_, _) =>
                {
                    spinner.IsVisible = false;
                    // Scale is reset to 1 so the next ShowSpinner starts at normal size.
                    spinner.Scale = 1;
                });
        }
        else
        {
            innerContent.Opacity = 1;
            spinner.IsVisible = false;
            // The non-animated path leaves Scale as it is.
            spinner.Opacity = 0;
        }
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true marks the press as handled, so when the back button is disabled the
        // hardware back press does nothing.
        if (!HasBackButton)
            return true;
        
        // On Android with a command set, the command takes over the back press. Otherwise the
        // default page behaviour runs.
        if (DeviceInfo.Current.Platform == DevicePlatform.Android && BackCommand is not null)
        {
            BackCommand.Execute(null);
            return true;
        }

        return base.OnBackButtonPressed();
    }
}
