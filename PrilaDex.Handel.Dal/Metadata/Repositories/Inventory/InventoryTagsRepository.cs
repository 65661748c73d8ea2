/*
 * Tag repository for inventory document card-index rows that refuses every tag operation. Each of
 * its six methods, reading all or available tags, tagging one id, tagging by filter or by id list,
 * and choosing the tagging method, is an explicit ICardIndexTagRepository member, reachable only
 * through an interface reference, and each throws NotSupportedException.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Events;
using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Handel.Interfaces.DTO;

namespace PrilaDex.Handel.Dal.Metadata.Repositories.Inventory
{
    public class InventoryTagsRepository : ICardIndexTagRepository<InventoryDocumentCardIndexDTO>
    {
        /// <summary>
        /// Field-like event: handlers added or removed are kept in this instance.
        /// </summary>
        public event TagsCleanupEventHandler CleanupRequested;

        IEnumerable<CardIndexTag> ICardIndexTagRepository<InventoryDocumentCardIndexDTO>.GetAllTags()
        {
            throw new NotSupportedException();
        }

        IEnumerable<CardIndexTag> ICardIndexTagRepository<InventoryDocumentCardIndexDTO>.GetAvailableTags()
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<InventoryDocumentCardIndexDTO>.SetTag(int id, string tag)
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<InventoryDocumentCardIndexDTO>.SetTags(string filter, string tag)
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<InventoryDocumentCardIndexDTO>.SetTags(IEnumerable<int> iterator, string tag)
        {
            throw new NotSupportedException();
        }

        SetTagsMethod ICardIndexTagRepository<InventoryDocumentCardIndexDTO>.SetTagsMethodSelector()
        {
            throw new NotSupportedException();
        }
    }
}
