using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces.CardIndex;

namespace PrilaDex.Common.Controls.Commands
{
    /// <summary>
    /// A register of a fixed set of menu operations (those of one toolbar menu): whatever card index
    /// it is asked for, it gives these.
    /// </summary>
    public class MenuOperationsRegister : ICardIndexMenuOperationsRegister
    {
        private readonly ICollection<CardIndexMenuOperation> operations;

        public MenuOperationsRegister(ICollection<CardIndexMenuOperation> operations)
        {
            this.operations = operations ?? new List<CardIndexMenuOperation>();
        }

        public event EventHandler<MenuOperationsNeededEventArgs> MenuOperationsNeeded;

        public ICollection<CardIndexMenuOperation> GetMenuOperations(string cardIndexName)
        {
            return operations;
        }
    }
}
