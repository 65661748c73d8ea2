namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer
{
    /// <summary>
    /// Wykorzystane przez <see cref="SynchroObject.CurrentChange"/>.
    /// </summary>
    public class CurrentChangeEventArgs : System.EventArgs
    {
        /// <summary>
        /// Jedyny konstruktor ustawiający <see cref="CurrentObject"/>.
        /// </summary>
        /// <param name="currentObject">Obiekt traktowany jako current.</param>
        public CurrentChangeEventArgs(object currentObject)
        {
            // The value is stored as given, including null; handlers receive exactly the object
            // passed to SynchroObject.SetCurrent.
            this.CurrentObject = currentObject; 
        }

        /// <summary>
        /// Traktowany jako current obiekt.
        /// </summary>
        public object CurrentObject { get; }
    }
}
