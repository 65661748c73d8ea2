/*
 * Describes the shape of a classification. A Classification names the table whose records it
 * classifies and holds one ClassificationDefinition. Each ClassificationDimension of that
 * definition wraps a Dimension and adds its default value, its position (DimOrder) and its visible
 * and active flags. A record's classified values are passed as DimensionValue pairs, which name
 * their dimension by Symbol, the same string a Dimension carries, not by its id or Guid.
 */
using System;
using System.Collections.Generic;

namespace PrilaDex.Common.Business.Interfaces.Classifications.DTO
{
    /// <summary>
    /// A classification of records of one table: its definition gives the dimensions records are
    /// classified by.
    /// </summary>
    public class Classification
    {
        public int Id { get; set; }

        public Guid Guid { get; set; }

        public string Name { get; set; }

        public string Owner { get; set; }

        public string TableName { get; set; }

        public string TableNamePrefix { get; set; }

        public bool UseIntFK { get; set; }

        public ClassificationDefinition ClassificationDefinition { get; set; }
    }

    public class ClassificationDefinition
    {
        public int Id { get; set; }

        public Guid Guid { get; set; }

        public string Application { get; set; }

        public string Description { get; set; }

        public string Name { get; set; }

        public string Owner { get; set; }

        public List<ClassificationDimension> ClassificationDimensions { get; set; }
    }

    public class ClassificationDimension
    {
        public Guid Guid { get; set; }

        public Dimension Dimension { get; set; }

        /// <summary>
        /// Typed as object, so the default can be a value of any type. Readers must cast it at run
        /// time.
        /// </summary>
        public object DefaultValue { get; set; }

        public int DimOrder { get; set; }

        public bool DimVisible { get; set; }

        public bool DimActive { get; set; }
    }

    public class Dimension
    {
        public int Id { get; set; }

        public Guid Guid { get; set; }

        public string Symbol { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// A System.Type, so the dimension's value type is given as a CLR type, not as a code.
        /// </summary>
        public Type Type { get; set; }

        /// <summary>
        /// This and ElementKindGuid are nullable, so a dimension may have no element kind.
        /// </summary>
        public int? ElementKindId { get; set; }

        public Guid? ElementKindGuid { get; set; }
    }

    /// <summary>
    /// The value of one dimension (by its symbol) of a classified record.
    /// </summary>
    public class DimensionValue
    {
        public string Symbol { get; set; }

        /// <summary>
        /// Typed as object, like DefaultValue. Its runtime type is whatever the writer stored.
        /// </summary>
        public object Value { get; set; }
    }
}
