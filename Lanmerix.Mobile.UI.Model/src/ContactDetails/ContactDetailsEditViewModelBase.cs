/*
 * Shared logic for editing a single contact detail. Each subclass maps UnderlyingValue onto one
 * field of ContactDetails and supplies the validation. InitAsync must run first: it captures
 * OriginalValue, clears EditedValue and ties the computed state properties to EditedValue.
 * UpdateCommand writes the edit back and submits it, then navigates only on success. The promo
 * flow takes a separate success path that also reports a popup and broadcasts the updated mobile
 * number and email.
 */
using System.Threading.Tasks;
using System.Windows.Input;

using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Domain;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ContactDetails
{
    public abstract class ContactDetailsEditViewModelBase : ContactDetailsViewModelBase
    {
        private string _editedValue;
        
        /// <summary>
        /// These are appended to AutoTrackedScreenName to form event names, for example
        /// "ContactDetailsEditEmail" + "SubmitButton".
        /// </summary>
        protected const string SubmitButtonName = "SubmitButton";
        protected const string DeleteButtonName = "DeleteButton";

        public abstract string PageTitle { get; }
        public abstract string Description { get; }
        public abstract string Title { get; }
        public abstract string Placeholder { get; }
        public abstract string ErrorPlaceholder { get; }
        public abstract bool CanDelete { get; }
        public abstract string UnderlyingValue { get; set; }

        protected abstract bool IsEditedValueValid();
        public abstract ICommand DeleteCommand { get; }

        protected ContactDetailsEditViewModelBase(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api) { }
        
        public override async Task InitAsync()
        {
            await base.InitAsync();

            // Each property below is computed from EditedValue and has no backing field, so each
            // is tied to EditedValue's change event.
            ForwardChangeEvent(nameof(EditedValue), nameof(HasError));
            ForwardChangeEvent(nameof(EditedValue), nameof(IsPristine));
            ForwardChangeEvent(nameof(EditedValue), nameof(UpdateCommandEnabled));
            ForwardChangeEvent(nameof(EditedValue), nameof(DefaultPlaceholder));
            ForwardChangeEvent(nameof(EditedValue), nameof(ErrorPlaceholder));
            ForwardChangeEvent(nameof(EditedValue), nameof(CanDelete));

            // The value is captured before any edit, so OriginalValue keeps the old value after
            // UpdateCommand overwrites UnderlyingValue.
            OriginalValue = UnderlyingValue;
            EditedValue = null;
            // The change is raised explicitly, so views refresh even when EditedValue was already
            // null.
            OnPropertyChanged(nameof(EditedValue));
        }
        
        /// <summary>
        /// While nothing is typed, the placeholder shows the current value. Once the user types, it
        /// becomes empty.
        /// </summary>
        public string DefaultPlaceholder => IsPristine ? OriginalValue : string.Empty;
        /// <summary>
        /// Empty input counts as an error, so the error state is on until something valid is typed.
        /// </summary>
        public bool HasError => IsPristine || !IsEditedValueValid();
        public bool IsPristine => string.IsNullOrEmpty(EditedValue);
        /// <summary>
        /// For example, EditedValue "" gives false because it is pristine, and a value that fails
        /// the validator also gives false.
        /// </summary>
        public bool UpdateCommandEnabled => !IsPristine && IsEditedValueValid();
        
        public bool IsByNmaPromo { get; set; }

        public string OriginalValue { get; protected set; }

        public string EditedValue
        {
            get => _editedValue;
            set => SetProperty(ref _editedValue, value);
        }

        public ICommand UpdateCommand => new LockingAsyncCommand(async _ =>
        {
            // The edit goes into the shared ContactDetails before submitting. If the submit fails,
            // nothing navigates.
            UnderlyingValue = EditedValue;
            
            if (await SubmitData())
            {
                if (!IsByNmaPromo)
                {
                    await Task.WhenAll(
                        Messenger.BroadcastAsync(new PopViewMessage()),
                        Messenger.BroadcastAsync(new TrackEventMessage("UIAction", AutoTrackedScreenName + SubmitButtonName)),
                        PostMiActivity(AutoTrackedScreenName, SubmitButtonName, "Click")
                    );
                }
                else
                {
                    // In the promo flow, the popup entry is removed locally first. The popup-shown
                    // report, the mobile and email broadcast, the closing of two pages and the
                    // activity post then all run together.
                    BuildData.Instance.RemovePopup("NMA_ContactUpdate");
                    await Task.WhenAll(
                        Api.DidShowPopup(new DidShowPopupRequest() {PopupName = "NMA_ContactUpdate"}),
                        Messenger.BroadcastAsync(new NmaPopUpData() {MobileNumber = ContactDetails.MobileNumber,Email = ContactDetails.EmailAddress}),
                        Messenger.BroadcastAsync(new RemovePreviousPageMessage()),
                        Messenger.BroadcastAsync(new PopViewMessage()),
                        Api.PostMiActivity(new Activity()
                        {
                            Category = "NMA_S1",
                            Screen = "ContactsPopUpScreen",
                            Component = "UpdateCTA",
                            Action = "Click"
                        })
                    );
                }
            }
        });
        
        public ICommand BackCommand => new LockingAsyncCommand(async _ =>
        {
            await Task.WhenAll(
                Messenger.BroadcastAsync(new PopViewMessage()),
                Messenger.BroadcastAsync(new TrackEventMessage("UIAction",  "ContactDetailsEditBackButton")),
                PostMiActivity("ContactDetailsEdit", "BackButton", "Click")
            );
        });
    }
}
