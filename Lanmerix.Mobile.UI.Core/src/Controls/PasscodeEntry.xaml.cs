/*
 * Code-behind for a passcode control that pairs a PIN entry display with a keypad and a spinner,
 * and restyles them for a login or registration look. The view model comes from the binding
 * context through IPasscodeEntryViewModel. Once it is set, the keypad binds to it, the keypad's
 * bottom-left key runs the biometric command, spinner visibility changes cross-fade the spinner
 * and keypad, and PIN errors wobble the entry and clear the PIN. The spinner and error animations
 * share one async lock, so each waits for the one before it to finish.
 */
using System.ComponentModel;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Extensions;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class PasscodeEntry
{
  /// <summary>
  /// The view model.
  /// </summary>
  private PasscodeEntryViewModel? ViewModel => (BindingContext as IPasscodeEntryViewModel)?.PasscodeEntryViewModel;

  public static readonly BindableProperty PinProperty = BindableProperty.Create(
    nameof(Pin),
    typeof(string),
    typeof(PasscodeEntry),
    string.Empty,
    BindingMode.OneWay);

  public static readonly BindableProperty TitleProperty = BindableProperty.Create(
    nameof(Title),
    typeof(string),
    typeof(PasscodeEntry),
    Strings.RegistrationEnterPasscode);

  public static readonly BindableProperty TextColorProperty = BindableProperty.Create(
    nameof(TextColor),
    typeof(Color),
    typeof(PasscodeEntry),
    Colors.Transparent);

  /// <summary>
  /// Changing this property re-runs UpdateStyle, so a style set after construction replaces the one
  /// applied in the constructor.
  /// </summary>
  public static readonly BindableProperty PasscodeEntryStyleProperty = BindableProperty.Create(
    nameof(PasscodeEntryStyle),
    typeof(PasscodeEntryStyle),
    typeof(PasscodeEntry),
    PasscodeEntryStyle.Default,
    propertyChanged: (bindable, _, _) => ((PasscodeEntry)bindable).UpdateStyle());

  private readonly AsyncLock animationLock = new AsyncLock();
  
  public PasscodeEntry()
  {
    InitializeComponent();
    // Links the entry display to the keypad as its input source.
    entry.EntrySource = keypad;
    
    keypad.SetBinding(Keypad.BottomLeftEnabledProperty, nameof(PasscodeEntryViewModel.ShowBiometricsButton));
    keypad.KeyPressed += (_, e) =>
    {
      // Only the bottom-left key is handled here, and it relies on a view model being present in
      // the binding context.
      if (e.Type == KeypadButtonType.BottomLeft)
      {
        ViewModel!.GetPinFromBiometricCommand.Execute(null);
      }
    };
    
    keypad.SetBinding(Keypad.BottomLeftImageProperty, nameof(PasscodeEntryViewModel.BiometricsIcon));


    UpdateStyle();
  }

  protected override void OnBindingContextChanged()
  {
    base.OnBindingContextChanged();
    // Without a view model, the keypad's binding context is cleared so its biometric bindings do
    // not resolve against an unrelated object.
    if (ViewModel == null)
    {
      keypad.BindingContext = null;
      return;
    }
    // Handler tasks are logged on fault instead of awaited, since event handlers cannot await
    // them.
    ViewModel.OnPinError += (_, _) => ShowPinError().LogIfFaulted();
    ViewModel.PropertyChanged += (_, e) => HandlePropertyChangedAsync(e).LogIfFaulted();
    keypad.BindingContext = ViewModel;
  }

  public string Pin
  {
    get => (string)GetValue(PinProperty);
    set => SetValue(PinProperty, value);
  }

  public string Title
  {
    get => (string)GetValue(TitleProperty);
    set => SetValue(TitleProperty, value);
  }

  public Color TextColor
  {
    get => (Color)GetValue(TextColorProperty);
    set => SetValue(TextColorProperty, value);
  }

  public PasscodeEntryStyle PasscodeEntryStyle
  {
    get => (PasscodeEntryStyle)GetValue(PasscodeEntryStyleProperty);
    set => SetValue(PasscodeEntryStyleProperty, value);
  }

  private void UpdateStyle()
  {
    // The login branch returns early, so the registration entry style is applied only on the other
    // path.
    if (PasscodeEntryStyle == PasscodeEntryStyle.Login)
    {
      keypad.Style = (Style)App.Current.Resources["LoginKeypadStyle"];
      TextColor = App.Current.ColorWhiteText;
      entry.FillColor = App.Current.ColorWhiteText;
      entry.OutlineColor = App.Current.ColorWhiteText;
      // Short screens get a margin of 10 at top and bottom, and other screens get 25 at top and 48
      // at bottom, with 21 at each side either way.
      MainThread.BeginInvokeOnMainThread(() => entry.Margin = App.Current.PlatformService.IsScreenHeightShort
        ? new Thickness(21, 10, 21, 10)
        : new Thickness(21, 25, 21, 48));
      spinner.SpinnerStyle = SpinnerStyle.Login;
      return;
    }
    
    entry.Style = (Style)App.Current.Resources["RegistrationPinEntryStyle"];
    keypad.Style = (Style)App.Current.Resources["RegistrationKeypadStyle"];
    TextColor = App.Current.ColorNormalText;
    spinner.SpinnerStyle = SpinnerStyle.Default;
  }

  private async Task HandlePropertyChangedAsync(PropertyChangedEventArgs e)
  {
    if (e.PropertyName == nameof(PasscodeEntryViewModel.ShowSpinner))
    {
      if (ViewModel!.ShowSpinner)
      {
        await ShowSpinner();
      }
      else
      {
        await HideSpinner();
      }
    }
  }
  
  /// <summary>
  /// Task to show the spinner.
  /// </summary>
  private async Task ShowSpinner()
  {
    using var _ = await animationLock.LockAsync();
    // Opacity is zeroed before the spinner is made visible so it fades in from transparent, and
    // the keypad is hidden only after both 250 ms fades complete.
    spinner.Opacity = 0;
    spinner.IsVisible = true;
    var showSpinnerAnimation = spinner.FadeTo(1, 250);
    var hideKeypadAnimation = keypad.FadeTo(0, 250);
    await Task.WhenAll(showSpinnerAnimation, hideKeypadAnimation);
    keypad.IsVisible = false;
  }
  
  /// <summary>
  /// Task to hide the spinner.
  /// </summary>
  private async Task HideSpinner()
  {
    using var _ = await animationLock.LockAsync();
    // Mirrors ShowSpinner: the keypad becomes visible at zero opacity, and the spinner is hidden
    // only once both fades finish.
    keypad.Opacity = 0;
    keypad.IsVisible = true;
    var hideSpinnerAnimation = spinner.FadeTo(0, 250);
    var showKeypadAnimation = keypad.FadeTo(1, 250);
    await Task.WhenAll(hideSpinnerAnimation, showKeypadAnimation);
    spinner.IsVisible = false;
  }
  
  /// <summary>
  /// Task to show the PIN error.
  /// </summary>
  private async Task ShowPinError()
  {
    using var _ = await animationLock.LockAsync();
    // Runs under the lock, so the wobble and PIN reset wait for any spinner fade already in
    // progress.
    entry.Wobble(this);
    ViewModel!.Pin = string.Empty;
  }

}
