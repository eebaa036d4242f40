/*
 * Code-behind for a page header control with a title label, a back button and an optional
 * right-side area. Bindable properties for style, back-button visibility, back command, command
 * parameter and right-side content each have a change callback that copies the new value onto the
 * named child elements labelHeaderText, BackButton and RightSideContentContainer. The constructor
 * applies the dark look and a fixed height. Call order matters: setting HasBackButton while
 * BackCommand is null installs a default pop command, and a later BackCommand replaces it.
 */
using System.Windows.Input;
using Microsoft.Maui.Graphics;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class PageHeader
{
    /// <summary>
    /// Unset is the default value, and neither the change callback nor SetBackImage acts on it, so
    /// the header keeps whatever look it already has.
    /// </summary>
    public enum HeaderStyle
    {
        Unset,
        Light,
        Dark
    }

    /// <summary>
    /// Every property here uses TwoWay binding, so changes made on the control are written back to
    /// the bound source.
    /// </summary>
    public static readonly BindableProperty HeaderTextStyleProperty = BindableProperty.Create("HeaderTextStyle", typeof(HeaderStyle), typeof(PageHeader), HeaderStyle.Unset, BindingMode.TwoWay, null, HeaderTextStyleChanged);

    public static readonly BindableProperty TitleProperty = BindableProperty.Create("Title", typeof(string), typeof(PageHeader), null, BindingMode.TwoWay, null, null);

    public static readonly BindableProperty HasBackButtonProperty = BindableProperty.Create("HasBackButton", typeof(bool), typeof(PageHeader), false, BindingMode.TwoWay, null, HasBackButtonChanged);

    public static readonly BindableProperty BackCommandProperty = BindableProperty.Create("BackCommand", typeof(ICommand), typeof(PageHeader), null, BindingMode.TwoWay, null, BackCommandPropertyChanged);

    public static readonly BindableProperty BackCommandParameterProperty = BindableProperty.Create("BackCommandParameter", typeof(object), typeof(PageHeader), null, BindingMode.TwoWay, null, BackCommandParameterPropertyChanged);

    public static readonly BindableProperty RightSideContentProperty = BindableProperty.Create("RightSideContent", typeof(View), typeof(PageHeader), null, BindingMode.TwoWay, null, RightSideContentPropertyChangedDelegate);

    /// <summary>
    /// On non-Android platforms this returns the black text color, and on Android the normal text
    /// color.
    /// </summary>
    private static Color ColorDark
    {
        get
        {
            if (DeviceInfo.Current.Platform != DevicePlatform.Android)
            {
                return App.Current.ColorBlackText;
            }

            return App.Current.ColorNormalText;
        }
    }

    public HeaderStyle HeaderTextStyle
    {
        get
        {
            return (HeaderStyle)GetValue(HeaderTextStyleProperty);
        }
        set
        {
            SetValue(HeaderTextStyleProperty, value);
        }
    }

    public string Title
    {
        get
        {
            return (string)GetValue(TitleProperty);
        }
        set
        {
            SetValue(TitleProperty, value);
        }
    }

    public bool HasBackButton
    {
        get
        {
            return (bool)GetValue(HasBackButtonProperty);
        }
        set
        {
            SetValue(HasBackButtonProperty, value);
        }
    }

    public ICommand BackCommand
    {
        get
        {
            return (ICommand)GetValue(BackCommandProperty);
        }
        set
        {
            SetValue(BackCommandProperty, value);
        }
    }

    public object BackCommandParameter
    {
        get
        {
            return GetValue(BackCommandParameterProperty);
        }
        set
        {
            SetValue(BackCommandParameterProperty, value);
        }
    }

    public View RightSideContent
    {
        get
        {
            return (View)GetValue(RightSideContentProperty);
        }
        set
        {
            SetValue(RightSideContentProperty, value);
        }
    }

    public PageHeader()
    {
        InitializeComponent();
        // The style defaults to Unset, so no change callback runs at construction and the dark
        // look has to be applied here directly.
        SetBackImage(HeaderStyle.Dark);
        labelHeaderText.TextColor = ColorDark;
        // Gives the header a fixed requested height of 56 units.
        base.HeightRequest = 56.0;
    }

    private void SetBackImage(HeaderStyle style)
    {
        // Unset matches neither case, so the current image source stays.
        switch (style)
        {
            case HeaderStyle.Light:
                BackButton.Source = "backIcon.png";
                break;
            case HeaderStyle.Dark:
                BackButton.Source = "backIconDark.png";
                break;
        }
    }

    private static void HeaderTextStyleChanged(BindableObject bindable, object oldValue, object newValue)
    {
        PageHeader pageHeader = (PageHeader)bindable;
        // Unset changes nothing, so after Light then Unset the text stays white.
        switch ((HeaderStyle)newValue)
        {
            case HeaderStyle.Light:
                pageHeader.labelHeaderText.TextColor = App.Current.ColorWhiteText;
                pageHeader.SetBackImage(HeaderStyle.Light);
                break;
            case HeaderStyle.Dark:
                pageHeader.labelHeaderText.TextColor = ColorDark;
                pageHeader.SetBackImage(HeaderStyle.Dark);
                break;
        }
    }

    private static void HasBackButtonChanged(BindableObject bindable, object oldValue, object newValue)
    {
        PageHeader pageHeader = (PageHeader)bindable;
        pageHeader.BackButton.IsVisible = (bool)newValue;
        // Arranges with an empty rectangle and then invalidates layout below, so the header is
        // laid out again after the back button's visibility changes.
        pageHeader.Arrange(default(Rect));
        // The fallback is installed even when the new value is false. If BackCommand was set
        // first, it is kept; if BackCommand is set later, its callback overwrites this fallback.
        if (pageHeader.BackCommand == null)
        {
            pageHeader.BackButton.Command = new AsyncCommand(async (_) =>
            {
                await pageHeader.Navigation.PopAsync();
            });
        }

        pageHeader.InvalidateLayout();
    }

    /// <summary>
    /// Setting BackCommand to null clears the button's command and does not bring back the pop
    /// fallback.
    /// </summary>
    private static void BackCommandPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        ((PageHeader)bindable).BackButton.Command = (ICommand)newValue;
    }

    private static void BackCommandParameterPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        ((PageHeader)bindable).BackButton.CommandParameter = newValue;
    }

    private static void RightSideContentPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue)
    {
        // Uses a type check here, while the other callbacks cast directly.
        if (bindable is PageHeader pageHeader)
        {
            pageHeader.RightSideContentContainer.Content = (View)newValue;
            // The container is hidden whenever the content is null, so clearing RightSideContent
            // removes the area entirely.
            pageHeader.RightSideContentContainer.IsVisible = newValue != null;
        }
    }

    /// <summary>
    /// Wraps the button in an expanding ContentView and replaces any earlier right-side content
    /// through the property, so the container callback runs. It returns the inner button so callers
    /// can adjust it further.
    /// </summary>
    public Button SetRightSideButton(string text, ICommand onClick, object onClickParameter = null)
    {
        FlatButton flatButton = new FlatButton
        {
            Text = text,
            Command = onClick,
            CommandParameter = onClickParameter,
            HorizontalOptions = LayoutOptions.EndAndExpand
        };
        RightSideContent = new ContentView
        {
            Content = flatButton,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        return flatButton;
    }

    public Button SetRightSideButton(string text, Action onClick)
    {
        // Wraps the Action in a Command and passes no command parameter, so the button sends null.
        return SetRightSideButton(text, new Command(onClick));
    }
}
