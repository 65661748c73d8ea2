namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// The parameters of a "CalculateExpression" operation: the field to calculate (its name, path
    /// and index in its collection) and the values of the fields its expression refers to.
    /// </summary>
    public class CalculationOperationParams
    {
        public string Name { get; set; }

        public string XPath { get; set; }

        public int? Index { get; set; }

        public object[] ReferencedValues { get; set; }
    }

    /// <summary>
    /// The parameters of a "ValueChanged" event operation: the changed field and its values.
    /// </summary>
    public class ExecuteEventOperationParams
    {
        public string FieldName { get; set; }

        public string FieldPath { get; set; }

        public object OldValue { get; set; }

        public object NewValue { get; set; }
    }
}
