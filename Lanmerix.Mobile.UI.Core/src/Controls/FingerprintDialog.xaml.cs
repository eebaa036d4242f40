/*
 * A popup for fingerprint prompts that Show pushes onto the Mopups stack and Hide pops, animating
 * unless the platform disables animation. Background taps and the cancel button both go through
 * Cancel, which hides the popup and then raises Cancelled.
 */
using Mopups.Services;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Extensions;

namespace Lanmerix.Mobile.UI.Core.Controls;

public partial class FingerprintDialog
{
    #region Public events

    public event EventHandler? Cancelled;

    #endregion

    #region Constructors

    public FingerprintDialog()
    {
        InitializeComponent();

        // Background taps don't close the popup directly; they go through Cancel so Cancelled is
        // still raised.
        CloseWhenBackgroundIsClicked = false;
        BackgroundClicked += (_, _) => Cancel();
    }

    #endregion

    #region Public methods used when showing/hiding the dialog

    public void ShowHelp(string message)
    {
        messageLabel.Text = message;
    }

    public void ShowError(string message)
    {
        errorLabel.Text = message;
        errorLabel.IsVisible = true;
        messageLabel.IsVisible = false;
        // After an error, the cancel button reads as a close button.
        closeButton.Text = Strings.FingerprintClose;
    }

    public void ShowTryAgain()
    {
        messageLabel.Text = Strings.FingerprintTryAgain;
        fingerprintStack.Wobble(this);
    }

    public void Show()
    {
        // The push isn't awaited, so a failure is only logged and never reaches the caller.
        MopupService.Instance.PushAsync(this, !App.Current.PlatformService.IsAnimationDisabled).LogIfFaulted();
    }

    public void Hide()
    {
        MopupService.Instance.PopAsync(!App.Current.PlatformService.IsAnimationDisabled).LogIfFaulted();
    }

    #endregion

    #region Event handlers

    private void CancelClicked(object? sender, EventArgs e)
    {
        Cancel();
    }

    private void Cancel()
    {
        // The popup is hidden before Cancelled is raised.
        Hide();
        Cancelled?.Invoke(this, EventArgs.Empty);
    }

    #endregion
}
