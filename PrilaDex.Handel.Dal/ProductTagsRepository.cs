/*
 * Tag repository for product card-index rows that refuses every tag operation. Its six methods,
 * reading all or available tags, tagging one id, tagging by filter or by id list, and choosing the
 * tagging method, are explicit ICardIndexTagRepository members, reachable only through an
 * interface reference, and each throws NotSupportedException.
 */
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Events;
using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Cyvetro.Handel.Products.Interfaces.DTO;

namespace PrilaDex.Handel.Dal
{
    public class ProductTagsRepository : ICardIndexTagRepository<ProductCardIndexDTO>
    {
        /// <summary>
        /// Field-like event: handlers added or removed are kept in this instance.
        /// </summary>
        public event TagsCleanupEventHandler CleanupRequested;

        IEnumerable<CardIndexTag> ICardIndexTagRepository<ProductCardIndexDTO>.GetAllTags()
        {
            throw new NotSupportedException();
        }

        IEnumerable<CardIndexTag> ICardIndexTagRepository<ProductCardIndexDTO>.GetAvailableTags()
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<ProductCardIndexDTO>.SetTag(int id, string tag)
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<ProductCardIndexDTO>.SetTags(string filter, string tag)
        {
            throw new NotSupportedException();
        }

        void ICardIndexTagRepository<ProductCardIndexDTO>.SetTags(IEnumerable<int> iterator, string tag)
        {
            throw new NotSupportedException();
        }

        SetTagsMethod ICardIndexTagRepository<ProductCardIndexDTO>.SetTagsMethodSelector()
        {
            throw new NotSupportedException();
        }
    }
}
