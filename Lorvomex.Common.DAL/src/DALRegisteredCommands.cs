/*
 * Sorts a table's registered commands by name, mapping each to its plugin list.
 */
using Lorvomex.Common.Defs;
using System.Collections.Generic;

namespace Lorvomex.Common.DAL
{
    internal class DALRegisteredCommands : SortedDictionary<string, DALRegisteredCommand>
    {
    }
}
