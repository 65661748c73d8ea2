using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Interfaces.CardIndex;

namespace PrilaDex.Common.Application
{
    /// <summary>
    /// Context menu of a card index, built from the operations registered for it. An operation's
    /// NameWithHierarchy gives its place in the menu: names of the submenus and its own, joined with
    /// "~/!"; a leading name equal to the menu's own name is the menu itself.
    /// </summary>
    public class CardIndexContextMenu
    {
        private const string HierarchySeparator = "~/!";

        private readonly ICardIndexMenuOperationsRegister register;
        private readonly string cardIndexName;
        private readonly string menuName;

        public CardIndexContextMenu(ICardIndexMenuOperationsRegister register, string cardIndexName, string menuName)
        {
            this.register = register;
            this.cardIndexName = cardIndexName;
            this.menuName = menuName;
        }

        /// <summary>
        /// The menu's items in Order, submenus holding their items; a new list on every call, empty
        /// when nothing is registered.
        /// </summary>
        public List<CardIndexMenuOperation> GetMenuItems()
        {
            var result = new List<CardIndexMenuOperation>();
            var operations = register?.GetMenuOperations(cardIndexName);
            if (operations == null)
                return result;

            foreach (var operation in operations.Where(x => x != null).OrderBy(x => x.Order))
            {
                var path = (operation.NameWithHierarchy ?? string.Empty)
                    .Split(new[] { HierarchySeparator }, StringSplitOptions.None).ToList();
                if (path.Count > 1 && path[0] == menuName)
                    path.RemoveAt(0);

                var level = result;
                for (int i = 0; i < path.Count - 1; i++)
                {
                    var submenu = level.FirstOrDefault(x => x.Command == null && x.HeaderInfo == path[i]);
                    if (submenu == null)
                    {
                        submenu = new CardIndexMenuOperation
                        {
                            NameWithHierarchy = string.Join(HierarchySeparator, path.Take(i + 1)),
                            HeaderInfo = path[i],
                            SecondLevel = i,
                            Order = operation.Order,
                            CardIndexMenuOperations = new List<CardIndexMenuOperation>()
                        };
                        level.Add(submenu);
                    }
                    level = submenu.CardIndexMenuOperations;
                }

                if (string.IsNullOrEmpty(operation.HeaderInfo))
                    operation.HeaderInfo = path[path.Count - 1];
                operation.SecondLevel = path.Count - 1;
                level.Add(operation);
            }

            return result;
        }
    }
}
