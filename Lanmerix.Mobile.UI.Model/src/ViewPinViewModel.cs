/*
 * Gets the card PIN from the API encrypted with the app's RSA public key and decrypts it when the
 * screen appears, while the four digit properties show dots. Show calls AddCacheLock and, if that
 * succeeds, spreads the decrypted digits over PinOne to PinFour and starts a timer that calls
 * Hide. Hide masks the digits again and calls RemoveCacheLock when the lock was taken.
 * isInProgress keeps a second Show from running before Hide, and BackCommand pops a number of
 * pages that depends on PreviousPageCount.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using Timer = System.Timers.Timer;
using System.Windows.Input;

using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Domain.ViewPin;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model {
    public class ViewPinViewModel : FullPageDialogViewModel {
        private readonly ILanmerixApi api;
        private readonly IRSACryptoService rsaCryptoService;

        private string pin;
        private bool isInProgress;
        private bool isLocked;
        private string pinOne;
        private string pinTwo;
        private string pinThree;
        private string pinFour;

        public override async Task OnAppearingAsync()
        {
            await base.OnAppearingAsync();
            try
            {
                await PostMiActivity("Screen", "Show", "ViewPIN");
                var clientPublicKey = await rsaCryptoService.GetPublicKey();
                // The server encrypts the PIN with the public key just obtained, so only the
                // private key held by rsaCryptoService can decrypt it on the next lines.
                var encryptedPinResponse = (await api.GetEncryptedPin(new GetEncryptedRequest { AppPublicKey = clientPublicKey })).TryGetResult();
                var encryptedPin = encryptedPinResponse.EncryptedPin;
                this.pin = await rsaCryptoService.Decrypt(encryptedPin);
                // IsLoading is cleared on success and on failure alike; after a failure pin stays
                // null and Show returns at its empty check.
                IsLoading = false;
            }
            catch
            {
                IsLoading = false;
            }
        }

        public int PreviousPageCount { get; set; }
        /// <summary>
        /// All broadcasts start together through Task.WhenAll. For example, PreviousPageCount 0
        /// removes one previous page and pops this one, 1 removes two, and any other value,
        /// including a negative one, removes three.
        /// </summary>
        public ICommand BackCommand =>
            new LockingAsyncCommand(async _ => {
                if (PreviousPageCount == 0)
                {
                    await Task.WhenAll(
                    Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
                    Messenger.BroadcastAsync(new PopViewMessage())
                    );
                }
                else if (PreviousPageCount == 1)
                {
                    await Task.WhenAll(
                    Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
                    Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
                    Messenger.BroadcastAsync(new PopViewMessage())
                    );
                }
                else
                {
                    await Task.WhenAll(
                    Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
                    Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
                    Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
                    Messenger.BroadcastAsync(new PopViewMessage())
                    );
                }
            });
        public ViewPinViewModel(IMessengerHub messenger, ILanmerixApi api, IRSACryptoService rsaCryptoService)
            : base(messenger)
        {
            // Stays true until OnAppearingAsync has fetched or failed to fetch the PIN.
            IsLoading = true;
            this.api = api;
            this.rsaCryptoService = rsaCryptoService;
            // The digits start masked; SetPinValue reads indices 0 to 3, so any array passed to it
            // needs at least four characters.
            SetPinValue("....".ToCharArray());
        }

        public async Task Show()
        {
          
            // The flag is set before the first await, so a Show call made while this one awaits
            // returns at once; only Hide clears it.
            if (isInProgress)
                return;
            isInProgress = true;

            if (string.IsNullOrEmpty(pin))
                return;

            // A false result from AddCacheLock leaves the digits masked.
            if (!await CanShowPin())
                return;

            if (!isInProgress)
                return;

            // Tells Hide that AddCacheLock succeeded, so RemoveCacheLock is called only in that
            // case.
            isLocked = true;

            // A PIN longer than four characters shows only its first four.
            var pinArr = pin.ToCharArray();
            SetPinValue(pinArr);

            // Set max 29 seconds for display
            var timer = new Timer();
            // System.Timers.Timer fires on a thread-pool thread and repeats by default, so Stop
            // after Hide keeps it from firing every 29 seconds.
            timer.Elapsed +=
              async (x, y) => {
                  await Hide();
                  timer.Stop();
              };
            timer.Interval = 29_000;
            timer.Start();

            // The two activity posts are not awaited by Show; the second is posted when the task
            // that posts the first completes.
            Task.Run(() => { PostMiActivity("TapAndHoldToViewPINButton"); })
                .GetAwaiter()
                .OnCompleted(() => {
                    PostMiActivity("PINSuccessful_Screen", "Show", "ViewPIN");
                });
        }

        public async Task Hide()
        {
            // The digits are masked before the network call, so they disappear even while
            // RemoveCacheLock is pending.
            SetPinValue("....".ToCharArray());

            if (isLocked) {
                await RemoveCache();
            }
      
            isInProgress = false;
            SetPinValue("....".ToCharArray());
        }

        public string PinOne
        {
            get => pinOne;
            set => SetProperty(ref pinOne, value);
        }

        public string PinTwo
        {
            get => pinTwo;
            set => SetProperty(ref pinTwo, value);
        }

        public string PinThree
        {
            get => pinThree;
            set => SetProperty(ref pinThree, value);
        }

        public string PinFour
        {
            get => pinFour;
            set => SetProperty(ref pinFour, value);
        }

        /// <summary>
        /// Copies one character into each of the four bound properties, each of which raises its
        /// own change notification through SetProperty.
        /// </summary>
        private void SetPinValue(char[] pin)
        {
            PinOne = pin[0].ToString();
            PinTwo = pin[1].ToString();
            PinThree = pin[2].ToString();
            PinFour = pin[3].ToString();
        }

        /// <summary>
        /// Screen is always ViewPIN; for example PostMiActivity("TapAndHoldToViewPINButton") sends
        /// Action Click and Category ViewPIN.
        /// </summary>
        private async Task PostMiActivity(string component, string action = "Click", string category = "ViewPIN") =>
        await TryRequest(api, async() => {
            await api.PostMiActivity(new Activity { Category= category, Screen= "ViewPIN", Component = component, Action = action });
        }, null);

        private async Task<bool> CanShowPin()
        {
            var result = (await api.AddCacheLock()).TryGetResult();
            // Whatever AddCacheLock returns is turned into a bool here, and Show uses it to decide
            // whether to reveal the digits.
            return Convert.ToBoolean(result);
        }


        private async Task RemoveCache()
        {
           await api.RemoveCacheLock();
        }
    }
}
