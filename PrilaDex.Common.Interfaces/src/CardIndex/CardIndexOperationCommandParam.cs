/*
 * Extends the card index command parameter with a command id and an untyped extra object.
 */
using PrilaDex.App.Interfaces.DTO;

namespace PrilaDex.Common.Interfaces.CardIndex
{
    public class CardIndexOperationCommandParam : CardIndexCommandParam
    {
		public int CommandId { get; set; }

		public object ExtraObject { get; set; }
	}
}
