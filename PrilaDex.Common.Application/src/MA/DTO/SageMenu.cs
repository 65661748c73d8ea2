namespace PrilaDex.Common.Application.MA.DTO
{
    /// <summary>
    /// Names the metadata forms use for the events of a form (the renderer imports them statically).
    /// </summary>
    public class SageMenu
    {
        /// <summary>
        /// Events a form raises as operations of its data: ValueChanged runs when the user changes a field.
        /// </summary>
        public static class FormEventName
        {
            public const string ValueChanged = nameof(ValueChanged);
        }
    }
}
