using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A classification: the set of custom fields (dimensions) defined for a kind of data.
    /// </summary>
    public class Classification
    {
        public Guid Guid { get; set; }

        /// <summary>
        /// Dictionary-valued dimensions refer to elements by int id when set, by Guid otherwise.
        /// </summary>
        public bool UseIntFK { get; set; }

        public ClassificationDefinition ClassificationDefinition { get; set; }
    }

    public class ClassificationDefinition
    {
        public List<ClassificationDimension> ClassificationDimensions { get; set; }
    }

    /// <summary>
    /// A dimension as one classification uses it: default value, order, visibility, activity.
    /// </summary>
    public class ClassificationDimension
    {
        public Dimension Dimension { get; set; }

        public object DefaultValue { get; set; }

        public int DimOrder { get; set; }

        public bool DimVisible { get; set; }

        public bool DimActive { get; set; }
    }

    /// <summary>
    /// A custom field: symbol, name, value type, or the dictionary (element kind) it takes values
    /// from.
    /// </summary>
    public class Dimension
    {
        public int Id { get; set; }

        public string Symbol { get; set; }

        public string Name { get; set; }

        public Type Type { get; set; }

        public int? ElementKindId { get; set; }

        public Guid? ElementKindGuid { get; set; }
    }

    /// <summary>
    /// The value of one dimension (by symbol) for one record.
    /// </summary>
    public class DimensionValue
    {
        public string Symbol { get; set; }

        public object Value { get; set; }
    }
}
