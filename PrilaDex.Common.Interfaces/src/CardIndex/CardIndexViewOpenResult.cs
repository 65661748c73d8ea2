/*
 * Reports the outcome of opening a card index view as a dictionary of extra values plus two flags.
 * A bool converts in with WasHandled and FormOpened both set to it. A string is stored under
 * MessageKey and marks the result handled without an opened form. Converting back to bool yields
 * WasHandled, and false for a null result.
 */
using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Interfaces.CardIndex
{
	public class CardIndexViewOpenResult : Dictionary<string, object>
	{
		public static string MessageKey => "Message";

		public CardIndexViewOpenResult(bool wasHandled)
		{
			WasHandled = wasHandled;
			FormOpened = wasHandled;
		}

		public CardIndexViewOpenResult(string message)
		{
			Add(MessageKey, message);
			WasHandled = true;
			FormOpened = false;
		}

		public bool WasHandled { get; set; }

		public bool FormOpened { get; set; }

		public static implicit operator bool(CardIndexViewOpenResult res)
		{
			return res?.WasHandled ?? false;
		}

		public static implicit operator CardIndexViewOpenResult(bool wasHandled)
		{
			return new CardIndexViewOpenResult(wasHandled);
		}

		public static implicit operator CardIndexViewOpenResult(string message)
		{
			return new CardIndexViewOpenResult(message);
		}

		public T Get<T>()
		{
			// Scans the dictionary values for the first one that is a T. When none matches,
			// FirstOrDefault yields null, which the cast passes on for reference types.
			return (T)Values.FirstOrDefault(v => v is T);
		}
	}
}
