/*
 * Acts as the tag store for foreign-order card-index rows, but every explicit
 * ICardIndexTagRepository member throws NotSupportedException. This covers both tag reads, the
 * single and bulk writes, and the method selector. CleanupRequested is its only public member
 * reachable without casting to the interface.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Events;
using System;
using System.Collections.Generic;
using PrilaDex.Handel.Interfaces.DTO.Orders;
using PrilaDex.Common.Interfaces.CardIndex;

namespace PrilaDex.Handel.Dal.Repositories.Tags
{
    public class ForeignOrderTagsRepository : ICardIndexTagRepository<ForeignOrderCardIndexDTO>
    {
        public event TagsCleanupEventHandler CleanupRequested;

        /// <summary>
        /// The throw comes before any sequence exists, so callers get an exception here, never an
        /// empty tag list.
        /// </summary>
        IEnumerable<CardIndexTag> ICardIndexTagRepository<ForeignOrderCardIndexDTO>.GetAllTags()
        {
            throw new NotSupportedException();
        }

        IEnumerable<CardIndexTag> ICardIndexTagRepository<ForeignOrderCardIndexDTO>.GetAvailableTags()
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<ForeignOrderCardIndexDTO>.SetTag(int id, string tag)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Neither the filter string here nor the id sequence in the next overload is inspected, so
        /// null or empty input throws the same exception.
        /// </summary>
        void ICardIndexTagRepository<ForeignOrderCardIndexDTO>.SetTags(string filter, string tag)
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<ForeignOrderCardIndexDTO>.SetTags(IEnumerable<int> iterator, string tag)
        {
            throw new NotSupportedException();
        }

        SetTagsMethod ICardIndexTagRepository<ForeignOrderCardIndexDTO>.SetTagsMethodSelector()
        {
            throw new NotSupportedException();
        }
    }
}
