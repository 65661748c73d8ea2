/*
 * Stores, updates, reads and deletes file and link attachments, plus their tags, through Entity
 * Framework. Each method opens and disposes its own AttachmentsDbContext, so no tracked state is
 * shared between calls. Several updates attach a stub entity that holds only the key and then set
 * chosen properties, so only those columns are written. ContentType is read as a bit set: bit 1
 * marks stored content and bit 2 marks a link, so a value of 3 counts as both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Business.Interfaces.Attachments;
using PrilaDex.Common.Business.Interfaces.Attachments.DTO;
using PrilaDex.Common.Business.Infrastructure.Attachments.DAL;
using PrilaDex.Common.Business.Infrastructure.Attachments.DAL.DTO;

namespace PrilaDex.Common.Business.Infrastructure.Attachments.Repositories
{
    public class AttachmentsRepository : IAttachmentsRepository
    {
        public int CreateAttachment(AttachmentMetadata metadata, byte[] content)
        {
            using (var dbContext = new AttachmentsDbContext())
            {
                // Only 0 and 3 are mapped: 0 becomes false and 3 becomes true. Null or any other
                // value stores null, which GetAttachmentsByOwner reads back as
                // ShouldSendState.Nothing.
                bool? bShouldSend = null;
                if (metadata.ShouldSend != null)
                {
                    if (metadata.ShouldSend.Value == 0)
                    {
                        bShouldSend = false;
                    } else if (metadata.ShouldSend.Value == 3)
                    {
                        bShouldSend = true;
                    }
                }
                var attachment = dbContext.Attachments.Add(new Attachment
                {
                    Name = metadata.Name,
                    Description = metadata.Description,
                    OwnerType = metadata.OwnerType,
                    OwnerId = metadata.OwnerId,
                    CreatedByUserId = metadata.CreatedByUserId,
                    CreatedDateTime = metadata.CreatedDateTime,
                    IsPrivate = metadata.IsPrivate ?? false,
                    Content = content,
                    ModuleCode = metadata.ModuleCode,
                    ShouldSend = bShouldSend,
                    UrlLink = metadata.UrlLink,
                    EmailRecipients = metadata.EmailRecipients,
                    SentByUserId = metadata.SentByUserId,
                    SentDateTime = metadata.SentDateTime,
                    ExternalId = metadata.ExternalId
                });
                // The Id is read after SaveChanges, once a store-generated key has been written
                // back to the entity, so the caller gets the key that was finally written.
                dbContext.SaveChanges();
                int result = attachment.Id;
                
                return result;
            }
        }

        /// <summary>
        /// Overwrites Description, ShouldSend and IsPrivate and syncs the tag rows to
        /// attachmentUpdate.Tags, which must not be null. It returns true whenever the save does
        /// not throw.
        /// </summary>
        public bool UpdateAttachment(AttachmentUpdate attachmentUpdate)
        {
            using (var dbContext = new AttachmentsDbContext())
            {
                // The stub has only Id set, so every property not marked below keeps its default
                // and is left out of the UPDATE.
                var attachment = dbContext.Attachments.Attach(
                    new Attachment
                    {
                        Id = attachmentUpdate.Id
                    });

                attachment.Description = attachmentUpdate.Description;
                attachment.ShouldSend = attachmentUpdate.ShouldSend;
                attachment.IsPrivate = attachmentUpdate.IsPrivate;

                dbContext.Entry(attachment).
                         Property(a => a.Description).
                         IsModified = true;

                dbContext.Entry(attachment).
                    Property(a => a.ShouldSend).
                    IsModified = true;

                dbContext.Entry(attachment).
                    Property(a => a.IsPrivate).
                    IsModified = true;

                // ContentType is marked as not modified so that the stub's default never
                // overwrites the stored value.
                dbContext.Entry(attachment).
                    Property(a => a.ContentType).
                    IsModified = false;

                // This is a query, not a list: each FirstOrDefault below runs its own database
                // lookup, and tags added in the loop are not yet saved, so they are not seen by
                // it.
                var existingTags = dbContext.AttachmentTags.Where(t => t.AttachmentId == attachmentUpdate.Id);

                foreach (string tag in attachmentUpdate.Tags)
                {
                    if (existingTags.FirstOrDefault(t => t.Value == tag) == null)
                    {
                        //New tag
                        dbContext.AttachmentTags.Add(new AttachmentTag
                        {
                            Value = tag,
                            AttachmentId = attachmentUpdate.Id
                        });
                    }
                }

                // Example: stored tags {a, b} and new tags {b, c} add c, delete a and keep b. The
                // Contains call runs in the database query.
                foreach (AttachmentTag existingTag in existingTags.Where(t => !attachmentUpdate.Tags.Contains(t.Value)))
                {
                    //Removed tag
                    dbContext.Entry(existingTag).State = System.Data.Entity.EntityState.Deleted;
                }

                // Validation is switched off so that the stub, whose unset properties hold
                // defaults, is saved without being checked.
                dbContext.Configuration.ValidateOnSaveEnabled = false;
                dbContext.SaveChanges();

                return true;
            }
        }

        public bool UpdateAttachmentUrlLink(int id, string urlLink)
        {
            using (var dbContext = new AttachmentsDbContext())
            {
                var attachment = dbContext.Attachments.Attach(
                    new Attachment
                    {
                        Id = id
                    });

                // Change tracking compares this value with the stub's null, so passing null marks
                // nothing as changed, SaveChanges writes no row, and the method returns false.
                attachment.UrlLink = urlLink;
                return dbContext.SaveChanges() > 0;
            }
        }

        /// <summary>
        /// Only properties whose new value differs from the stub's default are detected as changed.
        /// For example, a null sentDateTime leaves the stored SentDateTime as it was.
        /// </summary>
        public bool UpdateAttachmentFileHubStatus(int id, int sentByUserId, DateTime? sentDateTime, Guid? fileHubAttachmentId, string emailRecipients)
        {
            using (var dbContext = new AttachmentsDbContext())
            {
                var attachment = dbContext.Attachments.Attach(
                    new Attachment
                    {
                        Id = id
                    });

                attachment.SentByUserId = sentByUserId;
                attachment.ExternalId   = fileHubAttachmentId;
                attachment.SentDateTime = sentDateTime;
                attachment.EmailRecipients = emailRecipients;

                return dbContext.SaveChanges() > 0;
            }
        }

        public bool DeleteAttachment(int attachmentId)
        {
            using (var dbContext = new AttachmentsDbContext())
            {
                // Find returns null for an unknown id, and Entity Framework's Remove then throws
                // instead of the method returning false.
                var attachment = dbContext.Attachments.Find(attachmentId);
                dbContext.Attachments.Remove(attachment);
                dbContext.SaveChanges();
                
                return true;
            }
        }
        
        public bool DeleteAttachments(IEnumerable<int> attachmentIds)
        {
            using (var dbContext = new AttachmentsDbContext())
            {
                // Matching rows are loaded into memory before removal. Ids that don't exist are
                // ignored, and an empty id list deletes nothing but still returns true.
                var attachments = dbContext.Attachments.Where(attachment => attachmentIds.Contains(attachment.Id)).ToList();
                dbContext.Attachments.RemoveRange(attachments);
                dbContext.SaveChanges();
                
                return true;
            }
        }

        public bool DeleteAttachmentsForOwner(string ownerType, int ownerId)
        {
            using (var dbContext = new AttachmentsDbContext())
            {
                // RemoveRange enumerates this query, so every matching attachment is loaded and
                // then deleted one entity at a time on save.
                var toDelete = dbContext.Attachments
                    .Where(r => r.OwnerType == ownerType &&
                        r.OwnerId == ownerId);
                dbContext.Attachments.RemoveRange(toDelete);
                dbContext.SaveChanges();
                
                return true;
            }
        }

        public byte[] GetAttachmentContent(int attachmentId)
        {
            using (var dbContext = new AttachmentsDbContext())
            {
                // An unknown id makes Find return null, so reading Content throws rather than
                // returning null.
                return dbContext.Attachments.Find(attachmentId).Content;
            }
        }

        public string GetAttachmentUrlLink(int attachmentId)
        {
            using (var dbContext = new AttachmentsDbContext())
            {
                // Unlike GetAttachmentContent, this method returns null for an unknown id.
                var attachment = dbContext.Attachments.Find(attachmentId);

                return attachment?.UrlLink;
            }
        }

        public bool IsLinkAttachment(int attachmentId)
        {
            using (var dbContext = new AttachmentsDbContext())
            {
                var attachment = dbContext.Attachments.Find(attachmentId);
                if (attachment == null) return false;

                // Tests bit 2 only. A ContentType of 3 is therefore both a link and a content
                // attachment, while 1 is content only.
                var result = (attachment.ContentType & 2) == 2;

                return result;
            }
        }

        /// <summary>
        /// Tests the same bit as the id overload, but on metadata already in memory, without a
        /// database call.
        /// </summary>
        public bool IsLinkAttachment(AttachmentMetadata attachment)
        {
            if (attachment == null)
                return false;

            var result = (attachment.ContentType & 2) == 2;

            return result;
        }

        public bool IsContentAttachment(int attachmentId)
        {
            using (var dbContext = new AttachmentsDbContext())
            {
                var attachment = dbContext.Attachments.Find(attachmentId);
                if (attachment == null) return false;

                // Tests bit 1. For example, ContentType 2 gives false here but true in
                // IsLinkAttachment.
                var result = (attachment.ContentType & 1) == 1;

                return result;
            }
        }

        public bool IsContentAttachment(AttachmentMetadata attachment)
        {
            if (attachment == null)
                return false;

            var result = (attachment.ContentType & 1) == 1;

            return result;
        }

        /// <summary>
        /// Returns metadata for one owner without the Content bytes, so large files are not loaded.
        /// An owner with no rows yields an empty sequence.
        /// </summary>
        public IEnumerable<AttachmentMetadata> GetAttachmentsByOwner(string ownerType, int ownerId)
        {
            using (var dbContext = new AttachmentsDbContext())
            {
                // The projection runs in the database and ToList materialises it, Tags included,
                // before the context is disposed.
                var attachments = dbContext.Attachments
                    .Where(r => r.OwnerType == ownerType && r.OwnerId == ownerId)
                    .Select(a => new
                    {
                        a.Id,
                        a.Name,
                        a.Description,
                        a.OwnerType,
                        a.OwnerId,
                        a.CreatedByUserId,
                        a.CreatedDateTime,
                        a.Tags,
                        a.ModuleCode,
                        a.ShouldSend,
                        a.IsPrivate,
                        a.SentByUserId,
                        a.SentDateTime,
                        a.ExternalId,
                        a.EmailRecipients,
                        a.ContentType
                    }).ToList();

                // This Select runs in memory over the loaded list and is deferred, so each
                // enumeration by the caller builds new AttachmentMetadata objects.
                return attachments.Select(a => new AttachmentMetadata
                {
                    Id = a.Id,
                    Name = a.Name,
                    Description = a.Description,
                    OwnerType = a.OwnerType,
                    OwnerId = a.OwnerId,
                    CreatedByUserId = a.CreatedByUserId,
                    CreatedDateTime = a.CreatedDateTime,
                    Tags = a.Tags.Select(x => x.Value),
                    ModuleCode = a.ModuleCode,
                    ShouldSend = a.ShouldSend == null ? AttachmentMetadata.ShouldSendState.Nothing : 
                        a.ShouldSend == false ? AttachmentMetadata.ShouldSendState.No : AttachmentMetadata.ShouldSendState.Yes,
                    IsPrivate = a.IsPrivate,
                    
                    SentByUserId     = a.SentByUserId,
                    SentDateTime     = a.SentDateTime,
                    ExternalId       = a.ExternalId,
                    EmailRecipients  = a.EmailRecipients,
                    ContentType      = a.ContentType
                });
            }
        }
    }
}
