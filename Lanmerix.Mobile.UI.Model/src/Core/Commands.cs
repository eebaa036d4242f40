/*
 * Three ICommand implementations for view-model buttons. DelegateCommand runs a synchronous action
 * gated by an optional predicate, AsyncCommand starts a task on every Execute, and
 * LockingAsyncCommand drops Execute calls while its own previous run is unfinished. Only
 * DelegateCommand raises CanExecuteChanged, through RaiseCanExecuteChanged.
 */
using System.Windows.Input;

namespace Lanmerix.Mobile.UI.Model
{
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Func<object, bool> canExecute;

        public DelegateCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// With no predicate the command can always run.
        /// </summary>
        public bool CanExecute(object parameter) => canExecute?.Invoke(parameter) ?? true;

        public void Execute(object parameter) => execute(parameter);

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }

    public class AsyncCommand : ICommand
    {
        private readonly Func<object, Task> execute;

        public AsyncCommand(Func<object, Task> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        /// <summary>
        /// async void: the caller cannot await the run or observe its failure.
        /// </summary>
        public async void Execute(object parameter) => await execute(parameter);
    }

    /// <summary>
    /// An async command that ignores Execute while its previous run is still going, so a double
    /// tap runs it once.
    /// </summary>
    public class LockingAsyncCommand : ICommand
    {
        private readonly Func<object, Task> execute;
        private readonly Func<object, bool> canExecute;
        /// <summary>
        /// Set before the first await, so a second tap on the UI thread during the run sees it and
        /// returns; CanExecute does not read it, so the button stays enabled.
        /// </summary>
        private bool running;

        public LockingAsyncCommand(Func<object, Task> execute, Func<object, bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => canExecute?.Invoke(parameter) ?? true;

        public async void Execute(object parameter)
        {
            if (running)
            {
                return;
            }

            running = true;
            try
            {
                await execute(parameter);
            }
            finally
            {
                // Reset even when the task faults, so a failed run does not block the command for
                // good.
                running = false;
            }
        }
    }
}
