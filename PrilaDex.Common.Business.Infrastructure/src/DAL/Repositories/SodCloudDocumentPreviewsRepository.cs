/*
 * Stores and reads document preview records keyed by DocumentGuid, copying DocumentGuid,
 * SodDocumentPreview, DocumentFetchTime, RowVersion and SodDocumentPreviewString between
 * SodCloudDocumentPreviewDTO and SodCloudDocumentPreviewEntity in both directions. Each method
 * opens and disposes its own CommonDbContext, so calls share no state and the returned DTOs are
 * detached from the database. Write failures reported as DbUpdateException are rethrown as
 * InvalidOperationException naming the document guid.
 */
using PrilaDex.Common.Business.Infrastructure.DAL.Entities;
using PrilaDex.Common.Business.Interfaces.SodCloud.DTO;
using PrilaDex.Common.Business.Interfaces.SodCloud.Repositories;
using System;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Repositories
{
    public class SodCloudDocumentPreviewsRepository : ISodCloudDocumentPreviewsRepository
    {
        public void Add(SodCloudDocumentPreviewDTO sodCloudDocumentPreview)
        {
            if (sodCloudDocumentPreview == null)
            {
                throw new ArgumentNullException(nameof(sodCloudDocumentPreview));
            }

            // Only DbUpdateException is wrapped, with the original kept as inner exception; any
            // other exception from the context passes through unchanged.
            try
            {
                using (var dbContext = new CommonDbContext())
                {
                    var entity = new SodCloudDocumentPreviewEntity()
                    {
                        DocumentGuid = sodCloudDocumentPreview.DocumentGuid,
                        SodDocumentPreview = sodCloudDocumentPreview.SodDocumentPreview,
                        DocumentFetchTime = sodCloudDocumentPreview.DocumentFetchTime,
                        RowVersion = sodCloudDocumentPreview.RowVersion,
                        SodDocumentPreviewString = sodCloudDocumentPreview.SodDocumentPreviewString
                    };

                    dbContext.Set<SodCloudDocumentPreviewEntity>().Add(entity);
                    dbContext.SaveChanges();
                }
            }
            catch (DbUpdateException e)
            {
                throw new InvalidOperationException($"An error occurred while saving the document {sodCloudDocumentPreview.DocumentGuid} preview.", e);
            }
        }

        public SodCloudDocumentPreviewDTO GetById(Guid documentGuid)
        {
            // Guid.Empty returns null without opening a context, the same result as an unknown id.
            if (documentGuid == Guid.Empty)
            {
                return null;
            }

            using (var dbContext = new CommonDbContext())
            {
                // FirstOrDefault tolerates several rows for one guid and returns whichever comes
                // first, whereas Remove uses SingleOrDefault, which throws when more than one row
                // matches.
                var sodCloudDocumentPreview = dbContext.Set<SodCloudDocumentPreviewEntity>().FirstOrDefault(m => m.DocumentGuid == documentGuid);

                if (sodCloudDocumentPreview == null)
                {
                    return null;
                }

                return new SodCloudDocumentPreviewDTO()
                {
                    DocumentGuid = sodCloudDocumentPreview.DocumentGuid,
                    SodDocumentPreview = sodCloudDocumentPreview.SodDocumentPreview,
                    DocumentFetchTime = sodCloudDocumentPreview.DocumentFetchTime,
                    RowVersion = sodCloudDocumentPreview.RowVersion,
                    SodDocumentPreviewString = sodCloudDocumentPreview.SodDocumentPreviewString
                };
            }
        }

        public IList<SodCloudDocumentPreviewDTO> GetByList(IList<Guid> documentIds)
        {
            if (documentIds == null || documentIds.Count == 0)
            {
                return new List<SodCloudDocumentPreviewDTO>();
            }

            using (var dbContext = new CommonDbContext())
            {
                // Contains on the id list is translated into a SQL IN clause, and the first ToList
                // loads the entities so the DTO projection runs in memory. Ids with no row are
                // simply absent, so the result can be shorter than the input and does not follow
                // its order.
                return dbContext.Set<SodCloudDocumentPreviewEntity>().Where(m => documentIds.Contains(m.DocumentGuid)).ToList().Select(entity => new SodCloudDocumentPreviewDTO()
                {
                    DocumentGuid = entity.DocumentGuid,
                    SodDocumentPreview = entity.SodDocumentPreview,
                    DocumentFetchTime = entity.DocumentFetchTime,
                    RowVersion = entity.RowVersion,
                    SodDocumentPreviewString = entity.SodDocumentPreviewString
                }).ToList();
            }
        }

        public bool IsExist(Guid documentGuid)
        {
            if (documentGuid == Guid.Empty)
            {
                return false;
            }

            using (var dbContext = new CommonDbContext())
            {
                // Any lets the database answer the existence check without loading the preview
                // data.
                return dbContext.Set<SodCloudDocumentPreviewEntity>().Where(s => s.DocumentGuid == documentGuid).Any();
            }
        }

        /// <summary>
        /// Returns true only when a row was found and deleted; an unknown guid returns false
        /// without error.
        /// </summary>
        public bool Remove(Guid documentGuid)
        {
            using (var dbContext = new CommonDbContext())
            {
                var sodCloudDocuemntPreview = dbContext.Set<SodCloudDocumentPreviewEntity>().SingleOrDefault(d => d.DocumentGuid == documentGuid);

                if (sodCloudDocuemntPreview != null)
                {
                    try
                    {
                        dbContext.Set<SodCloudDocumentPreviewEntity>().Remove(sodCloudDocuemntPreview);
                        dbContext.SaveChanges();
                        return true;
                    }
                    catch (DbUpdateException e)
                    {
                        throw new InvalidOperationException($"An error occurred while removing the document {sodCloudDocuemntPreview.DocumentGuid} preview.", e);
                    }
                }
            }

            return false;
        }
    }
}
