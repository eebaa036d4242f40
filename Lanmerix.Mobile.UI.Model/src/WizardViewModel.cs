/*
 * Gives multi-step pages their navigation. The non-generic class passes navigation calls to an
 * IWizardNavigator set by the view through SetNavigator, runs them one at a time behind an
 * AsyncLock, and records whether a subscreen or sleeve is shown. The generic class builds its step
 * list from the values of the enum TStep. NextCommand and PreviousCommand move through that list:
 * a shown sleeve is popped first, the last step calls OnWizardFinished, and the first step pops
 * the whole page.
 */
using System;
using System.Threading.Tasks;
using System.Linq;

using Lanmerix.Mobile.Common;
using Feature = Lanmerix.Mobile.Common.Feature;
using System.Windows.Input;

namespace Lanmerix.Mobile.UI.Model
{
    public abstract class WizardViewModel : PageViewModelBase, IPageViewModel
    {
        private IWizardNavigator navigator;
        /// <summary>
        /// Each navigation method returns at once if the lock is already held, so taps during a
        /// transition are dropped, not queued.
        /// </summary>
        private AsyncLock navigationLock = new AsyncLock();

        public WizardViewModel(IMessengerHub messenger)
            : base(messenger)
        {
        }

        public void SetNavigator(IWizardNavigator navigator)
        {
            this.navigator = navigator;
        }

        public ICommand ShowSubscreenCommand => new LockingAsyncCommand(subscreen => ShowSubscreen(subscreen));

        public async Task ShowSubscreen(Object subscreen)
        {
            if (navigationLock.IsLocked) {
                return;
            }
            using(await navigationLock.LockAsync()) {
                if(subscreen == null) {
                    // Thrown inside the using block, so the lock is released before the exception
                    // leaves.
                    throw new ArgumentNullException(nameof(subscreen));
                }
                // Checked before the flag changes, so IsInSubscreen stays as it was when no
                // navigator is set.
                ThrowIfNavigatorNull();
                IsInSubscreen = true;
                await navigator.ShowSubscreen(subscreen);
            }
        }

        public ICommand PopSubscreenCommand => new AsyncCommand(_ => PopSubscreen());

        public async Task PopSubscreen()
        {
            if (navigationLock.IsLocked)
            {
                return;
            }
            using(await navigationLock.LockAsync()) {
                ThrowIfNavigatorNull();
                IsInSubscreen = false;
                await navigator.PopSubscreen();
            }
        }

        protected bool IsInSubscreen {get; private set;}
        protected bool IsInSleeve {get; private set;}

        protected async Task GotoStep<T>(T step) {
            if(navigationLock.IsLocked) {
                return;
            }
            using(await navigationLock.LockAsync()) {
               ThrowIfNavigatorNull();
               await navigator.GotoStep(step);
               // OnGoto runs inside the held lock, so a GotoStep call made from an override
               // returns at the IsLocked check.
               await this.OnGoto(step);
            }
        }

        protected virtual Task OnGoto<T>(T step) {
            return Task.CompletedTask;
        }

        protected async Task ShowInSleeveImpl<T>(T step) {
            if(navigationLock.IsLocked) {
                return;
            }
            using(await navigationLock.LockAsync()) {
               ThrowIfNavigatorNull();
               IsInSleeve = true;
               await navigator.ShowStepInSleeve(step);
            }
        }

        protected async Task PopSleeve() {
            if(navigationLock.IsLocked) {
                return;
            }
            using(await navigationLock.LockAsync()) {
                IsInSleeve = false;
                await navigator.PopSleeve();
            }
        }

        private void ThrowIfNavigatorNull()
        {
            if (navigator == null)
            {
                throw new NullReferenceException("View must call SetNavigator");
            }
        }

        public abstract ICommand NextCommand { get; }
        public abstract ICommand PreviousCommand { get; }

        public abstract int PageCount { get; }
        public abstract void OnWizardFinished();
    }

    public abstract class WizardViewModel<TStep> : WizardViewModel
    {
        private TStep currentStep;
        private int currentPageIndex;

        public virtual bool CanGoBack => true;
        public virtual bool CanContinue => true;
        public virtual System.Collections.Generic.IEnumerable<string> CanContinueProperties => Enumerable.Empty<string>();

        /// <summary>
        /// Enum.GetValues orders values by their underlying numbers, and a TStep that is not an
        /// enum throws ArgumentException here.
        /// </summary>
        private TStep[] steps = Enum.GetValues(typeof(TStep)).Cast<TStep>().ToArray();

        public WizardViewModel(IMessengerHub messenger)
            : base(messenger)
        {
            // Starts on the first step; an enum with no members makes First throw
            // InvalidOperationException.
            CurrentStep = steps.First();
        }

        public TStep CurrentStep
        {
            get => currentStep;
            set
            {
                // The index is taken from the step array; for example, with steps Name, Address,
                // Confirm, setting Address gives index 1, so NextStep is Confirm.
                CurrentPageIndex = Array.IndexOf(steps, value);
                SetEnumProperty(ref currentStep, value);
            }
        }

        public Task Goto(TStep step)
        {
            CurrentStep = step;
            return GotoStep(step);
        }

        private async Task GotoNext()
        {
            // While a sleeve is shown, Next only pops it and the current step stays the same.
            if(IsInSleeve) {
                await PopSleeve();
                return;
            }

            if (IsOnLastStep)
            {
                OnWizardFinished();
                return;
            }

            await Goto(NextStep);
        }

        private async Task GotoPrevious()
        {
            if (IsOnFirstStep)
            {
                // Previous on the first step leaves the whole wizard page.
                Messenger.Broadcast(new PopViewMessage());
                return;
            }

            await Goto(PreviousStep);
        }

        public override ICommand NextCommand => new LockingAsyncCommand(_ => GotoNext());
        public override ICommand PreviousCommand => new LockingAsyncCommand(_ => GotoPrevious());

        /// <summary>
        /// The command parameter is cast to TStep, so a parameter of another type throws
        /// InvalidCastException.
        /// </summary>
        public ICommand PushStepCommand => new LockingAsyncCommand(step => ShowInSleeve((TStep)step));

        public Task ShowInSleeve(TStep step) => ShowInSleeveImpl(step);

        public int CurrentPageIndex {
            get => currentPageIndex;
            private set => SetProperty(ref currentPageIndex, value);
        }

        public override int PageCount => steps.Length;

        private bool IsOnFirstStep => CurrentStep.Equals(steps.First());
        private bool IsOnLastStep => CurrentStep.Equals(steps.Last());

        /// <summary>
        /// GotoNext and GotoPrevious reach these only after the last-step and first-step checks.
        /// </summary>
        private TStep NextStep => steps[CurrentPageIndex + 1];
        private TStep PreviousStep => steps[CurrentPageIndex - 1];
    }
}
