using System;
using System.Collections.Generic;
using PrilaDex.Common.Business.Interfaces.Tags.DTO;
using PrilaDex.Common.Interfaces.Events;

namespace PrilaDex.Common.Business.Interfaces.Tags.Repositories
{
    /// <summary>
    /// The tags of each registered owner, read once and kept until they change.
    /// </summary>
    public interface ICachedTagsRepository
    {
        IEnumerable<Tag> Get(string owner);

        IEnumerable<Tag> Get(string owner, Predicate<Tag> predicate);

        Tag Get(string owner, int id);

        void RegisterTags(string owner, Guid guid);

        event TagsCleanupEventHandler CleanupRequested;
    }
}
