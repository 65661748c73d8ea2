using System.Collections.Generic;
using System.Linq;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    public partial class CCondition
    {
        /// <summary>
        /// Grupa warunków podana listą (kolekcją), jak w <see cref="CCondition(ICondition[])"/>.
        /// </summary>
        public CCondition(IEnumerable<ICondition> conditions)
            : this(SSLogic.None, conditions.ToArray())
        {
        }
    }
}
