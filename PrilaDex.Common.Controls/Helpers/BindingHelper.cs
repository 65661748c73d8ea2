using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using PrilaDex.Common.Interfaces.CardIndex;

namespace PrilaDex.Common.Controls.Helpers
{
    public static class BindingHelper
    {
        /// <summary>
        /// Gives the element the key bindings of the menu operations (and of those of their submenus)
        /// that have a hot key and a command: pressing the key runs the operation's command with its
        /// parameter, for the owner (the view the menu belongs to).
        /// </summary>
        public static void AddMenuOperationsInputBindings(IEnumerable<CardIndexMenuOperation> operations, UIElement element, IInputElement owner)
        {
            if (operations == null || element == null)
                return;

            foreach (var operation in operations)
            {
                if (operation == null)
                    continue;

                if (operation.HotKey != null && operation.Command != null)
                {
                    element.InputBindings.Add(new KeyBinding(operation.Command, operation.HotKey)
                    {
                        CommandParameter = operation.CommandParameter,
                        CommandTarget = owner
                    });
                }

                AddMenuOperationsInputBindings(operation.CardIndexMenuOperations, element, owner);
            }
        }
    }
}
