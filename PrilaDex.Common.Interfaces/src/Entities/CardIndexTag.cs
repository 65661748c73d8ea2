namespace PrilaDex.Common.Interfaces.Entities
{
    /// <summary>
    /// Tag given to records in a card index.
    /// </summary>
    public class CardIndexTag
    {
        public int Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public bool IsActive { get; set; }
		
		//Used to allow assigning same tag from different modules (with same Name)
        public string Shortcut { get; set; }

        /// <summary>
        /// metoda ToString używana jako wyświetlana nazwa tagu
        /// </summary>
        public override string ToString()
        {
            // Never returns null, so a tag with no name shows as empty text.
            return Name == null ? string.Empty : Name;
        }
    }
}
