/*
 * Works as the tag store for sale-document list rows, and every explicit ICardIndexTagRepository
 * member throws NotSupportedException. No tag is read or set, for one id, a filter or an id list.
 * CleanupRequested is public on the class, while the other members are reachable through the
 * interface only.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Events;
using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Handel.BusinessLayer.DTO;

namespace PrilaDex.Handel.Dal.Repositories.Tags
{
    public class SaleTagsRepository : ICardIndexTagRepository<SaleDocumentListDto>
    {
        public event TagsCleanupEventHandler CleanupRequested;

        IEnumerable<CardIndexTag> ICardIndexTagRepository<SaleDocumentListDto>.GetAllTags()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The exception replaces any result, so an empty available-tag list never comes from here.
        /// </summary>
        IEnumerable<CardIndexTag> ICardIndexTagRepository<SaleDocumentListDto>.GetAvailableTags()
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<SaleDocumentListDto>.SetTag(int id, string tag)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The filter string is never parsed, so null, empty and well-formed filters fail alike.
        /// </summary>
        void ICardIndexTagRepository<SaleDocumentListDto>.SetTags(string filter, string tag)
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<SaleDocumentListDto>.SetTags(IEnumerable<int> iterator, string tag)
        {
            throw new NotSupportedException();
        }

        SetTagsMethod ICardIndexTagRepository<SaleDocumentListDto>.SetTagsMethodSelector()
        {
            throw new NotSupportedException();
        }
    }
}
