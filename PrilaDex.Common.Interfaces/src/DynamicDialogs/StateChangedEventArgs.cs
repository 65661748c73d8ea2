using System;

namespace PrilaDex.Common.Interfaces.DynamicDialogs
{
	/// <summary>
	/// Carries the result of a dynamic dialog state change, together with whether the dialog should
	/// close afterwards.
	/// </summary>
	public class StateChangedEventArgs : EventArgs
	{
		/// <summary>
		/// Name of the action/button that was clicked, when state was changing state.
		/// Will be blank, if state was propagated by data binding directly.
		/// </summary>
		public string ActionName { get; }

		/// <summary>
		/// New state object
		/// </summary>
		public object NewState { get; }

		/// <summary>
		/// Type of the element definition for which state is changed
		/// </summary>
		public Type ElementDefinitionType { get; }

		/// <summary>
		/// If set to true, will close the dialog
		/// </summary>
		public bool ShouldCloseDialog { get; set; }

		/// <summary>
		/// The action name is blank when the state change came through data binding rather than a
		/// button.
		/// </summary>
		public StateChangedEventArgs(string actionName, object newState, Type elementDefinitionType, bool shouldCloseDialog)
		{
			ActionName = actionName;
			NewState = newState;
			ElementDefinitionType = elementDefinitionType;
			ShouldCloseDialog = shouldCloseDialog;
		}
	}


	/// <summary>
	/// Typed view of the same arguments, so handlers can read the new state without casting it
	/// themselves.
	/// </summary>
	public class StateChangedEventArgs<TState> : StateChangedEventArgs
	{
		/// <summary>
		/// Hides the base property and casts on every read; the cast cannot fail because the
		/// constructor only accepts a TState.
		/// </summary>
		public new TState NewState => (TState)base.NewState;

		public StateChangedEventArgs(string actionName, TState newState, Type elementDefinitionType, bool shouldCloseDialog)
			: base(actionName, newState, elementDefinitionType, shouldCloseDialog)
		{

		}
	}
}
