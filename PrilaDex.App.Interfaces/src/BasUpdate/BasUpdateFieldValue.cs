namespace PrilaDex.App.Interfaces.BasUpdate
{
    /// <summary>
    /// Field value read from a notice's data; Value means something only when Valid is true.
    /// </summary>
    public struct BasUpdateFieldValue<T>
    {
        public BasUpdateFieldValue(bool valid, T value)
        {
            Valid = valid;
            Value = value;
        }

        /// <summary>
        /// True when the field was present and converted.
        /// </summary>
        public bool Valid { get; }

        public T Value { get; }
    }
}
