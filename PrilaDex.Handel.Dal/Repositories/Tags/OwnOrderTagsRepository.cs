/*
 * Acts as the tag store for own-order card-index rows, yet each explicit ICardIndexTagRepository
 * member only throws NotSupportedException. Listing tags, tagging one id, tagging by filter or by
 * id list, and choosing the set method all fail alike. CleanupRequested is the one member usable
 * through the class type itself.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Events;
using System;
using System.Collections.Generic;
using PrilaDex.Handel.Interfaces.DTO.Orders;
using PrilaDex.Common.Interfaces.CardIndex;

namespace PrilaDex.Handel.Dal.Repositories.Tags
{
    public class OwnOrderTagsRepository : ICardIndexTagRepository<OwnOrderCardIndexDTO>
    {
        public event TagsCleanupEventHandler CleanupRequested;

        IEnumerable<CardIndexTag> ICardIndexTagRepository<OwnOrderCardIndexDTO>.GetAllTags()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Callers expecting the available tags receive an exception, not an empty sequence.
        /// </summary>
        IEnumerable<CardIndexTag> ICardIndexTagRepository<OwnOrderCardIndexDTO>.GetAvailableTags()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The id and tag are not checked; zero, negative or null values all reach the same throw.
        /// </summary>
        void ICardIndexTagRepository<OwnOrderCardIndexDTO>.SetTag(int id, string tag)
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<OwnOrderCardIndexDTO>.SetTags(string filter, string tag)
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<OwnOrderCardIndexDTO>.SetTags(IEnumerable<int> iterator, string tag)
        {
            throw new NotSupportedException();
        }

        SetTagsMethod ICardIndexTagRepository<OwnOrderCardIndexDTO>.SetTagsMethodSelector()
        {
            throw new NotSupportedException();
        }
    }
}
