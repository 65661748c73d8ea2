namespace PrilaDex.App.Interfaces.Navigation
{
    /// <summary>
    /// State of one filter field; ValueFrom and ValueTo hold a range.
    /// </summary>
    public interface IFilterControlViewModel
    {
        /// <summary>
        /// Text shown beside the field.
        /// </summary>
        string Label { get; set; }
        /// <summary>
        /// Single value, when no range is used.
        /// </summary>
        string Value { get; set; }
        string ValueFrom { get; set; }
        string ValueTo { get; set; }
        /// <summary>
        /// Comparison chosen by the user.
        /// </summary>
        string SelectedOperator { get; set; }
        string Name { get; set; }
        /// <summary>
        /// Field type name.
        /// </summary>
        string Type { get; set; }
        // Flaga oznaczająca czy jest to podstawowa sekwencja wyszukiwania
        bool IsBasic { get; set; }
        // Flaga oznaczająca czy jest to kontrolka wymiaru
        bool IsDimension { get; set; }

        /// <summary>
        /// Builds the where clause text for this field.
        /// </summary>
        string GetWhereQueryCluase();
        /// <summary>
        /// Resets the field values.
        /// </summary>
        void ClearMe();
    }
}
