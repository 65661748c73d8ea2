using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Business.Interfaces.Tags.DTO;
using PrilaDex.Common.Business.Interfaces.Tags.Repositories;
using PrilaDex.Common.Interfaces.Events;
using PrilaDex.Users.Interfaces.Services;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace PrilaDex.Common.Business.Infrastructure.Tags
{
    /// <summary>
    /// Implementation of <see cref="ICachedTagsRepository"/>.
    /// </summary>
    public class CachedTagsRepository : ICachedTagsRepository, IDisposable
    {
        private ILoginService loginService;

        /// <summary>
        /// Maps from <see cref="TagOwner.Name">TagOwner's name</see> to <see cref="TagCache"/>.
        /// </summary>
        private Dictionary<string, TagCache> tagCache_ = new Dictionary<string, TagCache>();

        /// <summary>
        /// CachedTagsRepository
        /// </summary>
        public CachedTagsRepository(ILoginService loginService)
        {
            this.loginService = loginService;
            // This subscription stays in place until Dispose; a null loginService throws
            // NullReferenceException here.
            this.loginService.UserLoggedOff += LoginService_UserLoggedOff;
        }

        /// <summary>
        /// Get all the tags for the given owner.
        /// </summary>
        /// <param name="owner">The value of <see cref="TagOwner.Name"/></param>
        /// <returns>An <see cref="IEnumerable{T}"/> containing all relevant tags.</returns>
        /// <exception cref="InvalidOperationException">When the operation failed.</exception>
        public IEnumerable<Tag> Get(string owner)
        {
            return Lookup(owner);
        }

        /// <summary>
        /// Get all the tags for the given owner, which comply with a predicate.
        /// </summary>
        /// <param name="owner">The value of <see cref="TagOwner.Name"/></param>
        /// <param name="predicate">A function testing if the given <see cref="Tag"/> should be included in the result.</param>
        /// <returns>An <see cref="IEnumerable{T}"/> containing all relevant tags.</returns>
        /// <exception cref="InvalidOperationException">When the operation failed.</exception>
        public IEnumerable<Tag> Get(string owner, Predicate<Tag> predicate)
        {
            // Where is lazy: the predicate runs when the result is enumerated, against the cached
            // list as it is at that time.
            return Lookup(owner).Where(x => predicate(x));
        }

        /// <summary>
        /// Get the tag with the given id.
        /// </summary>
        /// <param name="owner">The value of <see cref="TagOwner.Name"/></param>
        /// <param name="id">The value of <see cref="Tag.Id"/> of the Tag to retrieve.</param>
        /// <returns>The <see cref="Tag"/> with the given <paramref name="id"/> of null when no tag was found.</returns>
        /// <exception cref="InvalidOperationException">When the operation failed.</exception>
        public Tag Get(string owner, int id)
        {
            // Returns null when no tag matches; if ids repeat, the first one in load order wins.
            return Lookup(owner).Where(x => id == x.Id).FirstOrDefault();
        }

        /// <summary>
        /// Call this method to register any (changes in the)  tags at runtime.
        /// <para>Any already registered tags for the given <paramref name="owner"/> will be disposed and
        /// replaced by newly loaded tags.</para>
        /// </summary>
        /// <param name="owner">The <see cref="TagOwner.Name"/> for this application area.</param>
        /// <param name="guid">The <see cref="TagOwner.Guid"/> for this application area.</param>
        /// <exception cref="InvalidOperationException">When creation failed.</exception>
        public void RegisterTags(string owner, Guid guid)
        {
            // Detaching before Dispose keeps the replaced cache's own cleanup event, which its
            // Dispose raises, from reaching this repository's listeners, so replacing an owner
            // sends no notification.
            if (tagCache_.TryGetValue(owner, out TagCache existing) && existing != null)
            {
                existing.CleanupRequested -= TagCache_CleanupRequested;
                existing.Dispose();
            }

            var tags = new TagCache(owner, guid);

            tags.CleanupRequested += TagCache_CleanupRequested;

            // The indexer overwrites an existing entry, so registering the same owner twice
            // replaces the cache rather than throwing as Add would.
            tagCache_[owner] = tags;
        }

        /// <summary>
        /// The <see cref="TagCache"/> has no more tags cached.
        /// </summary>
        private void TagCache_CleanupRequested(object sender, TagsCleanupEventArgs e)
        {
            // Once disposed, cleanup events from caches are no longer passed on.
            if (!disposedValue)
            {
                CleanupRequested?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Signals the all its retrieved tags should be cleared.
        /// </summary>
        public event TagsCleanupEventHandler CleanupRequested;

        #region Helper methods

        /// <summary>
        /// Get the <see cref="TagCache"/> for the given name.
        /// </summary>
        /// <param name="name">The value of <see cref="TagOwner.Name"/></param>
        private List<Tag> Lookup(string name)
        {
            if (tagCache_.TryGetValue(name, out TagCache tags))
            {
                return tags.Tags;
            }

            // An unknown owner gets a fresh empty list that is not cached and not tracked.
            return new List<Tag>();
        }

        /// <summary>
        /// Will remove any <see cref="Tag"/> data linked to this user
        /// </summary>
        private void LoginService_UserLoggedOff(object sender, EventArgs e)
        {
            if (tagCache_ != null)
            {
                foreach (var item in tagCache_)
                {
                    // Entries stay in the dictionary, so the next read for an owner loads its tags
                    // again and resumes tracking.
                    item.Value?.Clear();
                }
            }
        }

        #endregion

        #region IDisposable Support

        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (loginService != null)
                    {
                        // Unsubscribing stops logoff callbacks from reaching this instance after
                        // it is disposed.
                        loginService.UserLoggedOff -= LoginService_UserLoggedOff;
                        loginService = null;
                    }

                    if (tagCache_ != null)
                    {
                        foreach (var item in tagCache_)
                        {
                            var tags = item.Value;

                            if (tags != null)
                            {
                                // Detach before disposing each cache so the cleanup event its
                                // Dispose raises does not reach listeners during teardown.
                                tags.CleanupRequested -= TagCache_CleanupRequested;

                                tags.Dispose();
                            }
                        }

                        tagCache_.Clear();

                        tagCache_ = null;
                    }
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// See <see cref="IDisposable"/>
        /// </summary>
        public void Dispose()
        {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Private classes

        /// <summary>
        /// Implements caching for a <see cref="TagOwner"/>.
        /// </summary>
        private class TagCache : IDisposable
        {
            /// <summary>
            /// The owner of the <see cref="Tags"/>.
            /// </summary>
            public TagOwner Owner;

            #region Private fields

            /// <summary>
            /// The actual caching of tags.
            /// </summary>
            private List<Tag> tags_;

            /// <summary>
            /// Indicates that <see cref="OnElementChanged(object, ElementChangedEventArgs)"/> is registered to respond on changes
            /// in the <see cref="CElement"/>s in <see cref="Owner"/>.
            /// </summary>
            private bool tracked_;
            #endregion

            /// <summary>
            /// Create a new instance of <see cref="TagCache"/>.
            /// </summary>
            /// <param name="name">The Name of <see cref="TagOwner"/>.</param>
            /// <param name="guid">The value of <see cref="TagOwner.Guid"/></param>
            /// <exception cref="InvalidOperationException">When the operation failed.</exception>
            public TagCache(string name, Guid guid)
            {
                Owner = new TagOwner(name, guid);
            }

            /// <summary>
            /// Get the value for the property.
            /// <para>If no value was loaded yet <see cref="LoadTags"/> is called and
            /// knowledge about changes in the underlying <see cref="CElement"/>s is asserted
            /// via <seealso cref="Tracked"/>.</para>
            /// </summary>
            public List<Tag> Tags
            {
                get
                {
                    // Null means "not loaded yet"; a loaded but empty list counts as loaded and is
                    // not fetched again.
                    if (tags_ == null)
                    {
                        tags_ = LoadTags();

                        // Change tracking starts only once an owner's tags are actually read; the
                        // setter ignores repeats, so later reloads do not register twice.
                        Tracked = true;
                    }

                    return tags_;
                }
            }

            private List<Tag> LoadTags()
            {
                var tags = new List<Tag>();

                FElements.GetElements(new CIdentifier(Owner.Guid), out DREnumerable<CElement> elements);

                foreach (var elem in elements)
                {
                    // Every element loaded for the owner must be a _CDataTargetFasade, or the cast
                    // throws InvalidCastException.
                    var tag = new Tag
                    {
                        Id = elem.Id.IntId,
                        Name = elem.Title,
                        IsActive = elem.Active,
                        Owner = Owner,
                        Shortcut = elem.Shortcut
                    };

                    tags.Add(tag);
                }

                return tags;
            }

            /// <summary>
            /// Get or set the value for knowledge of changes in the <see cref="CElement"/>s in the <see cref="Owner"/>.
            /// </summary>
            public bool Tracked
            {
                get { return tracked_; }
                set
                {
                    // Registering or unregistering only on a real change keeps the handler from
                    // being added twice or removed when it was never added.
                    if (value != tracked_)
                    {
                        if (value)
                        {
                            FElements.RegisterForElementChanged
                                (Owner.Guid, OnElementChanged);
                        }
                        else
                        {
                            FElements.UnRegisterForElementChanged
                                (Owner.Guid, OnElementChanged);
                        }

                        tracked_ = value;
                    }
                }
            }

            private IResult OnElementChanged(object sender, ElementChangedEventArgs args)
            {
                // Tracking stays on here, so the next read of Tags reloads without registering
                // again.
                ClearCache();

                return new CResult(nameof(TagCache) + "." + nameof(OnElementChanged));
            }


            #region IDisposable Support

            private bool disposedValue;

            protected virtual void Dispose(bool disposing)
            {
                if (!disposedValue)
                {
                    if (disposing)
                    {
                        Clear();
                    }

                    disposedValue = true;
                }
            }

            /// <summary>
            /// See <see cref="IDisposable"/>
            /// </summary>
            public void Dispose()
            {
                // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion

            /// <summary>
            /// The <see cref="TagCache"/> has no more tags cached.
            /// </summary>
            public event TagsCleanupEventHandler CleanupRequested;

            public void ClearCache()
            {
                if (tags_ != null)
                {
                    // Get hands out this same list instance, so emptying it in place also empties
                    // any list a caller still holds; setting it to null forces a reload on the
                    // next access.
                    tags_.Clear();

                    tags_ = null;
                }

                // This is raised even when nothing was loaded, so a logoff notifies listeners once
                // for every registered owner.
                CleanupRequested?.Invoke(this, new TagsCleanupEventArgs(this.Owner.Name));
            }

            public void Clear()
            {
                // Stop listening for element changes first, then drop the tags and raise the
                // cleanup event.
                this.Tracked = false;

                ClearCache();
            }

        }

        #endregion
    }
}
