namespace PrilaDex.Common.Metadata.API.DTO
{
    /// <summary>
    /// A column of a drop-down list: the item field it shows and its caption.
    /// </summary>
    public class DropDownColumn
    {
        public string FieldName { get; set; }

        public string DisplayName { get; set; }

        public bool? Visible { get; set; }
    }
}
