/*
 * Runs a multi-step card registration wizard whose steps are the View members, with the inherited
 * CurrentViewIndex as the shared position. Typed input (card number, CVV, date of birth, codes)
 * feeds computed validity flags that gate the next-step commands. NextView checks the step it
 * lands on and starts the matching server call for the waiting steps. Each call's result then
 * jumps forward or back by a fixed offset. Every server handler compares the step it started on
 * with CurrentViewIndex after awaiting, so a late reply is dropped once the user has moved. The
 * completion step marks registration done, refreshes login and opens the next screen, while most
 * steps also post an activity record and tracking messages.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Web;
using System.Windows.Input;
using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;
using Lanmerix.Mobile.Common.Network.Security;
using Lanmerix.Mobile.UI.Model.Statements;

using Microsoft.Maui.ApplicationModel;

namespace Lanmerix.Mobile.UI.Model
{
    public class RegistrationCardValidationViewModel : RegistrationWizardViewModel
    {
        /// <summary>
        /// Passed to IsActivationCodeValid by both ActivationCodeCanContinue and
        /// ActivationCodeHasError, so the two flags use the same length. The secondary code uses
        /// SecondaryOtpLength instead.
        /// </summary>
        public const int ACTIVATION_CODE_LENGTH = 6;
        private readonly ISecurityProviderResolver security;
        private readonly ILanmerixApi api;
        private readonly IPlatformService platformService;
        private readonly IPostLoginMessageService postLoginMessageService;
        private bool isSuccess = false;

        /// <summary>
        /// ProcessVerificationOptions fills this with the options returned by card association. An
        /// item from it reaches SecondaryOtpChoiceNextCommand as the command parameter.
        /// </summary>
        public ObservableCollectionEx<VerificationOption> SecondaryOtpRecipients { get; } = new ObservableCollectionEx<VerificationOption>();

        public RegistrationCardValidationViewModel(IMessengerHub messenger, ILanmerixApi api, IPlatformService platformService,
            IPermissionsService permissionsService, ISecurityProviderResolver security, IPostLoginMessageService postLoginMessageService)
            : base(messenger, api, platformService)
        {
            this.security = security;
            this.api = api;
            this.platformService = platformService;
            this.postLoginMessageService = postLoginMessageService;
            Title = Strings.RegistrationCardValidationTitle;

            // Each call pairs a source property with the computed properties that read it, so
            // bindings re-read them when the source changes. A new computed property needs its own
            // entry here to refresh with its source.
            ForwardChangeEvent(nameof(CardNumber), nameof(CardNumberHasError), nameof(IsCardNumberEmpty), nameof(DetailsAreValid));
            ForwardChangeEvent(nameof(DateOfBirth), nameof(IsDateOfBirthEmpty));
            ForwardChangeEvent(nameof(DateOfBirth), nameof(HasDateOfBirthError));
            ForwardChangeEvent(nameof(Cvv), nameof(DetailsAreValid));
            ForwardChangeEvent(nameof(Cvv), nameof(CvvHasError));
            ForwardChangeEvent(nameof(Cvv),  nameof(IsCvvEmpty));
            ForwardChangeEvent(nameof(DateOfBirthInput), nameof(DoBIsValid));
            ForwardChangeEvent(nameof(ActivationCode), nameof(ActivationCodeCanContinue));
            ForwardChangeEvent(nameof(ActivationCode), nameof(ActivationCodeHasError));
            ForwardChangeEvent(nameof(ActivationCode), nameof(IsActivationCodeEmpty));
            ForwardChangeEvent(nameof(SecondaryOtp), nameof(SecondaryOtpCanContinue));
            ForwardChangeEvent(nameof(SecondaryOtp), nameof(SecondaryOtpHasError));
            ForwardChangeEvent(nameof(SecondaryOtp), nameof(IsSecondaryOtpEmpty));

            ForwardChangeEvent(nameof(CurrentViewIndex), nameof(Progress));
            // Both code-error flags OR in HasVerificationError, so a server rejection must refresh
            // them too.
            ForwardChangeEvent(nameof(HasVerificationError), nameof(ActivationCodeHasError), nameof(SecondaryOtpHasError));
            // Editing either code clears the rejection flag, so the error state covers only the
            // code the server turned down. It also restores default focus, which the rejection
            // path switched off.
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(ActivationCode) || e.PropertyName == nameof(SecondaryOtp))
                {
                    HasVerificationError = false;
                    ApplyDefaultFocus = true;
                }
            };

            // Read once at construction. ScanCardCommand returns early when it is false.
            IsCardScanningAvailable = platformService.IsCardScanningAvailable;
            // Camera permission is requested only when not already granted. On grant the wizard
            // moves two positions, from ManuallyEnterCard (0) to ScanCard (2), before the reader
            // is shown. On refusal the prompt runs only if a handler has been assigned, and the
            // activity post runs alongside it.
            ScanCardCommand = new LockingAsyncCommand(async _ =>
            {
                if (!IsCardScanningAvailable)
                {
                    return;
                }

                await this.PostMiActivity("ScanCard", "click");
                var status = await permissionsService.GetCameraPermissionStatus();
                if (status != PermissionStatus.Granted)
                {
                    status = await permissionsService.AcquireCameraPermissionAsync();
                }

                if (status == PermissionStatus.Granted)
                {
                    ApplyDefaultFocus = false;
                    await NextView(2);
                    ShowCardReader = true;
                }
                else
                {
                    if (PermissionDeniedPrompt != null)
                    {
                        await Task.WhenAll(this.PostMiActivity("ScanCardPermissionDeniedPrompt", "Show"),
                            PermissionDeniedPrompt.Invoke());
                    }
                }
            });

            // The parameter fills CardNumber only when it is a PaymentCardBuilder; otherwise the
            // typed number stays. Stepping back from ScanCard goes through the PreviousView
            // override, which moves two positions and returns to ManuallyEnterCard.
            ScanCompletedCommand = new AsyncCommand(async x =>
            {
                await this.PostMiActivity("ScanCard", "Completed");
                var result = x as PaymentCardBuilder;
                PreviousViewCommand.Execute(null);
                if (result != null)
                {
                    CardNumber = result.Number;
                }

                ShowCardReader = false;
                ApplyDefaultFocus = true;
            });
            


            // Splits the screen into thirds, e.g. a 360-wide screen gives a CVV entry of 140, an
            // icon of 100 and a label of 120.
            var totalWidth = Platform.ScreenWidth;
            CvvEntryWidth = totalWidth / 3 + 20;
            IconWidth = (totalWidth / 3) - 20;
            LabelWidth = (totalWidth / 3);

        }

        public double CvvEntryWidth { get; set; }
        public double LabelWidth { get; set; }
        public double IconWidth { get; set; }

        /// <summary>
        /// NextView tracks a step only when navigating, so the current step is tracked again each
        /// time the page appears.
        /// </summary>
        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();
            await TrackView((View)CurrentViewIndex);
        }

        /// <summary>
        /// Members are used by position: CurrentViewIndex is cast to View, and navigation moves by
        /// fixed offsets such as NextView(6). Inserting or reordering members shifts every jump
        /// target in this class.
        /// </summary>
        public enum View
        {
            ManuallyEnterCard,
            DateOfBirthEntry,
            ScanCard,
            WaitingSendCardDetails,
            DetailsDoNotMatch,
            WaitingActivationCode,
            EnterActivationCode,
            WaitingValidateCode,
            Completed,
            PrimaryOtpNumberNotTrusted,
            NewDeviceRegistration,
            SMSVerification,
            SecondaryOtpChoice,
            WaitingSecondaryOtpChoice,
            EnterSecondaryOtp,
            WaitingValidateSecondaryOtp,
            CompletedSecondaryOtp
        }


        public bool IsCardScanningAvailable { get; }
        public ICommand ScanCardCommand { get; }
        public ICommand ScanCompletedCommand { get; }
        /// <summary>
        /// Optional. When null, a refused camera permission only ends the command.
        /// </summary>
        public Func<Task> PermissionDeniedPrompt { get; set; }
        private bool showCardReader = false;
        public bool ShowCardReader
        {
            get => showCardReader;
            set => SetProperty(ref showCardReader, value);
        }

        /// <summary>
        /// Matches exactly three digits: "123" passes, while "12" and "1234" do not.
        /// </summary>
        readonly Regex cvvRegEx = new Regex(@"^\d{3}$");

        public bool CardNumberHasError => !PaymentCardBuilder.ValidateCardNumber(CardNumber);
        public bool IsCardNumberEmpty => string.IsNullOrEmpty(CardNumber);
        /// <summary>
        /// A blank CVV is not shown as an error. Emptiness is checked separately by IsCvvEmpty
        /// within DetailsAreValid.
        /// </summary>
        public bool CvvHasError => !string.IsNullOrWhiteSpace(Cvv) && !cvvRegEx.IsMatch(Cvv);
        public bool IsCvvEmpty => string.IsNullOrEmpty(Cvv);
        /// <summary>
        /// Both dates are recomputed from the current UTC time on each read: the latest allowed
        /// birth date is 18 years back and the initial one 19 years back.
        /// </summary>
        public DateTimeOffset MaxBirthDate => DateTimeOffset.UtcNow.AddYears(-18);
        public DateTimeOffset InitialBirthDate => DateTimeOffset.UtcNow.AddYears(-19);
        public bool IsDateOfBirthEmpty => string.IsNullOrWhiteSpace(DateOfBirthInput);

        /// <summary>
        /// Example: "05/11/1990" passes; "5/11/1990" has length 9 and fails before parsing;
        /// "31/02/1990" has length 10 but fails to parse.
        /// </summary>
        public bool HasDateOfBirthError => !IsDateOfBirthEmpty && ((DateOfBirthInput.Length != 10) || !IsValidDate(DateOfBirthInput));

        /// <summary>
        /// The fixed en-GB culture and exact pattern keep the accepted format independent of device
        /// locale. Only parse success is used; the parsed value is discarded.
        /// </summary>
        private static bool IsValidDate(string input)
        {
            var result = DateTimeOffset.MinValue;
            return DateTimeOffset.TryParseExact(input, "dd/MM/yyyy", new CultureInfo("en-GB"),
                DateTimeStyles.None, out result);
        }

        /// <summary>
        /// Gates EnterCardNextCommand: the card number must pass
        /// PaymentCardBuilder.ValidateCardNumber and the CVV must be non-empty and match the
        /// three-digit pattern.
        /// </summary>
        public bool DetailsAreValid => !CardNumberHasError && !IsCvvEmpty && !CvvHasError;
        public bool DoBIsValid => !IsDateOfBirthEmpty && !HasDateOfBirthError;
        public bool ActivationCodeCanContinue => IsActivationCodeValid(ACTIVATION_CODE_LENGTH);
        /// <summary>
        /// True both for an incomplete code and for one the server rejected.
        /// </summary>
        public bool ActivationCodeHasError => !IsActivationCodeValid(ACTIVATION_CODE_LENGTH) || HasVerificationError;
        public bool IsActivationCodeEmpty => string.IsNullOrEmpty(ActivationCode);

        /// <summary>
        /// The amount counts View positions. For example, NextView(2) from DateOfBirthEntry (1)
        /// lands on WaitingSendCardDetails (3) and starts the card association request. The server
        /// handlers called here call NextView again, so these calls nest. Both completed steps
        /// share the same completion logic.
        /// </summary>
        protected override async Task NextView(int amount = 1)
        {
            await base.NextView(amount);
            View viewToActivate = (View)CurrentViewIndex;

            await TrackView((View)CurrentViewIndex);

            if (viewToActivate == View.WaitingSendCardDetails)
            {
                await ActivateWaitingSendCardDetails(viewToActivate);
            }

            if (viewToActivate == View.WaitingValidateCode)
            {
                await ActivateWaitingValidateCode(viewToActivate, ActivationCode);
            }
            if (viewToActivate == View.WaitingValidateSecondaryOtp)
            {
                await ActivateWaitingValidateCode(viewToActivate, SecondaryOtp);
            }

            if (viewToActivate == View.WaitingSecondaryOtpChoice)
            {
                await ActivateWaitingSecondaryOtpChoice(viewToActivate);
            }

            if (viewToActivate == View.NewDeviceRegistration)
            {
                HandleNewDeviceRegistration(viewToActivate);
            }

            if (viewToActivate == View.SMSVerification)
            {
                await SendVerificationMessages(viewToActivate);
            }

            if (viewToActivate == View.Completed || viewToActivate == View.CompletedSecondaryOtp)
            {
                await ActivateCompleted(viewToActivate);
            }
        }

        /// <summary>
        /// Runs only when PhoneNumber is set and the OTP send reports success. It then polls every
        /// 8 seconds through ReadMessageNow until a message is reported, or until going back clears
        /// canContinue and cancels the token. On success it advances one position to
        /// SecondaryOtpChoice (12) and opens the device-added popup.
        /// </summary>
        private async Task SendVerificationMessages(View viewToActivate)
        {
            if (!string.IsNullOrEmpty(PhoneNumber))
            {
                
                var sendOTPResult = await security.Resolve().SendRegistrationWarningOTP(PhoneNumber,string.Empty);
                // Taken just after sending, and passed unchanged to every poll.
                var messageTimestamp = DateTime.UtcNow;
                if (sendOTPResult)
                {
                    System.Timers.Timer aTimer = new System.Timers.Timer();
                    aTimer.Elapsed += async (x, y) =>
                    {
                        aTimer.Stop();
                    };
                    // Set the Interval to 4 seconds.
                    aTimer.Interval = 4000;
                    aTimer.Start();

                    // canContinue is shared with PreviousView and ContinueCommand, which stop and
                    // re-arm this loop.
                    while (canContinue)
                    {
                        await ReadMessageNow(PhoneNumber, messageTimestamp);
                        // A cancelled token ends this delay with a TaskCanceledException instead
                        // of a normal return.
                        await Task.Delay(8000, cancellationTokenSource.Token);
                    }

                    // Only ReadMessageNow sets isSuccess, so a loop stopped by going back does not
                    // advance.
                    if (isSuccess)
                    {
                        await NextView();
                        await Messenger.BroadcastAsync(OpenViewMessage.For<DeviceAddedPopupViewModel>());

                    }
                }
            }
        }

        /// <summary>
        /// A cancelled CancellationTokenSource stays cancelled, which is why ContinueCommand
        /// creates a new one before each SMS step.
        /// </summary>
        CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
        bool canContinue = true;
        /// <summary>
        /// Makes one poll. A positive answer stops the loop and marks success; a negative answer
        /// leaves both flags as they are.
        /// </summary>
        public async Task ReadMessageNow(string phoneNumber, DateTime messageTimestamp) 
        {
            var isMessageReceived = await security.Resolve().ReadOTPMessageReceived(phoneNumber, messageTimestamp);
            if (isMessageReceived)
            {
                canContinue = false;
                isSuccess = true;
            }
        }

        private void HandleNewDeviceRegistration(View viewToActivate)
        {
            switch (viewToActivate)
            {
                case View.NewDeviceRegistration:
                    return;

                default:
                    
                    return;
            }
        }

        /// <summary>
        /// For the listed steps, going back always moves two positions whatever amount was asked,
        /// skipping the waiting step in between. For example, EnterSecondaryOtp (14) returns to
        /// SecondaryOtpChoice (12), and ScanCard (2) returns to ManuallyEnterCard (0).
        /// </summary>
        protected override Task PreviousView(int amount = 1)
        {
            switch ((View)CurrentViewIndex)
            {                
                case View.DetailsDoNotMatch:
                case View.EnterActivationCode:
                case View.ScanCard:
                case View.EnterSecondaryOtp:
                    return base.PreviousView(2);
            }

            if ((View)CurrentViewIndex == View.NewDeviceRegistration)
            {
                // Leaves the wizard for the welcome view without moving CurrentViewIndex; the
                // broadcast is not awaited.
                Messenger.BroadcastAsync(OpenViewMessage.For<WelcomeViewModel>());
                return Task.CompletedTask;
            }
            if ((View)CurrentViewIndex == View.SMSVerification)
            {
                // Stops the SMS polling loop before stepping back. Cancelling the token also ends
                // its current 8-second wait.
                canContinue = false;
                cancellationTokenSource.Cancel();
                return base.PreviousView(amount);
            }
            return base.PreviousView(amount);
        }


        /// <summary>
        /// Sends card number, CVV, date of birth and phone number as one association request.
        /// Specific error names are handled first, then the HTTP status code picks the next step.
        /// Jumps are counted from WaitingSendCardDetails (3).
        /// </summary>
        public async Task ActivateWaitingSendCardDetails(View view)
        {
            await TryRequestWithLoadingProgress(Api, async () =>
            {
                var cardDetails = new ProductCreditCard()
                {
                    Card = new ProductCreditCardValues()
                    {
                        Cvv = Cvv,
                        Number = CardNumber,
                    },
                    Details = new ProductCreditCardDetails()
                    {
                        DateOfBirth = DateOfBirth,
                        MobileNumber = PhoneNumber
                    }
                };

                var result = await Api.PostCreditCardAssociation(cardDetails);

                // The CVV is cleared as soon as the response arrives, before any check on the
                // outcome.
                Cvv = string.Empty;
                // The user has navigated away while the request ran, so this result is dropped.
                if ((int)view != CurrentViewIndex)
                {
                    return;
                }

                var statusCode = result.StatusCode;
                if (result.Error != null && result.Error.ErrorName == "UserNotFound")
                {
                    Messenger.Broadcast(OpenViewMessage.For<RegistrationMaxAttemptsPageViewModel>());
                    return;
                }
                else if (result.Error != null  &&  result.Error.ErrorName == "AccountBlackListed" )
                {
                    Messenger.Broadcast(OpenViewMessage.For<AccountLevelLockOutViewModel>());
                    return;
                }

                // These two error names lead to the mismatched-details screen. Card number and
                // date of birth are cleared, and the wizard steps back three positions to
                // ManuallyEnterCard (0).
                if (result.Error != null && (result.Error.ErrorName == "AccessIsNotPermitted" || result.Error.ErrorName == "ValidationFailed") )
                        {
                            
                            Messenger.Broadcast(OpenViewMessage.For<RegistrationMismatchedCardDetailsViewModel>());
                            CardNumber = string.Empty;
                            DateOfBirth = DateTimeOffset.MinValue;
                            await Task.Delay(300);
                            await PreviousView(3);
                            return;
                        }

                if (statusCode == (int)System.Net.HttpStatusCode.UnprocessableContent)
                {
                    // The handling below reads associations[0] only.
                    var associations = result.TryGetResult();
                    if (associations[0].VerificationOptions == null || associations[0].VerificationOptions.Length == 0)
                    {
                        // An association without verification options opens the no-trusted-details
                        // screen and stays on this step.
                        Messenger.Broadcast(OpenViewMessage.For<NoTrustedDetailsViewModel>());
                    }
                    else
                    {
                        // productId stored here is what both verification requests send later.
                        productId = associations[0].ProductId;
                        if (associations[0].PrimaryOtpRequired)
                        {
                            // The first option's recipient becomes the phone number and the masked
                            // number shown in the message. TryAgainCommand also reuses it as the
                            // placeholder. The jump is 3 + 6 = 9, PrimaryOtpNumberNotTrusted.
                            maskedTrustedNumber = associations[0].VerificationOptions[0].Recipient;
                            PhoneNumber = maskedTrustedNumber;
                            NonTrustedMobileMessage = "To set up the app, please use the mobile number that's registered with your Lanmerix account (" +
                            maskedTrustedNumber + ").";
                            ApplyDefaultFocus = false;
                            await NextView(6);
                        }
                        else
                        {
                            // On this path the secondary code length is fixed at 6; the OK path
                            // takes VerificationCodeLength from the server instead.
                            SecondaryOtpLength = 6;
                            ProcessVerificationOptions(associations[0]);
                            await NextView(1);
                        }
                    }
                }
                else if (statusCode == (int)System.Net.HttpStatusCode.OK)
                {
                    var associations = result.TryGetResult();
                    productId = associations[0].ProductId;
                    SecondaryOtpLength = associations[0].VerificationCodeLength;
                    ProcessVerificationOptions(associations[0]);
                    // With the feature on, the server's new-user answer picks the step. A new user
                    // goes 3 + 9 = 12 to SecondaryOtpChoice. An existing user goes 3 + 7 = 10 to
                    // NewDeviceRegistration, which leads into the SMS step. With the feature off,
                    // every user goes to SecondaryOtpChoice.
                    if (FeatureExtension.IsEnabled(Feature.NewDeviceRegistration))
                    {
                        var userId = await security.Resolve().GetUserId();
                        var request = new NewUserRequest()
                        {
                            PhoneNumber = PhoneNumber,
                            UserId = userId
                        };
                        if(await api.IsNewUser(request).TryGetResult()) {
                            await NextView(9);
                        } else {
                            await NextView(7);
                        }
                    }
                    else
                    {
                        await NextView(9);
                    }
                }
                else if (statusCode == (int)HttpStatusCode.Created)
                {
                    // Association is complete with no further code. The auto-activation flag is
                    // kept for the completion routing, and the jump is 3 + 5 = 8, Completed.
                    var associations = result.TryGetResult();
                    hasAutoActivatedCard = associations[0].CardAutoActivated;
                    await NextView(5);
                }
                else
                {
                    // Any other status is reported as an analytics event and a warning log with
                    // status and error. Card details are then cleared and the wizard returns to
                    // ManuallyEnterCard.
                    var firebaseMessage = new FirebaseMessage { EventName = "CardAssociationUnexpectedResponse" };
                    firebaseMessage.Properties.Add("StatusCode", statusCode.ToString());
                    firebaseMessage.Properties.Add("ErrorName", result?.Error?.ErrorName);
                    firebaseMessage.Properties.Add("ErrorDescription", result?.Error?.ErrorDescription);
                    Messenger.Broadcast(firebaseMessage);
                    Logger.Warn($"PostCreditCardAssociation returned something unexpected. Status {statusCode}. Error {result?.Error?.ErrorName} - {result?.Error?.ErrorDescription}");
                    CardNumber = string.Empty;
                    DateOfBirth = DateTimeOffset.MinValue;
                    await PreviousView(3);
                }
            });
        }

        /// <summary>
        /// For each channel the last matching option sets the displayed recipient. Every option,
        /// whatever its channel, is added to SecondaryOtpRecipients.
        /// </summary>
        private void ProcessVerificationOptions(ProductCreditCardAssociation association)
        {
            var options = association.VerificationOptions;
            foreach (var option in options)
            {
                if (option.Method == VerificationChannel.Email)
                {
                    YourEmail = option.Recipient;
                } 
                else if (option.Method == VerificationChannel.Sms)
                {
                    YourSmsNumber = option.Recipient;
                } 
                else if (option.Method == VerificationChannel.Landline)
                {
                    YourLandlineNumber = option.Recipient;
                }
                SecondaryOtpRecipients.Add(option);
            }
        }

        /// <summary>
        /// Shared by the activation-code and secondary-code steps; productId comes from the earlier
        /// association. Success moves one position: WaitingValidateCode (7) goes to Completed (8),
        /// and WaitingValidateSecondaryOtp (15) goes to CompletedSecondaryOtp (16).
        /// </summary>
        public async Task ActivateWaitingValidateCode(View view, string otp)
        {
            await TryRequestWithLoadingProgress(Api, async () =>
            {                
                var result = await Api.PostCreditCardVerificationAttempt(productId, otp);

                // Posted before the stale-step check, so the outcome is recorded even if the user
                // has moved on. The category carries the error name and the screen carries device
                // details.
                if (platformService != null && result != null)
                {
                    var Analytics = await api.PostMiActivity(new Activity()
                    {
                        Category = result?.Error?.ErrorName,
                        Screen = $"{nameof(RegistrationCardValidationViewModel)} : AppVersion-{platformService?.ApplicationVersion},Fingerprint-{platformService?.DeviceIdentifier},OSVersion-{platformService?.DeviceOSVersion},Platform-{platformService?.CurrentPlatformType.ToString()},DeviceModel-{platformService?.DeviceModel}",
                        Component = nameof(RegistrationCardValidationViewModel),
                        Action = nameof(ActivateWaitingValidateCode),
                    });
                }

                if ((int)view != CurrentViewIndex)
                {
                    return;
                }

                // Lockout error names are handled before the result body is read.
                if (result?.Error?.ErrorName == "AccountBlackListed")
                {
                    Messenger.Broadcast(OpenViewMessage.For<AccountLevelLockOutViewModel>());
                    return;
                }
                if (result?.Error?.ErrorName == "UserLocked")
                {
                    Messenger.Broadcast(OpenViewMessage.For<RegistrationMaxAttemptsPageViewModel>());
                    return;
                }

                var apiResult = result.TryGetResult();
                if (apiResult != null && apiResult.Status == VerificationStatus.Success)
                {
                    hasAutoActivatedCard = apiResult.CardAutoActivated;
                    await NextView();
                }
                else if (apiResult != null && (apiResult.Status == VerificationStatus.AccountLocked || apiResult.Status == VerificationStatus.MaxAttempts))
                {
                    if (platformService != null)
                    {
                        var Analytics = await api.PostMiActivity(new Activity()
                        {
                            Category = apiResult?.Status.ToString(),
                            Screen = $"{nameof(RegistrationCardValidationViewModel)} : AppVersion-{platformService?.ApplicationVersion},Fingerprint-{platformService?.DeviceIdentifier},OSVersion-{platformService?.DeviceOSVersion},Platform-{platformService?.CurrentPlatformType.ToString()},DeviceModel-{platformService?.DeviceModel}",
                            Component = nameof(RegistrationCardValidationViewModel),
                            Action = nameof(ActivateWaitingValidateCode),
                        });
                    }
                    Messenger.Broadcast(OpenViewMessage.For<RegistrationMaxAttemptsPageViewModel>());
                }
                else
                {
                    // On rejection the error flag is raised, which feeds both code-error flags.
                    // Default focus is switched off, and the wizard steps back one position to the
                    // entry step, e.g. WaitingValidateCode (7) to EnterActivationCode (6). The
                    // flag clears on the next edit, through the constructor's handler.
                    HasVerificationError = true;
                    ApplyDefaultFocus = false;
                    PreviousViewCommand.Execute(null);
                } });
        }

        /// <summary>
        /// Optionally revokes an existing user's older devices, then marks registration completed
        /// and refreshes login. Server popups, consents and a minimum display time follow, and then
        /// the next screen is chosen.
        /// </summary>
        public async Task ActivateCompleted(View view)
        {            
            if(FeatureExtension.IsEnabled(Feature.RegistrationDeviceLimit))
            {
                // For a user who is not new, older devices are revoked; if that succeeds, a
                // warning OTP tagged "unlinking" goes to PhoneNumber. Exceptions here are caught
                // so completion continues.
                try
                {
                    var userId = await security.Resolve().GetUserId();
                    var request = new NewUserRequest()
                    {
                        PhoneNumber = PhoneNumber,
                        UserId = userId
                    };

                    var isNewUser = await api.IsNewUser(request).TryGetResult();

                    if (!isNewUser)
                    {
                        var result = await api.RevokeUserOldDevices(new RevokeCredentials(userId, "", ""));

                        if (result.TryGetResult())
                        {
                            await security.Resolve().SendRegistrationWarningOTP(PhoneNumber, "unlinking");
                        }
                    }
                }
                catch (Exception e) { }
            }
          

            // The two calls run together, and the login refresh starts only after both finish.
            var markRegistration = security.Resolve().MarkRegistrationCompleted();
            var getProdId = api.GetSingleProductId();

            await Task.WhenAll(markRegistration, getProdId);
            await security.Resolve().RefreshLoginAsync();

            // Without a product id the method stops here and no further screen is opened.
            if (getProdId.Result == null)
            {
                return;
            }

            try
            {
                // Popup names from an OK response replace the build data's popup list; errors from
                // this call are caught and ignored.
                var popupResponse = await Api.GetPopupsToBeShown();
                if (popupResponse != null && popupResponse.StatusCode == (int)HttpStatusCode.OK)
                {
                    var popupNames = popupResponse.Response.PopupNames.ToList();
                    BuildData.Instance.UpdatePopupsFromServer(popupNames);
                }
            }
            catch (Exception e) { }

            var existingConsents = Api.GetCliPreferences(getProdId.Result);

            // The 1750 ms delay runs alongside the other calls, so this stage lasts at least 1.75
            // s even when they return quickly.
            await Task.WhenAll(
                existingConsents,
                PostMiActivity("RegistrationCompleted", "complete"),
                Task.Delay(1750));

            // The user has left this step during the waits, so no further screen is opened.
            if ((int)view != CurrentViewIndex)
            {
                return;
            }

	        // Priority: the consents screen (told whether the card auto-activated), then
	        // card-activated, then the statement or post-login routing below.
	        if (existingConsents.Result.TryGetResult().ShouldAskForPreferences())
            {
                Messenger.Broadcast(OpenViewMessage.For<RegistrationCLIConsentsViewModel>(x => x.HasAutoActivated = hasAutoActivatedCard));
            }
            else if (hasAutoActivatedCard)
            {
                Messenger.Broadcast(OpenViewMessage.For<CardActivatedViewModel>());
            }
            else
            {
                try
                {
                    // The && short-circuits, so the prompt endpoint is called only when the
                    // feature is on. The post-login message is fetched only when no statement
                    // prompt is due. An empty message leads to the account loading view.
                    bool showStatementsPreferencesPrompt = FeatureExtension.IsEnabled(Feature.StatementPreferences)
                                                           && (await api.GetStatementPreferencesPrompt()).TryGetResult().ShouldPromptForStatementPreferences;

                    string postLoginMessage = null;
                    if (!showStatementsPreferencesPrompt)
                    {
                        postLoginMessage = await postLoginMessageService.GetPostLoginMessage();
                    }

                    Messenger.Broadcast(
                        showStatementsPreferencesPrompt
                            ? OpenViewMessage.For<DigitalStatementConsentViewModel>()
                            : string.IsNullOrEmpty(postLoginMessage)
                                ? OpenViewMessage.For<PreAccountLoadingViewModel>()
                                : OpenViewMessage.For<PostLoginMessageInfoViewModel>(vm => vm.Html = postLoginMessage));
                }
                catch (Exception exception)
                {
                    // Any failure in this routing is tracked with its message and falls back to
                    // the account loading view.
                    Messenger.Broadcast(new TrackEventMessage("UIAction", "ShowStatementsPreferencesPrompt", $"Error: '{exception.Message}'"));
                    Messenger.Broadcast(OpenViewMessage.For<PreAccountLoadingViewModel>());
                }
            }
        }

        /// <summary>
        /// Null until card association sets it; sent by both the code verification request and the
        /// secondary-channel request.
        /// </summary>
        string productId;
        public VerificationChannel activationCodeType;
        private string yourSmsNumber;
        private string yourEmail;
        private string yourLandlineNumber;

        /// <summary>
        /// Only the listed steps are tracked; any other step returns without tracking. The page
        /// name is "Registration" plus the location, e.g. ScanCard gives "RegistrationScanCard".
        /// The tracking message and the activity post are sent together.
        /// </summary>
        private async Task TrackView(View view)
        {
            string pageLocation = string.Empty;
            switch (view)
            {
                case View.ManuallyEnterCard:
                    pageLocation = "ManuallyEnterCard";
                    break;
                case View.ScanCard:
                    pageLocation = "ScanCard";
                    break;
                case View.DetailsDoNotMatch:
                    pageLocation = "CardValidationDetailsDoNotMatch";
                    break;
                case View.EnterActivationCode:
                    pageLocation = "CardValidationEnterActivationCode";
                    break;
                case View.Completed:
                    pageLocation = "Completed";
                    break;
                case View.NewDeviceRegistration:
                    pageLocation = "NewDeviceRegistration";
                    break;
                case View.SMSVerification:
                    pageLocation = "SMSVerification";
                    break;
                case View.PrimaryOtpNumberNotTrusted:
                    pageLocation = "CardValidationPrimaryOtpNumberNotTrusted";
                    break;
                case View.SecondaryOtpChoice:
                    pageLocation = "CardValidationSecondaryOtpChoice";
                    break;
                case View.EnterSecondaryOtp:
                    pageLocation = "CardValidationEnterSecondaryOtp";
                    break;
                default:
                    return;
            }
            var pageName = "Registration" + pageLocation;
            await Task.WhenAll(Messenger.BroadcastAsync(new TrackViewMessage(pageName)), PostMiActivity(pageName, "show"));
        }

        /// <summary>
        /// Back is allowed only from the steps listed here.
        /// </summary>
        public override bool CanGoBack => CurrentViewIndex == (int)View.EnterActivationCode ||
                                          CurrentViewIndex == (int)View.DateOfBirthEntry ||
                                          CurrentViewIndex == (int)View.EnterSecondaryOtp ||
                                          CurrentViewIndex == (int)View.NewDeviceRegistration ||
                                          CurrentViewIndex == (int)View.SMSVerification;

        private bool IsCompleted => CurrentViewIndex == (int)View.Completed;

        public int Progress
        {
            // Only Completed reports 3; every other step, CompletedSecondaryOtp included, reports
            // 2.
            get { return IsCompleted ? 3 : 2; }
        }
        /// <summary>
        /// Each read of these command properties builds a new command. This one moves from
        /// ManuallyEnterCard (0) to DateOfBirthEntry (1) only when DetailsAreValid, and otherwise
        /// does nothing.
        /// </summary>
        public ICommand EnterCardNextCommand => new AsyncCommand(async obj =>
        {
            if (DetailsAreValid)
            {
                await Task.WhenAll(PostMiActivity("EnterCardNextButton"), NextView());
            }
        });

        /// <summary>
        /// PreviousView(2) from ScanCard returns to ManuallyEnterCard after the reader is hidden.
        /// </summary>
        public ICommand CancelCardScanCommand => new AsyncCommand(async (object obj) =>
        {
            ShowCardReader = false;
            ApplyDefaultFocus = true;
            
            await Task.WhenAll(PostMiActivity("CancelCardScanButton"), PreviousView(2));
        });

        /// <summary>
        /// Re-arms the polling flag and creates a fresh token source, because a back from
        /// SMSVerification clears the flag and cancels the old source. It then moves
        /// NewDeviceRegistration (10) to SMSVerification (11), where NextView starts the polling.
        /// </summary>
        public ICommand ContinueCommand => new LockingAsyncCommand(_ =>
        {
            canContinue = true;
            cancellationTokenSource = new CancellationTokenSource();
            return Task.WhenAll(
                this.Messenger.BroadcastAsync(new TrackEventMessage("UIAction", "NewDeviceRegistrationPageContinueButton")),
                this.api.PostMiActivity(new Activity
                {
                    Category = "Registration",
                    Screen = "NewDeviceRegistrationPage",
                    Component = "ContinueButton",
                    Action = "Click"
                }),
                this.NextView());
        });

        public ICommand CloseCommand => new LockingAsyncCommand(async x =>
        {
            await PostMiActivity("CloseButton", "Click");
            await Messenger.BroadcastAsync(OpenViewMessage.For<WelcomeViewModel>());
        });

        /// <summary>
        /// Each flag is true once the matching formatted recipient has been stored.
        /// </summary>
        public bool HasValidationSmsNumber => !string.IsNullOrWhiteSpace(YourSmsNumber);
        public bool HasValidationEmail => !string.IsNullOrWhiteSpace(YourEmail);
        public bool HasValidationLandlineNumber => !string.IsNullOrWhiteSpace(YourLandlineNumber);

        public ICommand DobCompleteCommand => new AsyncCommand(async _ =>
        {
            // Moves two positions, from DateOfBirthEntry (1) to WaitingSendCardDetails (3), which
            // starts card association.
            await Task.WhenAll(PostMiActivity("DobNextButton"), NextView(2));
        });

        /// <summary>
        /// Moves from EnterActivationCode (6) to WaitingValidateCode (7), which sends the code.
        /// </summary>
        public ICommand ActivationCodeNextCommand => new AsyncCommand(async _ =>
        {
            if (ActivationCodeCanContinue)
            {
                await PostMiActivity("ActivationCodeNextButton");
                NextViewCommand.Execute(null);
            }
        });


        public ICommand ActivateSmsNextCommand => new AsyncCommand(async _ =>
        {
            await PostMiActivity("ActivateSmsNextButton");
            // These three commands differ only in the channel stored before advancing.
            ActivationCodeType = VerificationChannel.Sms;
            NextViewCommand.Execute(null);
        });

        public ICommand ActivateEmailNextCommand => new AsyncCommand(async _ =>
        {
            await PostMiActivity("ActivateEmailNextButton");
            ActivationCodeType = VerificationChannel.Email;
            NextViewCommand.Execute(null);
        });

        public ICommand ActivateLandlineNextCommand => new AsyncCommand(async _ =>
        {
            await PostMiActivity("ActivateLandlineNextButton");
            ActivationCodeType = VerificationChannel.Landline;
            NextViewCommand.Execute(null);
        });

        public VerificationChannel ActivationCodeType
        {
            get => activationCodeType;
            set => SetEnumProperty(ref activationCodeType, value);
        }

        public string YourSmsNumber
        {
            get => yourSmsNumber;
            set
            {
                // Blank input is stored as an empty string, so HasValidationSmsNumber becomes
                // false. Otherwise the value goes through the localized template, and both
                // properties are announced. The email and landline setters follow the same rule.
                var result = string.IsNullOrWhiteSpace(value) ? string.Empty : string.Format(Strings.RegistrationYourSmsNumber, value);
                SetProperty(ref yourSmsNumber, result, nameof(YourSmsNumber), nameof(HasValidationSmsNumber));
            }
        }

        public string YourEmail
        {
            get => yourEmail;
            set
            {
                var result = string.IsNullOrWhiteSpace(value) ? string.Empty : string.Format(Strings.RegistrationYourEmail, value);
                SetProperty(ref yourEmail, result, nameof(YourEmail), nameof(HasValidationEmail));
            }
        }

        public string YourLandlineNumber
        {
            get => yourLandlineNumber;
            set
            {
                var result = string.IsNullOrWhiteSpace(value) ? string.Empty : string.Format(Strings.RegistrationYourLandlineNumber, value);
                SetProperty(ref yourLandlineNumber, result, nameof(YourLandlineNumber), nameof(HasValidationLandlineNumber));
            }
        }

        private bool hasVerificationError;
        /// <summary>
        /// Raised by a rejected code and cleared by the next edit of either code.
        /// </summary>
        public bool HasVerificationError
        {
            get => hasVerificationError;
            set => SetProperty(ref hasVerificationError, value);
        }

        private bool hasAutoActivatedCard;
        /// <summary>
        /// Set by a Created association response or a successful verification; read when routing
        /// after completion.
        /// </summary>
        public bool HasAutoActivatedCard => hasAutoActivatedCard;

        public override string AutoTrackedScreenName => "RegistrationCardValidation";

        /// <summary>
        /// Dials the call-centre number from BuildData constants after posting the tap.
        /// </summary>
        public ICommand CallLanmerixCommand => new LockingAsyncCommand(async _ =>
        {
            await PostMiActivity("CallLanmerixButton");
            platformService.OpenTelephoneNumber(BuildData.Instance.Constants.CallCentreNumber);
        });

        public ICommand CallChargesCommand => new LockingAsyncCommand(async _ =>
        {
            // Opens the terms of use at the contact details section.
            await Task.WhenAll(PostMiActivity("CallChargesLink"),
                Messenger.BroadcastAsync(OpenViewMessage.For<TermsOfUseViewModel>(x => x.Section = "contact_details")));
        });

        public VerificationOption ChosenVerificationOption
        {
            get => chosenVerificationOption;
            set => SetProperty(ref chosenVerificationOption, value);
        }
        private VerificationOption chosenVerificationOption;

        /// <summary>
        /// Set to the server's VerificationCodeLength on an OK association and to 6 on the other
        /// path; IsSecondaryOtpValid compares against it.
        /// </summary>
        public int SecondaryOtpLength { get => secondaryOtpLength; set => SetProperty(ref secondaryOtpLength, value); }

        private int secondaryOtpLength;

        /// <summary>
        /// The parameter is cast to VerificationOption and stored, so WaitingSecondaryOtpChoice can
        /// send it. It then moves SecondaryOtpChoice (12) to WaitingSecondaryOtpChoice (13).
        /// </summary>
        public ICommand SecondaryOtpChoiceNextCommand => new AsyncCommand(async cmdParameter =>
        {
            ChosenVerificationOption = (VerificationOption)cmdParameter;
            await PostMiActivity("SecondaryOtpChoiceNextButton", "click", ChosenVerificationOption.Method.ToString());
            NextViewCommand.Execute(null);
        });

        /// <summary>
        /// Tracks the chosen channel, then asks the server to send a code to that recipient for
        /// productId. Success moves on to EnterSecondaryOtp (14); failure steps back to
        /// SecondaryOtpChoice (12).
        /// </summary>
        public async Task ActivateWaitingSecondaryOtpChoice(View view)
        {
            switch (ChosenVerificationOption.Method)
            {
                case VerificationChannel.Sms:
                    Messenger.Broadcast(new TrackEventMessage("UIAction", "RegistrationCardValidationSmsMessage"));
                    break;
                case VerificationChannel.Email:
                    Messenger.Broadcast(new TrackEventMessage("UIAction", "RegistrationCardValidationEmailMessage"));
                    break;
                case VerificationChannel.Landline:
                    Messenger.Broadcast(new TrackEventMessage("UIAction", "RegistrationCardValidationLandlineMessage"));
                    break;
            }

            VerificationChoice choice = new VerificationChoice() { 
                Method = ChosenVerificationOption.Method, 
                Recipient = ChosenVerificationOption.Recipient 
            };

            var requestSucceeded = await Api.PostRequestCreditCardVerificationV2(productId, choice);
            if ((int)view != CurrentViewIndex)
            {
                return;
            }

            if (requestSucceeded)
            {
                await NextView();
                return;
            }

            PreviousViewCommand.Execute(null);
        }

        /// <summary>
        /// base.PreviousView steps EnterSecondaryOtp (14) back to WaitingSecondaryOtpChoice (13).
        /// Going back does not pass through the NextView override, so the resend request is started
        /// directly here.
        /// </summary>
        public ICommand ResendSecondaryOtpCommand => new LockingAsyncCommand(async _ =>
        {
            await base.PreviousView();
            var viewToActivate = (View)CurrentViewIndex;
            await ActivateWaitingSecondaryOtpChoice(viewToActivate);
        });

        public string SecondaryOtp { get => secondaryOtp; set => SetProperty(ref secondaryOtp, value); }
        private string secondaryOtp;

        /// <summary>
        /// The code must be non-empty, exactly SecondaryOtpLength characters long and match
        /// digitsRegex. With a length of 6, "12345" fails the length check.
        /// </summary>
        public bool IsSecondaryOtpValid()
        {
            if(string.IsNullOrEmpty(SecondaryOtp))
            {
                return false;
            }

            if (SecondaryOtp.Length != SecondaryOtpLength)
            {
                return false;
            }

            if (!digitsRegex.IsMatch(SecondaryOtp))
            {
                return false;
            }

            return true;
        }

        public bool SecondaryOtpCanContinue => IsSecondaryOtpValid();
        public bool SecondaryOtpHasError => !IsSecondaryOtpValid() || HasVerificationError;
        public bool IsSecondaryOtpEmpty => string.IsNullOrEmpty(SecondaryOtp);

        public ICommand SecondaryOtpNextCommand => new AsyncCommand(async _ =>
        {
            // Moves EnterSecondaryOtp (14) to WaitingValidateSecondaryOtp (15), which sends
            // SecondaryOtp.
            if (SecondaryOtpCanContinue)
            {
                await PostMiActivity("SecondaryOtpNextButton");
                NextViewCommand.Execute(null);
            }
        });

        /// <summary>
        /// Filled only on the path where the primary code must go to the trusted number.
        /// </summary>
        public string NonTrustedMobileMessage 
        {
            get => nonTrustedMobileMessage; 
            set => SetProperty(ref nonTrustedMobileMessage, value);
        }
        string nonTrustedMobileMessage;
        string maskedTrustedNumber;
        /// <summary>
        /// Reopens phone number entry with the phone field emptied and the masked trusted number in
        /// the placeholder. HistoryAction.ClearAll is set on the message.
        /// </summary>
        public ICommand TryAgainCommand => new LockingAsyncCommand(async _ =>
        {
            await PostMiActivity("TryAgainButton");
            var message = OpenViewMessage.For<RegistrationActivateViewModel>(
                        vm => {
                            vm.PhoneNumber = string.Empty;
                            vm.MobileNumberPlaceHolder = Strings.RegistrationPhoneNumber + " (" + maskedTrustedNumber + ")";
                            vm.HistoryCleared = true;
                            });
            message.HistoryAction = HistoryAction.ClearAll;
            await Messenger.BroadcastAsync(message);
        });

        /// <summary>
        /// Starts true. It is switched off before the camera scan, the primary-number jump and a
        /// failed verification. Code edits and a finished scan switch it back on.
        /// </summary>
        bool applyDefaultFocus = true;
        public bool ApplyDefaultFocus
        {
            get => applyDefaultFocus;
            set => SetProperty(ref applyDefaultFocus, value);
        }

        /// <summary>
        /// Every activity from this helper carries the "Registration" category and this view
        /// model's tracked screen name; description defaults to empty.
        /// </summary>
        private async Task PostMiActivity(string component, string action = "click", string description = "")
        {
            await api.PostMiActivity(new Activity()
            {
                Category = "Registration",
                Screen = AutoTrackedScreenName,
                Component = component,
                Action = action,
                Description = description,
            });
        }
    }
}
