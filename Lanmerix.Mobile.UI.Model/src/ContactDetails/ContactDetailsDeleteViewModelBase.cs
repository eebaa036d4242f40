/*
 * Confirm-delete screens for one contact detail build on this base, which holds the text shown for
 * the detail and three commands. Delete calls the subclass's SetContactDetails to clear its field
 * and then the inherited SubmitData. It navigates away only when SubmitData reports success. Keep
 * and delete both close the previous page before popping this one, while back pops only this view.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

using Lanmerix.Mobile.Common;
using Lanmerix.Mobile.Common.Network;

namespace Lanmerix.Mobile.UI.Model.ContactDetails
{
    public abstract class ContactDetailsDeleteViewModelBase : ContactDetailsViewModelBase
    {
        private string _contactDetailText;
        
        public abstract string HeadingText { get; }
        public abstract string DescriptionText { get; }
        public abstract string TitleText { get; }
        
        public abstract void SetContactDetails();
        
        protected ContactDetailsDeleteViewModelBase(IMessengerHub messenger, ILanmerixApi api) : base(messenger, api) { }

        public string ContactDetailText
        {
            get => _contactDetailText;
            set => SetProperty(ref _contactDetailText, value);
        }
        
        /// <summary>
        /// Being expression-bodied, each read of this property builds a new LockingAsyncCommand.
        /// The previous page is removed first and awaited, so that removal finishes before the pop
        /// and tracking start together.
        /// </summary>
        public ICommand KeepNumberCommand => new LockingAsyncCommand(async _ =>
        {
            await Messenger.BroadcastAsync(new RemovePreviousPageMessage());
            await Task.WhenAll(
                Messenger.BroadcastAsync(new PopViewMessage()),
                Messenger.BroadcastAsync(new TrackEventMessage("UIAction",  "ContactDetailsDeleteKeepNumberButton")),
                PostMiActivity("ContactDetailsDelete", "ContactDetailsDeleteKeepNumberButton", "Click")
            );
        });

        public ICommand DeleteNumberCommand => new LockingAsyncCommand(async _ =>
        {
            // The field must be cleared before SubmitData so the submitted data no longer holds
            // it. If the submit fails, nothing navigates and the screen stays open.
            SetContactDetails();

            if (await SubmitData())
            {
                await Messenger.BroadcastAsync(new RemovePreviousPageMessage());
                await Task.WhenAll(
                    Messenger.BroadcastAsync(new PopViewMessage()),
                    Messenger.BroadcastAsync(new TrackEventMessage("UIAction",  "ContactDetailsDeleteNumberButton")),
                    PostMiActivity("ContactDetailsDelete", "ContactDetailsDeleteNumberButton", "Click")
                );
            }
        });

        /// <summary>
        /// Unlike keep and delete, this leaves the previous page in place and pops only this view.
        /// </summary>
        public ICommand BackCommand => new LockingAsyncCommand(_ =>
        {
            return Task.WhenAll(
                Messenger.BroadcastAsync(new PopViewMessage()),
                Messenger.BroadcastAsync(new TrackEventMessage("UIAction",  "ContactDetailsDeleteBackButton")),
                PostMiActivity("ContactDetailsDelete", "BackButton", "Click")
            );
        });
        
        public override string AutoTrackedScreenName => "ContactDetailsDelete";
    }
}
