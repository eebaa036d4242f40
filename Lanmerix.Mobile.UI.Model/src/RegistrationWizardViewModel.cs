/*
 * Base class for the registration wizard screens. It holds the shared form values (phone number,
 * activation code, card details and date of birth) and moves between numbered views by changing
 * CurrentViewIndex and awaiting the ChangeView callback. The hosting view must set ChangeView
 * before any navigation. The next and previous commands, and BackCommand, all funnel into
 * Navigate, which ignores overlapping calls and refuses indices below 0. BackCommand steps back
 * within the wizard, or pops the whole page from index 0.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model
{
  public abstract class RegistrationWizardViewModel : PageViewModelBase, IWizard<RegistrationWizardViewModel>
  {
    protected readonly ILanmerixApi Api;
    protected readonly IPlatformService Platform;

    private bool isNavigating;
    private string title;
    private string phoneNumber;
    private bool showImage;
    /// <summary>
    /// An optional leading plus followed only by digits, so numbers written with spaces or dashes
    /// fail.
    /// </summary>
    private static readonly Regex phoneNumberRegex = new Regex("^\\+?\\d+$");
    private string activationCode;
    private int currentViewIndex;

    private string cardNumber;
    private string cvv;
    private const string dateOfBirthFormat = "dd/MM/yyyy";
    private string dateOfBirthInput;
    /// <summary>
    /// Also matches an empty string; IsActivationCodeValid rejects empty input before using this
    /// pattern.
    /// </summary>
    protected Regex digitsRegex = new Regex("^[0-9]*$");

    protected RegistrationWizardViewModel(IMessengerHub messenger, ILanmerixApi api, IPlatformService platformService) : base(messenger)
    {
      // DateOfBirth is computed from the text, so each change to DateOfBirthInput also notifies
      // DateOfBirth.
      this.ForwardChangeEvent(nameof(this.DateOfBirthInput), nameof(this.DateOfBirth));
      this.Api = api;
      this.Platform = platformService;
      this.PreviousViewCommand = new LockingAsyncCommand(async (_) => await this.PreviousView());
      this.NextViewCommand = new LockingAsyncCommand(async (_) => await this.NextView());
      // The image is shown only when the platform does not report a short screen.
      this.ShowImage = !platformService.IsScreenHeightShort;
    }

    #region Navigation

    /// <summary>
    /// Receives the new index, and Navigate awaits its task before accepting another move.
    /// </summary>
    public Func<int, Task> ChangeView { get; set; }

    protected virtual Task PreviousView(int amount = 1) => this.Navigate(-amount);

    protected virtual Task NextView(int amount = 1) => this.Navigate(amount);

    private async Task Navigate(int delta)
    {
      // Checked before the busy flag, so a missing callback throws on every navigation attempt.
      if (this.ChangeView == null)
      {
        throw new NullReferenceException("ChangeView must be set before navigating");
      }

      // While an earlier move is still awaiting ChangeView, later calls return without moving.
      if (this.isNavigating)
      {
        return;
      }

      // Only the lower bound is checked here; subclasses decide how many views exist.
      if (this.CurrentViewIndex + delta < 0)
      {
        return;
      }

      this.isNavigating = true;
      this.CurrentViewIndex += delta;

      await this.ChangeView(this.CurrentViewIndex);

      this.isNavigating = false;
    }

    public virtual bool CanGoBack => true;

    /// <summary>
    /// A new locking command is built on each read. From index 0 it pops the page instead of
    /// moving.
    /// </summary>
    public ICommand BackCommand => new LockingAsyncCommand(async _ =>
    {
      if (!this.CanGoBack)
      {
        return;
      }

      if (this.CurrentViewIndex > 0)
      {
        this.PreviousViewCommand.Execute(null);
      }
      else
      {
        await this.Messenger.BroadcastAsync(new PopViewMessage());
      }
    });

    #endregion Navigation

    public void SetWizardValues(RegistrationWizardViewModel wizardData)
    {
    }

    #region Properties

    public string Title
    {
      get => this.title;
      protected set => base.SetProperty(ref this.title, value);
    }

    public string PhoneNumber
    {
      get => this.phoneNumber;
      set => base.SetProperty(ref this.phoneNumber, value);
    }

    public bool ShowImage
    {
      get => this.showImage;
      set => base.SetProperty(ref this.showImage, value);
    }

    public bool IsPhoneNumberValid()
    {
      // Checks run in order: not blank, one of four prefix and length pairs, then the
      // plus-and-digits pattern. For example, "07" followed by nine digits is 11 characters and
      // passes, while the same number containing a space fails the pattern.
      if (string.IsNullOrWhiteSpace(this.PhoneNumber))
      {
        return false;
      }

      if (!this.IsValidPhoneNumber())
      {
        return false;
      }

      if (!phoneNumberRegex.IsMatch(this.PhoneNumber))
      {
        return false;
      }

      return true;
    }

    private bool IsValidPhoneNumber()
    {
      // Each accepted form has exactly nine characters after its trailing 7: "07" gives 11, "+447"
      // gives 13, "00447" gives 14 and "447" gives 12.
      if (this.PhoneNumber.StartsWith("07", StringComparison.Ordinal) && this.PhoneNumber.Length == 11)
      {
        return true;
      }
      else if (this.PhoneNumber.StartsWith("+447", StringComparison.Ordinal) && this.PhoneNumber.Length == 13)
      {
        return true;
      }
      else if (this.PhoneNumber.StartsWith("00447", StringComparison.Ordinal) && this.PhoneNumber.Length == 14)
      {
        return true;
      }
      else if (this.PhoneNumber.StartsWith("447", StringComparison.Ordinal) && this.PhoneNumber.Length == 12)
      {
        return true;
      }

      return false;
    }

    public string ActivationCode
    {
      get => this.activationCode;
      set => base.SetProperty(ref this.activationCode, value);
    }

    /// <summary>
    /// The expected length comes from the caller, and only ASCII digits 0 to 9 are accepted.
    /// </summary>
    public bool IsActivationCodeValid(int activationCodeLength)
    {
      if (string.IsNullOrEmpty(this.ActivationCode))
      {
        return false;
      }

      if (this.ActivationCode.Length != activationCodeLength)
      {
        return false;
      }

      if (!this.digitsRegex.IsMatch(this.ActivationCode))
      {
        return false;
      }

      return true;
    }

    private bool IsImageVisible { get; set; }

    /// <summary>
    /// Overrides of CanGoBack depend on the index, so they are notified along with it.
    /// </summary>
    public int CurrentViewIndex
    {
      get => this.currentViewIndex;
      set => base.SetProperty(ref this.currentViewIndex, value, nameof(this.CanGoBack));
    }

    public string CardNumber
    {
      get => this.cardNumber;
      set => base.SetProperty(ref this.cardNumber, value);
    }

    public string Cvv
    {
      get => this.cvv;
      set => base.SetProperty(ref this.cvv, value);
    }

    public DateTimeOffset DateOfBirth
    {
      get
      {
        // The text must match "dd/MM/yyyy" exactly, so a day without a leading zero fails. On
        // failure TryParseExact writes the default value, which equals MinValue.
        var date = DateTimeOffset.MinValue;
        DateTimeOffset.TryParseExact(this.DateOfBirthInput, dateOfBirthFormat, CultureInfo.InvariantCulture.DateTimeFormat,
          DateTimeStyles.None, out date);
        return date;
      }

      set
      {
        // MinValue acts as the "no date" marker in both directions: setting it empties the text,
        // mirroring what the getter returns for empty or unparseable text.
        if (value == DateTimeOffset.MinValue)
        {
          this.DateOfBirthInput = string.Empty;
          return;
        }

        this.DateOfBirthInput = value.ToString(dateOfBirthFormat, CultureInfo.InvariantCulture);
      }
    }

    public string DateOfBirthInput
    {
      get => this.dateOfBirthInput;
      set => base.SetProperty(ref this.dateOfBirthInput, value);
    }

    #endregion Properties

    #region Commands

    public ICommand ChangeViewCommand { get; }

    public ICommand NextViewCommand { get; }

    public ICommand PreviousViewCommand { get; }

    #endregion
  }
}
