namespace PrilaDex.Common.Business.Interfaces.Tags.DTO
{
    /// <summary>
    /// A tag (marker) of the records of one owner, read from the dictionary of that owner.
    /// </summary>
    public class Tag
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Shortcut { get; set; }

        public bool IsActive { get; set; }

        public TagOwner Owner { get; set; }
    }
}
