namespace PrilaDex.App.Interfaces.DTO
{
    /// <summary>
    /// Parameter of a command run from a card index: the command's own parameter and the card
    /// index item it runs for.
    /// </summary>
    public class CardIndexCommandParam
    {
        /// <summary>
        /// Parameter given to the command.
        /// </summary>
        public object Parameter { get; set; }

        /// <summary>
        /// Current item of the card index.
        /// </summary>
        public object CurrentItem { get; set; }
    }
}
