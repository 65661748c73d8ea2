using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Criteria
{
    /// <summary>
    /// Przechowuje kryteria 
    /// </summary>
    [Serializable]
    public class CriteriaStoredData : SortedList<string, List<CCriterion>>
    {
    }
}
