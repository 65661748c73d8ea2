// Stand-in for Prism: Prism.Commands.DelegateCommand, a command that calls delegates with no parameter.
using System;

namespace Prism.Commands
{
	public class DelegateCommand : DelegateCommandBase
	{
		private readonly Action _executeMethod;
		private readonly Func<bool> _canExecuteMethod;

		/// <summary>
		/// A command without a CanExecute delegate can always execute.
		/// </summary>
		public DelegateCommand(Action executeMethod)
			: this(executeMethod, () => true)
		{
		}

		public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
		{
			if (executeMethod == null || canExecuteMethod == null)
				throw new ArgumentNullException(nameof(executeMethod), "Neither the executeMethod nor the canExecuteMethod delegates can be null.");

			_executeMethod = executeMethod;
			_canExecuteMethod = canExecuteMethod;
		}

		public void Execute()
		{
			_executeMethod();
		}

		public bool CanExecute()
		{
			return _canExecuteMethod();
		}

		protected override void Execute(object parameter)
		{
			Execute();
		}

		protected override bool CanExecute(object parameter)
		{
			return CanExecute();
		}
	}
}
