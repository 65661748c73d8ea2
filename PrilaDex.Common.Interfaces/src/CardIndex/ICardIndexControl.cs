/*
 * Declares event-argument types and an exception used by card index controls.
 * MenuOperationsNeededEventArgs carries the card index name and starts with an empty
 * menu-operation list for handlers to fill. The two queryable-source argument classes carry an
 * optional untyped Info payload, which stays null with their parameterless constructors and cannot
 * be changed from outside afterwards. CardIndexQueryableSourceException carries only a message.
 */
using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Lists;
using System;
using System.Collections.Generic;
using System.Windows;
using PrilaDex.Common.Interfaces.Entities;

namespace PrilaDex.Common.Interfaces.CardIndex
{
	public class MenuOperationsNeededEventArgs : EventArgs
	{
		/// <summary>
		/// Get-only and created once per instance, so handlers add to this list instead of
		/// replacing it.
		/// </summary>
		public List<CardIndexMenuOperation> MenuOperations { get; } = new List<CardIndexMenuOperation>();

		public MenuOperationsNeededEventArgs(string cardIndexName)
		{
			CardIndexName = cardIndexName;
		}

		public string CardIndexName { get; set; }
	}

    public class QueryableSourceDataChangedEventArgs : EventArgs
    {
        public QueryableSourceDataChangedEventArgs()
        {
        }

        public QueryableSourceDataChangedEventArgs(object param)
        {
            Info = param;
        }

        public object Info { get; private set; }
    }

    public class QueryableSourceQueryChangedEventArgs : EventArgs
    {
        public QueryableSourceQueryChangedEventArgs()
        {
        }

        public QueryableSourceQueryChangedEventArgs(object param)
        {
            Info = param;
        }

        public object Info { get; private set; }
    }

    public class CardIndexQueryableSourceException : Exception
    {
        public CardIndexQueryableSourceException(string message) : base(message)
        {
        }
    }
}
