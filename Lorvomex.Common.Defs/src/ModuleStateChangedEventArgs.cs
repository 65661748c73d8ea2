using System;
namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Informacje o zmianie stanu modułu.
	/// </summary>
	public class ModuleStateChangedEventArgs : EventArgs
	{
		private ModuleState previousState;
		private ModuleState currentState;

		/// <summary>
		/// Tworzy nową definicję.
		/// </summary>
		/// <param name="currentState">Stan bieżący.</param>
		/// <param name="previousState">Stan poprzedni.</param>
		internal ModuleStateChangedEventArgs(ModuleState currentState, ModuleState previousState)
		{
			this.currentState = currentState;
			this.previousState = previousState;
		}

		/// <summary>
		/// Pobiera stan poprzedni.
		/// </summary>
		public ModuleState PreviousState
		{
			get { return this.previousState; }
		}

		/// <summary>
		/// Pobiera stan bieżący.
		/// </summary>
		public ModuleState CurrentState
		{
			get { return this.currentState; }
		}
	}
}
