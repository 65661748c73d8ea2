using PrilaDex.OnlineLicencing.Interfaces.Enums;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    /// <summary>
    /// Identifies the registration's target device. TargetId is free text and is not checked here.
    /// </summary>
    public class TargetInfo
    {

        #region Properties

        /// <summary>
        /// Unikalny identyfikator urz¹dzenia
        /// </summary>
        public string TargetId { get; set; }

        /// <summary>
        /// Typ urz¹¿enia
        /// </summary>
        public TargetType TargetType { get; set; }
        #endregion
    }
}
