/*
 * Code-behind for a passcode registration page: it links each PIN entry to its keypad, collapses
 * the image rows when the bound view model has ShowImage false, and restyles the confirmation
 * entry when the view model's error flags change. A flag set to true applies the error style and
 * wobbles the entry after a short delay, and a flag set to false restores the normal style at
 * once.
 */
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.UI.Core.Extensions;
using Lanmerix.Mobile.UI.Model;

namespace Lanmerix.Mobile.UI.Core.Registration;

public partial class RegistrationPasscodePage : RegistrationBasePage
{
    private RegistrationPasscodeViewModel? ViewModel => BindingContext as RegistrationPasscodeViewModel;

    public RegistrationPasscodePage()
    {
        InitializeComponent();
        pinEntry.EntrySource = pinKeypad;
        confirmationEntry.EntrySource = confirmationKeypad;
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        if (ViewModel != null)
        {
            // The handler is synchronous, so each restyle task goes to LogIfFaulted instead of
            // being awaited.
            ViewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(ViewModel.HasConfirmationError))
                {
                    HasConfirmationErrorChanged().LogIfFaulted();
                }

                if (e.PropertyName == nameof(ViewModel.HasComplexityError))
                {
                    HasComplexityErrorChanged().LogIfFaulted();
                }
            };
            if (!ViewModel.ShowImage)
            {
                // A height of zero collapses both image rows.
                pinImageRow.Height = 0;
                pinConfirmImageRow.Height = 0;
            }
        }
    }

    private async Task HasConfirmationErrorChanged()
    {
        // The null-forgiving operator relies on this only running from the view model's own
        // PropertyChanged event.
        if (ViewModel!.HasConfirmationError)
        {
            await Task.Delay(200);

            // If the resource is missing or is not a Style, the current style stays but the wobble
            // still runs.
            if (App.Current.Resources["RegistrationPinEntryErrorStyle"] is Style style)
            {
                confirmationEntry.Style = style;
            }

            confirmationEntry.Wobble(this);
        }
        else
        {
            if (App.Current.Resources["RegistrationPinEntryStyle"] is Style style)
            {
                confirmationEntry.Style = style;
            }
        }
    }

    private async Task HasComplexityErrorChanged()
    {
        // This follows the same flow as the confirmation check and also restyles the confirmation
        // entry.
        if (ViewModel!.HasComplexityError)
        {
            await Task.Delay(200);

            if (App.Current.Resources["RegistrationPinEntryErrorStyle"] is Style style)
            {
                confirmationEntry.Style = style;
            }

            confirmationEntry.Wobble(this);
        }
        else
        {
            if (App.Current.Resources["RegistrationPinEntryStyle"] is Style style)
            {
                confirmationEntry.Style = style;
            }
        }
    }
}
