/*
 * Stores KSeF certificates and the assignments of certificates to users through an Entity
 * Framework context created and disposed in each method. Certificate and key bytes are encrypted
 * with the symmetric cryptography service before they are written and decrypted after they are
 * read, so callers see plain bytes while the table holds ciphertext. Each writing method commits
 * its changes with one SaveChanges call, and null or empty input returns before any database
 * access. User assignments are upserted by user id, and a null certificate id removes that user's
 * assignment.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using PrilaDex.Common.Interfaces.Cryptography;
using PrilaDex.Common.Business.Infrastructure.DAL;
using PrilaDex.Common.Business.Interfaces.KsefCertificates;
using PrilaDex.Common.Business.Interfaces.KsefCertificates.DTO;

namespace PrilaDex.Common.Business.Infrastructure.KsefCertificates
{
    /// <summary>
    /// Repozytorium odpowiedzialne za operacje ADO.NET na tabelach CommonKsefCertificates
    /// oraz CommonKsefCertificatesUsers.
    /// </summary>
    public class KsefCertificatesRepository : IKsefCertificatesRepository
    {
        private readonly ISymmetricCryptographyService _cryptographyService;

        /// <summary>
        /// Inicjalizuje nową instancję repozytorium certyfikatów KSeF.
        /// </summary>
        /// <param name="cryptographyService">Usługa szyfrowania używana do ochrony danych certyfikatów w bazie danych.</param>
        public KsefCertificatesRepository(ISymmetricCryptographyService cryptographyService)
        {
            _cryptographyService = cryptographyService;
        }

        /// <inheritdoc />
        public List<KsefCertificateDTO> GetAllCertificates()
        {
            using (CommonSubjectsDbContext db = new CommonSubjectsDbContext())
            {
                var certificates = db.Set<KsefCertificateDTO>().ToList();
                // Decryption overwrites the byte arrays of the loaded objects. The caller receives
                // objects holding plain bytes, and the context is disposed right after.
                return DecryptCertificates(certificates);
            }
        }

        /// <inheritdoc />
        public void AddRange(IEnumerable<KsefCertificateDTO> certificates)
        {
            // The input is materialised once, so it is enumerated a single time even if it is a
            // lazy sequence.
            var list = certificates?.ToList();
            if (list == null || list.Count == 0)
            {
                return;
            }

            // Encryption happens in place, so after the call the caller's own objects hold
            // ciphertext in CrtData and KeyData.
            EncryptCertificates(list);

            using (CommonSubjectsDbContext db = new CommonSubjectsDbContext())
            {
                db.Set<KsefCertificateDTO>().AddRange(list);
                db.SaveChanges();
            }
        }

        /// <inheritdoc />
        public void UpdateRangeById(IEnumerable<KsefCertificateDTO> certificates)
        {
            var list = certificates?.ToList();
            if (list == null || list.Count == 0)
            {
                return;
            }

            using (CommonSubjectsDbContext db = new CommonSubjectsDbContext())
            {
                // The ids are deduplicated and used to load, in one query, only the rows that will
                // be updated.
                var ids = list.Select(m => m.Id).Distinct().ToList();
                var existing = db.Set<KsefCertificateDTO>()
                    .Where(m => ids.Contains(m.Id))
                    .ToList()
                    .ToDictionary(m => m.Id);

                // As in AddRange, the caller's objects are encrypted in place. Their CrtData and
                // KeyData hold ciphertext after this call.
                EncryptCertificates(list);

                // Items whose id has no stored row are skipped without error. When the input holds
                // two items with the same id, say 5, the second overwrites the first, and its
                // values are the ones saved.
                foreach (var certificate in list)
                {
                    if (existing.TryGetValue(certificate.Id, out var dbItem))
                    {
                        dbItem.Name = certificate.Name;
                        dbItem.FileName = certificate.FileName;
                        dbItem.SerialNumber = certificate.SerialNumber;
                        dbItem.CrtData = certificate.CrtData;
                        dbItem.KeyData = certificate.KeyData;
                        dbItem.ValidFrom = certificate.ValidFrom;
                        dbItem.ValidTo = certificate.ValidTo;
                    }
                }

                db.SaveChanges();
            }
        }

        /// <inheritdoc />
        public void DeleteByIds(IEnumerable<int> ids)
        {
            // Duplicate ids are removed before the query. A null or empty sequence returns with no
            // database access.
            var idList = ids?.Distinct().ToList();
            if (idList == null || idList.Count == 0)
            {
                return;
            }

            using (CommonSubjectsDbContext db = new CommonSubjectsDbContext())
            {
                var certificates = db.Set<KsefCertificateDTO>().Where(m => idList.Contains(m.Id)).ToList();
                // If none of the ids exists, the method returns without calling SaveChanges.
                if (!certificates.Any())
                {
                    return;
                }

                db.Set<KsefCertificateDTO>().RemoveRange(certificates);
                db.SaveChanges();
            }
        }

        /// <inheritdoc />
        public List<KsefCertificatesUserDTO> GetAllUserIdsForCertificates()
        {
            using (CommonSubjectsDbContext db = new CommonSubjectsDbContext())
            {
                return db.Set<KsefCertificatesUserDTO>().ToList();
            }
        }

        /// <inheritdoc />
        public int? GetCertificateIdForUser(int userId)
        {
            using (CommonSubjectsDbContext db = new CommonSubjectsDbContext())
            {
                // The cast to int? makes FirstOrDefault return null rather than 0 for a user with
                // no assignment.
                return db.Set<KsefCertificatesUserDTO>()
                    .Where(x => x.UserId == userId)
                    .Select(x => (int?)x.CertificateId)
                    .FirstOrDefault();
            }
        }

        /// <inheritdoc />
        public void UpdateKsefCertificatesUsers(IEnumerable<KsefCertificatesUsersUpdate> updates)
        {
            var updateList = updates?.ToList();
            if (updateList == null || updateList.Count == 0)
            {
                return;
            }

            using (CommonSubjectsDbContext db = new CommonSubjectsDbContext())
            {
                // Existing assignments are loaded in one query and keyed by user id, one row per
                // user.
                var userIds = updateList.Select(x => x.UserId).Distinct().ToList();
                var existing = db.Set<KsefCertificatesUserDTO>()
                    .Where(x => userIds.Contains(x.UserId))
                    .ToList()
                    .ToDictionary(x => x.UserId);
                var dbSet = db.Set<KsefCertificatesUserDTO>();

                foreach (var update in updateList)
                {
                    // There are four cases: a row exists with a new id, so it is updated; a row
                    // exists with a null id, so it is deleted; no row exists with an id, so a row
                    // is inserted; no row exists with a null id, so nothing happens. For example,
                    // user 7 with no row and CertificateId 3 gets a new row (7, 3).
                    if (existing.TryGetValue(update.UserId, out var dbItem))
                    {
                        if (update.CertificateId.HasValue)
                        {
                            dbItem.CertificateId = update.CertificateId.Value;
                        }
                        else
                        {
                            dbSet.Remove(dbItem);
                        }
                    }
                    else if (update.CertificateId.HasValue)
                    {
                        var newDbItem = new KsefCertificatesUserDTO
                        {
                            UserId = update.UserId,
                            CertificateId = update.CertificateId.Value
                        };
                        db.Entry(newDbItem).State = EntityState.Added;
                        dbSet.Add(newDbItem);
                    }
                }

                db.SaveChanges();
            }
        }

        /// <summary>
        /// Null items are skipped. Null or empty byte arrays are left unchanged, so an empty key
        /// stays empty rather than becoming encrypted output.
        /// </summary>
        private void EncryptCertificates(IEnumerable<KsefCertificateDTO> certificates)
        {
            foreach (var certificate in certificates)
            {
                if (certificate == null)
                {
                    continue;
                }

                if (certificate.CrtData != null && certificate.CrtData.Length > 0)
                {
                    certificate.CrtData = _cryptographyService.Encrypt(certificate.CrtData);
                }

                if (certificate.KeyData != null && certificate.KeyData.Length > 0)
                {
                    certificate.KeyData = _cryptographyService.Encrypt(certificate.KeyData);
                }
            }
        }

        /// <summary>
        /// This mirrors EncryptCertificates: it decrypts in place, skips null items and empty
        /// arrays, and returns the same list it was given.
        /// </summary>
        private List<KsefCertificateDTO> DecryptCertificates(List<KsefCertificateDTO> certificates)
        {
            if (certificates == null || certificates.Count == 0)
            {
                return certificates;
            }

            foreach (var certificate in certificates)
            {
                if (certificate == null)
                {
                    continue;
                }

                if (certificate.CrtData != null && certificate.CrtData.Length > 0)
                {
                    certificate.CrtData = _cryptographyService.Decrypt(certificate.CrtData);
                }

                if (certificate.KeyData != null && certificate.KeyData.Length > 0)
                {
                    certificate.KeyData = _cryptographyService.Decrypt(certificate.KeyData);
                }
            }

            return certificates;
        }
    }
}
