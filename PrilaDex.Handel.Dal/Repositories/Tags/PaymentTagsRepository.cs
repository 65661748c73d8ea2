/*
 * Stands as the tag store for payment card-index rows, with every explicit ICardIndexTagRepository
 * member throwing NotSupportedException. No tag is listed or assigned through it, whether by id,
 * filter or id list. CleanupRequested can be reached directly on the class, while the other
 * members need the interface.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Events;
using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Handel.Interfaces.DTO.Payments;

namespace PrilaDex.Handel.Dal.Repositories.Tags
{
    public class PaymentTagsRepository : ICardIndexTagRepository<PaymentCardIndexDTO>
    {
        public event TagsCleanupEventHandler CleanupRequested;

        /// <summary>
        /// Throws before returning, so a caller sees an exception instead of any tag sequence.
        /// </summary>
        IEnumerable<CardIndexTag> ICardIndexTagRepository<PaymentCardIndexDTO>.GetAllTags()
        {
            throw new NotSupportedException();
        }

        IEnumerable<CardIndexTag> ICardIndexTagRepository<PaymentCardIndexDTO>.GetAvailableTags()
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<PaymentCardIndexDTO>.SetTag(int id, string tag)
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<PaymentCardIndexDTO>.SetTags(string filter, string tag)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The id sequence is never enumerated, so a null or lazy sequence causes no work before
        /// the exception.
        /// </summary>
        void ICardIndexTagRepository<PaymentCardIndexDTO>.SetTags(IEnumerable<int> iterator, string tag)
        {
            throw new NotSupportedException();
        }

        SetTagsMethod ICardIndexTagRepository<PaymentCardIndexDTO>.SetTagsMethodSelector()
        {
            throw new NotSupportedException();
        }
    }
}
