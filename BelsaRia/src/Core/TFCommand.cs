using System;
using System.Windows.Input;

namespace BelsaRia.Core
{
    /// <summary>
    /// 泛型主键类型封装的命令
    /// </summary>
    /// <typeparam name="T">主键类型</typeparam>  
    public class TFCommand<T> : ICommand
    {
        /// <summary>
        /// When null, the command is always enabled and CanExecute returns true for any parameter.
        /// </summary>
        private readonly Func<T, bool> _canExecute;
        private readonly Action<T> _execute;

        /// <summary>
        ///     Initializes a new instance of the TFCommand class that
        ///     can always execute.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        /// <remarks>execute is required.</remarks>
        public TFCommand(Action<T> execute)
            : this(execute, null)
        {
        }

        /// <summary>
        ///     Creates a new command.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        /// <param name="canExecute">The execution status logic.</param>
        /// <remarks>execute is required.</remarks>
        public TFCommand(Action<T> execute, Func<T, bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            _execute = execute;
            if (canExecute != null)
            {
                _canExecute = canExecute;
            }
        }

        /// <summary>
        /// 释放命令执行的事件
        /// CommandManager.RequerySuggested只能作为弱事件处理机制，无法确保绑定释放的GC可回收性
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        ///     Determines whether this <see cref="TFCommand{T}" /> can execute in its current state.
        /// </summary>
        /// <param name="parameter">
        ///     Data used by the command.  If the command does not require data to be passed, this object can
        ///     be set to null.
        /// </param>
        /// <returns>
        ///     true if this command can be executed; otherwise, false.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            if (this._canExecute == null)
            {
                return true;
            }

            // A null parameter cannot be cast to a value type, so default(T) is passed instead.
            // For T = int, the predicate sees 0.
            if (parameter == null && typeof(T).IsValueType)
            {
                return this._canExecute(default(T));
            }

            // Null gets here only when T is a reference type, and the cast then yields null. A
            // parameter of another type disables the command instead of throwing.
            if (parameter == null || parameter is T)
            {
                return this._canExecute((T)parameter);
            }
            return false;
        }

        /// <summary>
        ///     Executes the command.
        /// </summary>
        /// <param name="parameter">
        ///     Data used by the command.  If the command does not require data to be passed, this object can
        ///     be set to null.
        /// </param>
        public void Execute(object parameter)
        {
            // Execute checks CanExecute again, so a disabled or mistyped parameter does nothing.
            if (CanExecute(parameter) && this._execute != null)
            {
                // Null is handled as in CanExecute: value types receive default(T), reference
                // types receive null.
                if (parameter == null)
                {
                    if (typeof(T).IsValueType)
                    {
                        this._execute(default(T));
                    }
                    else
                    {
                        this._execute((T)parameter);
                    }
                }
                else
                {
                    this._execute((T)parameter);
                }
            }
        }

        /// <summary>
        ///     Raises the CanExecuteChaged event.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            // This event is not hooked to CommandManager.RequerySuggested, so bound controls
            // re-query CanExecute only when this is called.
            this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
