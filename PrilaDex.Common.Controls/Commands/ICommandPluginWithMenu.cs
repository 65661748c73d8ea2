using System.Collections.Generic;
using PrilaDex.Common.Interfaces.CardIndex;

namespace PrilaDex.Common.Controls.Commands
{
    /// <summary>
    /// A command plugin that opens a menu (a toolbar drop-down button): its items, submenus holding
    /// their own items.
    /// </summary>
    public interface ICommandPluginWithMenu
    {
        IList<CardIndexMenuOperation> MenuItems { get; }
    }
}
