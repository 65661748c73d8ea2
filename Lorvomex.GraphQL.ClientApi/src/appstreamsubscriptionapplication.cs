using System;
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Application record under a subscription. It refers back to AppStreamSubscription, which
    /// lists these records, so serializing with both sides filled hits Newtonsoft.Json's loop
    /// check.
    /// </summary>
    public class AppStreamSubscriptionApplication
    {
        /**
     * <summary>
     * Relacja do licencji AppStream
     * </summary>
     */
        public AppStreamSubscription AppStreamSubscription { get; set; }

        /**
     * <summary>
     * Id Rekordu
     * </summary>
     */
        public System.Guid? AppStreamSubscriptionId { get; set; }

        /**
     * <summary>
     * Typ Aplikacji Ksef/Ewidencja
     * </summary>
     */
        public string ApplicationType { get; set; }

        /**
     * <summary>
     * Numer seryjny
     * </summary>
     */
        public string SerialNumber { get; set; }

        /**
     * <summary>
     * Unikalny Id rekordu
     * </summary>
     */
[Description(@"Unikalny Id rekordu")]
        public Guid? Id { get; set; }

        /**
     * <summary>
     * Data utworzenia rekordu
     * </summary>
     */
[Description(@"Data utworzenia rekordu")]
        public DateTime? CreatedAt { get; set; }

        /**
     * <summary>
     * E-mail użytkownika, który utworzył rekord
     * </summary>
     */
[Description(@"E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }

        /**
     * <summary>
     * Data modyfikacji rekordu
     * </summary>
     */
[Description(@"Data modyfikacji rekordu")]
        public DateTime? ModifiedAt { get; set; }

        /**
     * <summary>
     * E-mail użytkownika, który zmodyfikował rekord
     * </summary>
     */
[Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }
}
