namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// Names of the operations the view runs itself on its data (each constant is its own name).
    /// </summary>
    public static class OperationName
    {
        public const string New = nameof(New);
        public const string Read = nameof(Read);
        public const string Edit = nameof(Edit);
        public const string Undo = nameof(Undo);
        public const string Initialize = nameof(Initialize);
        public const string RelatedValueChanged = nameof(RelatedValueChanged);
        public const string UpdateWithoutValidation = nameof(UpdateWithoutValidation);
        public const string WorkOutFCL = nameof(WorkOutFCL);
    }

    /// <summary>
    /// Operations whose names the view compares with nameof: editing saved data, editing new data, undoing.
    /// </summary>
    public enum OperationNames
    {
        Edit,
        EditNew,
        Undo
    }
}
