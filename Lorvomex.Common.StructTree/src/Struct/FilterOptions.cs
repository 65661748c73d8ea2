/*
 * Builds a filter list holding up to two tri-state items, Active under number 0 and Editable under
 * number 1, whose typed properties read and write each item's value by that number.
 */
using Lorvomex.Common.Defs;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.Common.StructTree.Struct
{
    [Serializable()]
	[Obsolete("FilterOptions zostały usunięte")]
	[ObsoleteFrom("15.0.503.0")]
    public class FilterOptions : FilterItems
    {
        /// <summary>
        /// Each option passed in is left out of the list, so calling with no arguments adds both
        /// items, Active first.
        /// </summary>
        public FilterOptions(params FilterOption[] hidden)
        {
			List<FilterOption> h = new List<FilterOption>(hidden);
			if (!h.Contains(FilterOption.Active))
				Add(new FilterItem(0, Resources.Aktywne));
			if (!h.Contains(FilterOption.Editable))
				Add(new FilterItem(1, Resources.Edytowalne));
		}

        /// <summary>
        /// The cast assumes item 0's Value holds a bool or null.
        /// </summary>
        public bool? Active { get { return (bool?)GetByNumber(0).Value; } set { GetByNumber(0).Value = value; } }
        [Obsolete("Zaniechano użycia zatwierdzania")]
		[ObsoleteFrom("12.0.35.0")]
        public bool? Approved { get { return (bool?)GetByNumber(2).Value; } set { GetByNumber(2).Value = value; } }
        public bool? Editable { get { return (bool?)GetByNumber(1).Value; } set { GetByNumber(1).Value = value; } }

        public static readonly string _FilterOptions = "FilterOptions";

    }
}
