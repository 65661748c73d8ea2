// Stand-in for Prism: Prism.Commands.DelegateCommand<T>, a command that calls delegates with a typed
// parameter.
using System;

namespace Prism.Commands
{
	public class DelegateCommand<T> : DelegateCommandBase
	{
		private readonly Action<T> _executeMethod;
		private readonly Func<T, bool> _canExecuteMethod;

		/// <summary>
		/// A command without a CanExecute delegate can always execute.
		/// </summary>
		public DelegateCommand(Action<T> executeMethod)
			: this(executeMethod, o => true)
		{
		}

		public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
		{
			if (executeMethod == null || canExecuteMethod == null)
				throw new ArgumentNullException(nameof(executeMethod), "Neither the executeMethod nor the canExecuteMethod delegates can be null.");

			_executeMethod = executeMethod;
			_canExecuteMethod = canExecuteMethod;
		}

		public void Execute(T parameter)
		{
			_executeMethod(parameter);
		}

		public bool CanExecute(T parameter)
		{
			return _canExecuteMethod(parameter);
		}

		protected override void Execute(object parameter)
		{
			Execute((T)parameter);
		}

		protected override bool CanExecute(object parameter)
		{
			return CanExecute((T)parameter);
		}
	}
}
