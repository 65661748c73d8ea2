/*
 * Pairs two ParticipantSet values, one for issuers and one for recipients.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public class GetInvoicesParticipantSegment
    {
        public ParticipantSet Issuers { get; set; }
        public ParticipantSet Recipients { get; set; }
    }
}
