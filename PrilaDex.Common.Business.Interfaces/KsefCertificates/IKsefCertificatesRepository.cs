/*
 * Keeps the KSeF certificates and which certificate each user works with. Certificates are listed,
 * added, updated by their Id and deleted by id. The user links are read all at once or for one
 * user, and are changed in batches.
 */
using System.Collections.Generic;
using PrilaDex.Common.Business.Interfaces.KsefCertificates.DTO;

namespace PrilaDex.Common.Business.Interfaces.KsefCertificates
{
    /// <summary>
    /// The KSeF certificates and the users they are given to.
    /// </summary>
    public interface IKsefCertificatesRepository
    {
        List<KsefCertificateDTO> GetAllCertificates();

        void AddRange(IEnumerable<KsefCertificateDTO> certificates);

        void UpdateRangeById(IEnumerable<KsefCertificateDTO> certificates);

        void DeleteByIds(IEnumerable<int> ids);

        List<KsefCertificatesUserDTO> GetAllUserIdsForCertificates();

        int? GetCertificateIdForUser(int userId);

        void UpdateKsefCertificatesUsers(IEnumerable<KsefCertificatesUsersUpdate> updates);
    }
}
