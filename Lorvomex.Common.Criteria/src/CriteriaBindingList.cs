using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Binding List przechowujaca kryteria
    /// </summary>
    public class CriteriaBindingList : DaltedorBindingList<CCriterion>
    {
    }
}
