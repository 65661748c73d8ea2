namespace PrilaDex.Common.Interfaces.UserSettings
{
    /// <summary>
    /// Represents section of user settings e.g. PaymentForm
    /// </summary>
    public class Section : Settings
    {
        /// <summary>
        /// A section has no nested levels, so only its settings are set up.
        /// </summary>
        public override void Initialise(string name, string displayName)
        {
            base.Initialise(name, displayName);
            InitialiseSettings();
        }
    }
}
