/*
 * Stands as the tag store for purchase card-index rows, where each explicit
 * ICardIndexTagRepository member throws NotSupportedException. Reading tags, writing one or many,
 * and the set-method selector all end in that exception. Only CleanupRequested is public on the
 * class type; the rest need an interface reference.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Events;
using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Cyvetro.Handel.Purchase.Interfaces.DTO;

namespace PrilaDex.Handel.Dal.Repositories.Tags
{
    public class PurchaseTagsRepository : ICardIndexTagRepository<PurchaseCardIndexDTO>
    {
        public event TagsCleanupEventHandler CleanupRequested;

        /// <summary>
        /// A caller asking for all tags gets the exception rather than an empty result.
        /// </summary>
        IEnumerable<CardIndexTag> ICardIndexTagRepository<PurchaseCardIndexDTO>.GetAllTags()
        {
            throw new NotSupportedException();
        }

        IEnumerable<CardIndexTag> ICardIndexTagRepository<PurchaseCardIndexDTO>.GetAvailableTags()
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<PurchaseCardIndexDTO>.SetTag(int id, string tag)
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<PurchaseCardIndexDTO>.SetTags(string filter, string tag)
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<PurchaseCardIndexDTO>.SetTags(IEnumerable<int> iterator, string tag)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// No SetTagsMethod value is ever produced, so callers cannot branch on the selector's
        /// answer.
        /// </summary>
        SetTagsMethod ICardIndexTagRepository<PurchaseCardIndexDTO>.SetTagsMethodSelector()
        {
            throw new NotSupportedException();
        }
    }
}
