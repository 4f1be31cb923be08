// Stand-in for Prism 5's DelegateCommand and DelegateCommand<T> (Microsoft.Practices.Prism.Commands).
using System;
using System.Threading;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// Command that calls delegates; CanExecuteChanged is raised on the thread that created it.
    /// </summary>
    public abstract class DelegateCommandBase : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool> _canExecute;
        private readonly SynchronizationContext _context = SynchronizationContext.Current;

        protected DelegateCommandBase(Action<object> execute, Func<object, bool> canExecute)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            // Prism 5 throws ArgumentNullException when canExecuteMethod is null; this stub takes
            // null as a command that can always execute.
            _canExecute = canExecute;
        }

        /// <summary>
        /// Prism 5 keeps CanExecuteChanged handlers by weak reference; this stub holds them
        /// strongly.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            if (_context != null && _context != SynchronizationContext.Current)
                _context.Post(_ => CanExecuteChanged?.Invoke(this, EventArgs.Empty), null);
            else
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class DelegateCommand : DelegateCommandBase
    {
        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod = null)
            : base(o => executeMethod(), canExecuteMethod == null ? (Func<object, bool>)null : o => canExecuteMethod())
        {
        }

        public void Execute()
        {
            Execute(null);
        }
    }

    public class DelegateCommand<T> : DelegateCommandBase
    {
        /// <summary>
        /// Prism 5 throws InvalidCastException here when T is a value type that is not Nullable;
        /// this stub does not check T.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod = null)
            : base(o => executeMethod((T)o), canExecuteMethod == null ? (Func<object, bool>)null : o => canExecuteMethod((T)o))
        {
        }
    }
}
