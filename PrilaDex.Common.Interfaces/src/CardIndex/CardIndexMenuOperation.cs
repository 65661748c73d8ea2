/*
 * Describes one card index menu entry: its hierarchical name, hot key, command with an id and
 * extra object, sort order, and an optional nested list of child entries of the same type. The
 * shorter constructors chain into the full one and fill the missing values with 0, null or an
 * empty header. Only context menu visibility notifies listeners through PropertyChanged.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;

namespace PrilaDex.Common.Interfaces.CardIndex
{
	public class CardIndexMenuOperation : INotifyPropertyChanged
	{
		public CardIndexMenuOperation()
		{
		}

		/// <summary>
		/// Chains to the six-argument constructor with command id 0 and no extra object.
		/// </summary>
		public CardIndexMenuOperation(string nameWithHierarchy, KeyGesture hotKey, ICommand command, double order)
			: this(nameWithHierarchy, hotKey, command, 0, null, order)
		{
			
		}

		/// <summary>
		/// Chains to the full constructor with an empty header, second level 0 and no child
		/// entries.
		/// </summary>
		public CardIndexMenuOperation(string nameWithHierarchy, KeyGesture hotKey, ICommand command, int commandId, object extraObject, double order)
			: this(nameWithHierarchy, hotKey, command, commandId, extraObject, order, string.Empty, 0, null)
		{
			
		}

		public CardIndexMenuOperation(string nameWithHierarchy, KeyGesture hotKey, ICommand command, int commandId, object extraObject, double order, string headerInfo, int secondLevel, List<CardIndexMenuOperation> cardIndexMenuOperations)
		{
			NameWithHierarchy = nameWithHierarchy;
			HotKey = hotKey;
			Command = command;
			CommandId = commandId;
			ExtraObject = extraObject;
			Order = order;
			HeaderInfo = headerInfo;
			SecondLevel = secondLevel;
			CardIndexMenuOperations = cardIndexMenuOperations;
		}

		private CardIndexOperationCommandParam commandParameter;

		public string NameWithHierarchy { get; set; }

		public KeyGesture HotKey { get; set; }

		public ICommand Command { get; set; }
		public int CommandId { get; set; }
		public object ExtraObject { get; set; }
		public double Order { get; set; }
		public string HeaderInfo { get; set; }
		public string InputGestureText { get; set; }
		public int SecondLevel { get; set; }
		public string TestId { get; set; }
		public List<CardIndexMenuOperation> CardIndexMenuOperations { get; set; }

		public CardIndexOperationCommandParam CommandParameter
		{
			// Built on first read from the current CommandId and ExtraObject, then cached, so
			// later changes to those two are not picked up; e.g. read with CommandId 5, then set
			// CommandId to 7, and the parameter still carries 5 until a new value or null is
			// assigned.
			get => commandParameter ?? (commandParameter = new CardIndexOperationCommandParam()
			{
				CommandId = CommandId,
				ExtraObject = ExtraObject
			});
			set => commandParameter = value;
		}

		public string ImageSourceName { get; set; }
		/// <summary>
		/// Starts true, so entries built with any constructor, including the parameterless one, are
		/// shown until hidden.
		/// </summary>
		private bool isVisibleInContextMenu = true;

		public event System.EventHandler CanExecuteChanged;

		public bool IsVisibleInContextMenu
		{
			get => isVisibleInContextMenu;
			set
			{
				isVisibleInContextMenu = value;
				// Raised on every assignment, even when the value does not change.
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsVisibleInContextMenu)));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
