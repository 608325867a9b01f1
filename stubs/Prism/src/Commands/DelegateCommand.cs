// Stand-in for Prism 5 (Microsoft.Practices.Prism.Commands.DelegateCommand, DelegateCommand<T>):
// ICommand over an execute and an optional can-execute delegate, with RaiseCanExecuteChanged.
using System;
using System.Threading;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    /// <summary>
    /// Unlike Prism, whose DelegateCommandBase also implements IActiveAware, this stub implements
    /// only ICommand.
    /// </summary>
    public abstract class DelegateCommandBase : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool> _canExecute;

        // CanExecuteChanged is raised on the creating thread's context (the UI thread for bound commands).
        private readonly SynchronizationContext _syncContext = SynchronizationContext.Current;
        private readonly int _threadId = Thread.CurrentThread.ManagedThreadId;

        protected DelegateCommandBase(Action<object> execute, Func<object, bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }
            this._execute = execute;
            this._canExecute = canExecute;
        }

        /// <summary>
        /// Handlers are held strongly here; Prism keeps CanExecuteChanged handlers by weak
        /// reference.
        /// </summary>
        public event EventHandler CanExecuteChanged;

        public void RaiseCanExecuteChanged()
        {
            EventHandler handler = this.CanExecuteChanged;
            if (handler == null)
            {
                return;
            }
            if (this._syncContext != null && this._threadId != Thread.CurrentThread.ManagedThreadId)
            {
                this._syncContext.Post(state => handler(this, EventArgs.Empty), null);
            }
            else
            {
                handler(this, EventArgs.Empty);
            }
        }

        bool ICommand.CanExecute(object parameter)
        {
            return this.CanExecute(parameter);
        }

        void ICommand.Execute(object parameter)
        {
            this.Execute(parameter);
        }

        protected bool CanExecute(object parameter)
        {
            return this._canExecute == null || this._canExecute(parameter);
        }

        protected void Execute(object parameter)
        {
            this._execute(parameter);
        }
    }

    public class DelegateCommand : DelegateCommandBase
    {
        public DelegateCommand(Action executeMethod)
            : this(executeMethod, null)
        {
        }

        /// <summary>
        /// A null canExecuteMethod means always executable here; Prism throws ArgumentNullException
        /// instead.
        /// </summary>
        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : base(o => executeMethod(), canExecuteMethod == null ? null : o => canExecuteMethod())
        {
            if (executeMethod == null)
            {
                throw new ArgumentNullException("executeMethod");
            }
        }

        public bool CanExecute()
        {
            return this.CanExecute(null);
        }

        public void Execute()
        {
            this.Execute(null);
        }
    }

    public class DelegateCommand<T> : DelegateCommandBase
    {
        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, null)
        {
        }

        /// <summary>
        /// No check on T here, so a null parameter gives default(T); Prism throws
        /// InvalidCastException for a non-nullable value type T.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
            : base(o => executeMethod(Cast(o)), canExecuteMethod == null ? null : o => canExecuteMethod(Cast(o)))
        {
            if (executeMethod == null)
            {
                throw new ArgumentNullException("executeMethod");
            }
        }

        public bool CanExecute(T parameter)
        {
            return base.CanExecute(parameter);
        }

        public void Execute(T parameter)
        {
            base.Execute(parameter);
        }

        private static T Cast(object parameter)
        {
            return parameter == null ? default(T) : (T)parameter;
        }
    }
}
