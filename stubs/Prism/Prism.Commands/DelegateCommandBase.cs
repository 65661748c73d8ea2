// Stand-in for Prism: Prism.Commands.DelegateCommandBase, the ICommand side shared by DelegateCommand
// and DelegateCommand<T>.
using System;
using System.Threading;
using System.Windows.Input;

namespace Prism.Commands
{
	public abstract class DelegateCommandBase : ICommand
	{
		private readonly SynchronizationContext _synchronizationContext;

		protected DelegateCommandBase()
		{
			_synchronizationContext = SynchronizationContext.Current;
		}

		public virtual event EventHandler CanExecuteChanged;

		/// <summary>
		/// Raised on the thread that created the command (the UI thread) when called from another
		/// thread, so bound controls re-query CanExecute safely.
		/// </summary>
		protected virtual void OnCanExecuteChanged()
		{
			var handler = CanExecuteChanged;
			if (handler == null)
				return;

			if (_synchronizationContext != null && _synchronizationContext != SynchronizationContext.Current)
				_synchronizationContext.Post(o => handler.Invoke(this, EventArgs.Empty), null);
			else
				handler.Invoke(this, EventArgs.Empty);
		}

		public void RaiseCanExecuteChanged()
		{
			OnCanExecuteChanged();
		}

		void ICommand.Execute(object parameter)
		{
			Execute(parameter);
		}

		bool ICommand.CanExecute(object parameter)
		{
			return CanExecute(parameter);
		}

		protected abstract void Execute(object parameter);

		protected abstract bool CanExecute(object parameter);
	}
}
