/*
 * Tag repository for price list card-index rows that refuses every tag operation. Its six methods,
 * reading all or available tags, tagging one id, tagging by filter or by id list, and choosing the
 * tagging method, are explicit ICardIndexTagRepository members, reachable only through an
 * interface reference, and each throws NotSupportedException.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Events;
using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Handel.Interfaces.DTO.PricesList;

namespace PrilaDex.Handel.Dal.Repositories.Pricing
{
    public class PricesListTagsRepository : ICardIndexTagRepository<PricesListCardIndexDTO>
    {
        /// <summary>
        /// Field-like event: handlers added or removed are kept in this instance.
        /// </summary>
        public event TagsCleanupEventHandler CleanupRequested;

        IEnumerable<CardIndexTag> ICardIndexTagRepository<PricesListCardIndexDTO>.GetAllTags()
        {
            throw new NotSupportedException();
        }

        IEnumerable<CardIndexTag> ICardIndexTagRepository<PricesListCardIndexDTO>.GetAvailableTags()
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<PricesListCardIndexDTO>.SetTag(int id, string tag)
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<PricesListCardIndexDTO>.SetTags(string filter, string tag)
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<PricesListCardIndexDTO>.SetTags(IEnumerable<int> iterator, string tag)
        {
            throw new NotSupportedException();
        }

        SetTagsMethod ICardIndexTagRepository<PricesListCardIndexDTO>.SetTagsMethodSelector()
        {
            throw new NotSupportedException();
        }
    }
}
