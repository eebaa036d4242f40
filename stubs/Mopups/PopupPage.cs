// Stand-in for Mopups.Pages.PopupPage (Mopups package): a page shown on top of the app through MopupService.
namespace Mopups.Pages;

public class PopupPage : ContentPage
{
    public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
        BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

    public static readonly BindableProperty AnimationProperty =
        BindableProperty.Create(nameof(Animation), typeof(Mopups.Animations.ScaleAnimation), typeof(PopupPage));

    public event EventHandler? BackgroundClicked;

    public bool CloseWhenBackgroundIsClicked
    {
        get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
        set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
    }

    public Mopups.Animations.ScaleAnimation? Animation
    {
        get => (Mopups.Animations.ScaleAnimation?)GetValue(AnimationProperty);
        set => SetValue(AnimationProperty, value);
    }

    /// <summary>A tap outside the popup's content (the platform calls this): raises BackgroundClicked, then closes the popup if it closes on background taps.</summary>
    public async Task SendBackgroundClick()
    {
        BackgroundClicked?.Invoke(this, EventArgs.Empty);
        if (CloseWhenBackgroundIsClicked && Mopups.Services.MopupService.Instance.PopupStack.Contains(this))
            await Mopups.Services.MopupService.RemovePageAsync(this);
    }
}
