/*
 * Reuses ExpandableObjectConverter unchanged, so conversion and expansion behave as in the base.
 */
using System.ComponentModel;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Defs
{
    public class AllTypeConverter : ExpandableObjectConverter
    {

    }
}
