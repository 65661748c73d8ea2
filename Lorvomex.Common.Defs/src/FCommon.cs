using System;
using System.Collections.Generic;
using System.Threading;
using System.Linq.Expressions;
using System.Linq;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Defs
{
    #region NotificationValue
    /// <summary>
    /// Represents a notification value. Would be used by context notification mechanism.
    /// </summary>
    [System.Serializable()]
	public class NotificationValue : EventArgs, ICopyFrom
	{
		private string context;
		private string key;
		private System.Object value;
		private DateTime lastModified;
		private Guid modifiedBy;
		private string host;
		private string client;
        private Guid sessionUid;
		
		/// <summary>
		/// Initializes a new instance of the NotificationValue class.
		/// </summary>
		public NotificationValue()
		{
		}

		/// <summary>
		/// Initializes a new instance of the NotificationValue class using values from existing one.
		/// </summary>
		public NotificationValue(NotificationValue gcv)
		{
			// A null argument yields an instance with all fields at their defaults.
			CopyFrom(gcv);
		}

		/// <summary>
		/// Copies data from passed-in value to current one.
		/// </summary>
		public void CopyFrom(System.Object source)
		{
			// Sources that are not a NotificationValue, including null, leave this instance
			// unchanged. Value is copied as a reference, so both instances share the same object.
			if (source is NotificationValue)
			{
				NotificationValue gcv = (NotificationValue) source;
				this.context = gcv.Context;
				this.key = gcv.Key;
				this.value = gcv.Value;
				this.lastModified = gcv.LastModified;
				this.modifiedBy = gcv.ModifiedBy;
				this.host = gcv.Host;
				this.client = gcv.Client;
                this.sessionUid = gcv.SessionUID;
			}
		}

		/// <summary>
		/// Initializes a new instance of the NotificationValue class with the specified parameters.
		/// </summary>
        public NotificationValue(string context, string key, System.Object value, Guid sessionUid, DateTime lastModified, Guid modifiedBy, string host, string client)
		{
			this.context = context;
			this.key = key;
			this.value = value;
			this.lastModified = lastModified;
			this.modifiedBy = modifiedBy;
			this.host = host;
			this.client = client;
            this.sessionUid = sessionUid;
		}

		/// <summary>
		/// Gets or sets the context name.
		/// </summary>
		public string Context
		{
			get { return this.context; }
			set { this.context = value; }
		}

		/// <summary>
		/// Gets or sets the key name.
		/// </summary>
		public string Key
		{
			get { return this.key; }
			set { this.key = value; }
		}


		/// <summary>
		/// Gets or sets the notification value.
		/// </summary>
		public System.Object Value
		{
			get { return this.value; }
			set { this.value = value; }
		}


		/// <summary>
		/// Gets or sets the when this value was last modified.
		/// </summary>
		public DateTime LastModified
		{
			get { return this.lastModified; }
			set { this.lastModified = value; }
		}


		/// <summary>
		/// Gets or sets the Guid of the user who last modified this value.
		/// </summary>
		public Guid ModifiedBy
		{
			get { return this.modifiedBy; }
			set { this.modifiedBy = value; }
		}

		/// <summary>
		/// Gets or sets the host that generates the notification.
		/// </summary>
		public string Host
		{
			get { return this.host; }
			set { this.host = value; }
		}

		/// <summary>
		/// Gets or sets the client that generates the notification.
		/// </summary>
		public string Client
		{
			get { return this.client; }
			set { this.client = value; }
		}

        /// <summary>
        /// Returns the Context and Key formatted as a single description.
        /// </summary>
        public string ContextAndKey
        {
            get { return EVRIVIKUtility.FormatString("Context={0}, Key={1}", context, key); }
        }

        /// <summary>
        /// Returns the IContextKey object representing this notification value.
        /// </summary>
        public IContextKey ContextKey
        {
            // A new key object is created on each read.
            get { return new CContextKey(context, key); }
        }

        /// <summary>
        /// Gets or sets the session Uid that generates the notification.
        /// </summary>
        public Guid SessionUID
        {
            get { return sessionUid; }
            set { sessionUid = value; }
        }

        /// <summary>
        /// Returns result of the check whether the notification is generated in current session.
        /// </summary>
        public bool GeneratedInThisSession
        { 
            get 
            { 
                return FCommonServer.CurrentSessionOpened           //this method should not fail when no session is opened
                       && SessionUID == FCommonServer.CurrentSession.RuntimeUID; 
            }
        }
        /// <summary>
        /// Returns result of the check whether the notification is generated on the machine.
        /// </summary>
        public bool GeneratedOnThisMachine
        { 
            get 
            {
                // Compared case-insensitively. A null Host never equals the machine name, so the
                // result is false.
                return string.Compare(Host, System.Environment.MachineName, StringComparison.InvariantCultureIgnoreCase) == 0;
            }
        }
        /// <summary>
        /// Returns result of the check whether the notification is generated by current client.
        /// </summary>
        public bool GeneratedByThisClient
        {
            // Unlike Host, Client is compared case-sensitively.
            get { return string.Compare(Client, FEnvironment.Commons.ClientId, StringComparison.InvariantCulture) == 0; }
        }
	}
	#endregion

    #region NotificationContext
    /// <summary>
    /// Reading context for indexed context using notification mechanism.
    /// </summary>
    internal sealed class NotificationContext : ContextBase, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, IContextElement>>
    {
        /// <summary>
        /// Every value of this context is saved and read under this name, so writers and readers
        /// must use the same constant.
        /// </summary>
        internal const string NOTIF_CTX_NAME = "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}";
        
        private INotificationHandler handler;
        private Dictionary<string, IContextElement> subscribedElements = new Dictionary<string, IContextElement>();
        private bool disposed = false;

        /// <summary>
        /// Creates a new instance of the NotificationContext class.
        /// </summary>
        public NotificationContext(string name, int basePoolSize)
            : base(name, basePoolSize, basePoolSize * 3 / 2)
        {
        }

        #region public properties
        /// <summary>
        /// Gets or sets reference to the NotificationHandler which will be used for notification mechanism.
        /// </summary>
        public INotificationHandler NotificationHandler
        {
            get   {   return handler;    }
            set 
            {
                handler = value;
                if (handler != null)
                {
                    // The callback is registered on every non-null assignment, so incoming changes
                    // reach subscribers through whichever handler was set last.
                    handler.UseNotificationChangesCallback(NotificationChangesHasCome);
                    // SubscriptionStateChanged only signals transitions, so a handler assigned
                    // after elements already subscribed would never learn about them. It is told
                    // here instead.
                    if (subscribedElements.Count > 0)
                    { //register only if we have subscribers
                        handler.NotificationRequirementChanged(true);
                    }
                }
            }
        }
        #endregion

        #region IContext Members
        /// <summary>
        /// Runs under the subscription lock, so the set cannot change while changes are handed out.
        /// Changes for keys with no subscribed element are dropped.
        /// </summary>
        private void NotificationChangesHasCome(List<NotificationValue> notificationsChanges)
        {
            lock (subscribedElements)
            {
                foreach (var notif in notificationsChanges)
                {
                    // Matching uses Key alone; the notification's Context is not compared.
                    if (subscribedElements.ContainsKey(notif.Key))
                        subscribedElements[notif.Key].SetValue(notif); //call explicitly the setter such that we can pass the NotificationValue if needed
                }
            }
        }

        public override void SubscriptionStateChanged(IContextElement callee)
        {
            base.SubscriptionStateChanged(callee);
            lock (subscribedElements)
            {
                int count_before = subscribedElements.Count;
                if (callee.SubscribersCount > 0) //we assume that  the callee is subscribed
                {
                    // A further subscriber on an already listed element keeps the same entry.
                    // Without this check Dictionary.Add would throw on the duplicate key.
                    if (!subscribedElements.ContainsKey(callee.Key))
                        subscribedElements.Add(callee.Key, callee);
                }
                else //here we'll call dictionary removal if the corresponding callee unsubscribed but the method would be called in any other scenario as well
                {
                    if (subscribedElements.ContainsKey(callee.Key))
                        subscribedElements.Remove(callee.Key);
                }
                // Counts before and after are taken under the same lock so that only a real
                // empty/non-empty transition reaches the handler. For example, 0 -> 1 sends true,
                // 1 -> 0 sends false, and 2 -> 1 or 1 -> 2 sends nothing.
                int count_after = subscribedElements.Count;
                //notify the handler only when the subscription set becomes non-empty or empty
                if (0 == count_before && 0 < count_after
                    || 0 < count_before && 0 == count_after
                    )
                {
                    if (handler != null)
                    {
                        handler.NotificationRequirementChanged(subscribedElements.Count > 0);
                    }
                }
            }//lock
        }

        public override List<WaitHandle> ReturnWaitHandles()
        {
            if (handler != null)
            {
                // Blocks the caller until at least one of the handler's current wait handles is
                // signalled. Only then are the base handles returned.
                WaitHandle.WaitAny(handler.CurrentWaitHandles());
            }
            return base.ReturnWaitHandles();
        }

        public override List<WaitHandle> ReturnWaitHandles(string key)
        {
            if (handler != null)
            {
                // Same blocking wait as the parameterless overload, before the per-key handles are
                // returned.
                WaitHandle.WaitAny(handler.CurrentWaitHandles());
            }
            return base.ReturnWaitHandles(key);
        }

        /// <summary>
        /// Inserts new element to context.
        /// </summary>
        /// <param name="key">Name of consumer key.</param>
        /// <param name="value">Reference to the IContextElement to be added to the context.</param>
        public override void Add(string key, IContextElement value)
        {
            // Nothing is inserted into the subscription set. Only the element's Value is saved
            // through the handler under NOTIF_CTX_NAME, and with no handler the call does nothing.
            if (handler != null)
            {
                CResult.Verify(
                    handler.SaveValue(
                        NotificationContext.NOTIF_CTX_NAME
                        , key
                        , value.Value));
            }
        }

        /// <summary>
        /// Removes element from context, but DOESN'T delete it from disk.
        /// </summary>
        /// <param name="key">Key to be removed.</param>
        public override void Remove(string key)
        {
            //remove only from subscriptions
            lock (subscribedElements)
            {
                // The element is only marked deleted and stays in the set until ClearDeleted
                // removes it. Unknown keys are ignored.
                if (subscribedElements.ContainsKey(key))
                {
                    subscribedElements[key].Delete();   
                }
            }
        }

        /// <summary>
        /// Determines whether the specified key exists.
        /// </summary>
        /// <param name="key">Consumer key to check.</param>
        /// <param name="includeDeleted">Indicates whether the search should include deleted or not.</param>
        /// <returns>True if key exists, false otherwise.</returns>
        public override bool ContainsKey(string key, bool includeDeleted)
        {
            // includeDeleted is not consulted. The answer covers subscribed keys only, including
            // those marked deleted, and not values stored through the handler.
            lock (subscribedElements)
            {
                return subscribedElements.ContainsKey(key);
            }
        }

        /// <summary>
        /// Returns the element based on key it was stored with.
        /// </summary>
        /// <param name="key">Key based on which to retriev element.</param>
        /// <returns>Element that match criteria.</returns>
        public IContextElement GetContextElement(string key)
        {
            lock (subscribedElements)
            {
                if (subscribedElements.ContainsKey(key))
                {
                    return subscribedElements[key];
                }
                return null;
            }
        }

        public override int Count
        {
            get
            {
                lock (subscribedElements)
                {
                    return subscribedElements.Count;
                }
            }
        }

        /// <summary>
        /// Removes all elements from context, but DOESN'T delete them from disk.
        /// </summary>
        public override void Clear()
        {
            lock (subscribedElements)
            {
                // Elements are only dropped from the set; Delete and Dispose are not called on
                // them.
                subscribedElements.Clear();
            }
        }

        /// <summary>
        /// Removes all deleted elements from context, but DOESN'T delete them from disk.
        /// </summary>
        public override void ClearDeleted()
        {
            lock (subscribedElements)
            {
                // Keys are copied to a list first, because removing from a Dictionary while
                // enumerating it throws InvalidOperationException.
                var keysToDelete = subscribedElements.Where(pair => pair.Value.Deleted).Select(pair => pair.Key).ToList();
                foreach (string key in keysToDelete)
                {
                    subscribedElements.Remove(key);
                }
            }
        }

        /// <summary>
        /// Marks element with given key as being deleted. This will delete element from context collection, but not the file on the disk. Context will create buffers for deleted elements until ClearDeleted() call is made.
        /// </summary>
        /// <param name="key">Key to delete.</param>
        public override void Delete(string key)
        {
            lock (subscribedElements)
            {
                if (subscribedElements.ContainsKey(key))
                {
                    // Marks only; the entry remains until ClearDeleted.
                    subscribedElements[key].Delete();
                }
            }
        }

        /// <summary>
        /// Deletes all elements in Tw::Context.
        /// </summary>
        public override void DeleteAll()
        {
            lock (subscribedElements)
            {
                // Every subscribed element is marked deleted, but entries stay in the set until
                // ClearDeleted.
                foreach (var elem in subscribedElements.Values)
                {
                    elem.Delete();
                }
            }
        }

        public override bool IntegrityCheck
        {
            get { return true; }
        }

        public override bool InMemoryContext
        {
            get { return false; }
        }

        /// <summary>
        /// Indexer returns element with given key. Element has to be contained in a collection.
        /// </summary>
        /// <param name="key">Consumer key for which to return element: can be descendant path.</param>
        /// <param name="includeDeleted">Indicates whether the search should include deleted or not.</param>
        /// <returns>True if key exists, false otherwise.</returns>
        public override IContextElement this[string key, bool includeDeleted]
        {
            get
            {
                List<NotificationValue> notif_values = null;
                if (handler != null)
                {
                    CResult.Verify(
                        handler.ReadValues(
                            NotificationContext.NOTIF_CTX_NAME
                            , key
                            , EVRIVIKDateTime.MinValue
                            , out notif_values
                            ));
                }

                // Only the first value returned is wrapped. The result is null when there is no
                // handler or nothing was read, and the new element is not added to the
                // subscription set.
                var retval = notif_values != null && notif_values.Count > 0 ? new ContextElementEx(key, notif_values[0], this) : null;

                return retval;
            }
            set
            {
                // A null element is ignored. Only its Value is saved, not the element itself.
                if (handler != null && value != null)
                {
                    CResult.Verify(
                        handler.SaveValue(
                            NotificationContext.NOTIF_CTX_NAME
                            , key
                            , value.Value));
                }
            }
        }

        /// <summary>
        /// Returns the keys of the subscribed elements.
        /// </summary>
        public override ICollection<string> Keys
        {
            get
            {
                lock (subscribedElements)
                {
                    // Returns a copy so callers can enumerate it without holding the lock or
                    // seeing later changes.
                    return new List<string>(this.subscribedElements.Keys);
                }
            }
        }

        /// <summary>
        /// Not supported by this context.
        /// </summary>
        public override ICollection<IContextElement> Values
        {
            // Values cannot be listed here. Use Keys with GetContextElement or the indexer.
            get { throw new NotSupportedException(); }
        }

        #endregion

        #region IEnumerable<KeyValuePair<string,IContextElement>> Members
        public override System.Collections.IEnumerator GetEnumerator()
        {
            throw new NotSupportedException();
        }

        IEnumerator<KeyValuePair<string, IContextElement>> System.Collections.Generic.IEnumerable<KeyValuePair<string, IContextElement>>.GetEnumerator()
        {
            throw new NotSupportedException();
        }

        #endregion

        public override void Dispose()
        {
            // base.Dispose runs on every call. Only the local cleanup below is guarded by the
            // disposed flag.
            base.Dispose();
            if (!disposed)
            {
                lock (subscribedElements)
                {
                    // Subscribed elements are owned here and disposed before the set is emptied.
                    foreach (var elem in subscribedElements.Values)
                    {
                        elem.Dispose();
                    }
                    subscribedElements.Clear();
                }
                disposed = true;
            }
        }
    }
    #endregion
}
