/*
 * A live context element holding one key, its value, its last set time, its owning context and its
 * subscribers. The value sits in a ContextValue that has a shared slot and a per-configuration
 * slot. SetValue stores a new value under the owner's sync object and hands each matching
 * subscriber to the owner for dispatch with the old and new values. Changes to the subscriber list
 * go both to this element's SubscribersChanged event and to the owner's SubscriptionStateChanged.
 * A deleted element throws on reads and writes until Reuse revives it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Lorvomex.Common.Defs
{
	[Serializable]
	internal class ContextElementEx : IContextElement, IDisposable, ISerializable
	{
		private bool deleted;

		private ContextElementSubscribers subscribers;

		private string key;

		private ContextValue value;

		private DateTime setTime;

		private IContext owner;

		private bool disposed;

		public IContext Owner
		{
			get
			{
				return owner;
			}
			set
			{
				owner = value;
			}
		}

		public string Key => key;

		/// <summary>
		/// Mirrors ContextElement: the value is normalised into a ContextValue and deleted defaults
		/// to false when absent. Subscribers are not serialized, so a fresh empty collection is
		/// created and hooked up here.
		/// </summary>
		protected ContextElementEx(SerializationInfo info, StreamingContext context)
		{
			key = info.GetString("key");
			setTime = info.GetDateTime("setTime");
			owner = (info.GetValue("owner", typeof(ContextEx)) as ContextEx);
			object value = info.GetValue("value", typeof(object));
			if (value is ContextValue)
			{
				this.value = (value as ContextValue);
			}
			else if (value == null || value is SmartBinderNotResolvedType)
			{
				this.value = new ContextValue(null);
			}
			else
			{
				this.value = new ContextValue(value);
			}
			try
			{
				deleted = info.GetBoolean("deleted");
			}
			catch (SerializationException)
			{
				deleted = false;
			}
			subscribers = new ContextElementSubscribers(this);
			subscribers.SubscribersChanged += subscribers_SubscribersChanged;
		}

		/// <summary>
		/// Passes a subscriber-list change first to this element's listeners, then to the owner if
		/// one is set.
		/// </summary>
		private void subscribers_SubscribersChanged(object sender, SubscribersChangeType type)
		{
			if (this.SubscribersChanged != null)
			{
				this.SubscribersChanged(this, type);
			}
			if (owner != null)
			{
				owner.SubscriptionStateChanged(this);
			}
		}

		public event SubscribersChangedDelegate SubscribersChanged;

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("key", key);
			info.AddValue("setTime", setTime);
			info.AddValue("owner", owner);
			info.AddValue("value", value);
			info.AddValue("deleted", deleted);
		}

		public ContextElementEx(string key, IContext owner)
			: this(key, null, owner)
		{
		}

		public ContextElementEx(string key, object val, IContext owner)
			: this(key, val, owner, shared: true)
		{
		}

		/// <summary>
		/// Stores the value in the shared slot or the per-configuration slot according to shared,
		/// stamps the time from CtxTimeProvider and wires up the subscriber collection.
		/// </summary>
		public ContextElementEx(string key, object val, IContext owner, bool shared)
		{
			this.key = key;
			value = new ContextValue(val, shared);
			setTime = CtxTimeProvider.GetDate();
			this.owner = owner;
			subscribers = new ContextElementSubscribers(this);
			subscribers.SubscribersChanged += subscribers_SubscribersChanged;
		}

		/// <summary>
		/// Converts an old ContextElement into this type under a new owner, copying the deleted
		/// state, key, set time and each subscriber. The value is read through the old element's
		/// shared view and wrapped again as shared.
		/// </summary>
		internal ContextElementEx(IContext newOwner, ContextElement oldElement)
		{
			deleted = oldElement.Deleted;
			key = oldElement.Key;
			owner = newOwner;
			setTime = oldElement.SetTime;
			if (subscribers != null)
			{
				subscribers.Clear();
				subscribers.SubscribersChanged -= subscribers_SubscribersChanged;
			}
			else
			{
				subscribers = new ContextElementSubscribers(this);
				subscribers.SubscribersChanged += subscribers_SubscribersChanged;
			}
			foreach (Subscriber subscriber in oldElement.Subscribers)
			{
				subscribers.AddSubscriber(subscriber);
			}
			value = new ContextValue(oldElement.Value);
			disposed = false;
		}

		/// <summary>
		/// Only sets the mark; the value and subscribers stay, and Reuse can clear the mark.
		/// </summary>
		public void Delete()
		{
			if (!deleted)
			{
				deleted = true;
			}
		}

		public void AddSubscriber(Subscriber subs)
		{
			subscribers.AddSubscriber(subs);
		}

		public void AddSubscriber(ContextChangedEvHandler handler, int dispatchDelay, SubscriberPriority subscriberPriority, SubscribersFloodControl floodControl)
		{
			subscribers.AddSubscriber(new Subscriber(handler, dispatchDelay, subscriberPriority, floodControl));
		}

		public void AddSubscriber(ContextChangedEvHandler handler, int dispatchDelay, SubscriberPriority SubscriberPriority)
		{
			subscribers.AddSubscriber(new Subscriber(handler, dispatchDelay, SubscriberPriority));
		}

		public void AddSubscriber(ContextChangedEvHandler handler, int dispatchDelay)
		{
			subscribers.AddSubscriber(new Subscriber(handler, dispatchDelay));
		}

		public void AddSubscriber(ContextChangedEvHandler handler)
		{
			subscribers.AddSubscriber(new Subscriber(handler));
		}

		/// <summary>
		/// Disposes the subscriber found for the handler before removing it; a handler that is not
		/// found is ignored.
		/// </summary>
		public void RemoveSubscriber(ContextChangedEvHandler handler)
		{
			IDisposable disposable = subscribers[handler];
			if (disposable != null)
			{
				disposable.Dispose();
				subscribers.Remove(handler);
			}
		}

		/// <summary>
		/// Applies a change from another source to this element, keeping its parameters. Because
		/// this goes through SetValue, an equal value is not dispatched again.
		/// </summary>
		protected virtual void OnDataChanged(object sender, ContextEventArgs args)
		{
			SetValue(args.Value, args.Parameters);
		}

		/// <summary>
		/// Holds the collection lock while walking it. A subscriber receives a shared change when
		/// its Subscription flags include Shared, and a per-configuration change when they include
		/// AppDependent; one with both flags receives either. Each is passed as its Clone() result
		/// rather than the stored instance.
		/// </summary>
		private void DispatchToSubscribers(bool shared, ContextEventArgs args)
		{
			lock (subscribers)
			{
				foreach (KeyValuePair<int, Subscriber> subscriber2 in subscribers)
				{
					Subscriber value = subscriber2.Value;
					if (value != null && (((value.Subscription & Subscription.Shared) != 0 && shared) || ((value.Subscription & Subscription.AppDependent) != 0 && !shared)))
					{
						owner.Dispatch(args, value.Clone() as Subscriber);
					}
				}
			}
		}

		public void ClearSubscribers()
		{
			subscribers.Clear();
		}

		public int SubscribersCount => subscribers.Count;

		public Subscriber[] Subscribers => subscribers.GetSubscribers(SubscribersSortingMode.ByPriority);

		/// <summary>
		/// True only when an owner and a subscriber collection exist and the shared value can be
		/// read without a SerializationException.
		/// </summary>
		public bool IntegrityCheck
		{
			get
			{
				object value;
				return owner != null && subscribers != null && this.value.TryGetObject(out value);
			}
		}

		/// <summary>
		/// If the requested slot fails to deserialize, returns the ContextValue wrapper itself
		/// instead of throwing; callers can tell the two apart by the type.
		/// </summary>
		public object GetValue(bool shared)
		{
			if (deleted)
			{
				throw new InvalidOperationException();
			}
			if (value.TryGetObject(shared, out object result))
			{
				return result;
			}
			return value;
		}

		/// <summary>
		/// Unlike GetValue, reports a deserialization failure through its false result.
		/// </summary>
		public bool TryGetValue(bool shared, out object value)
		{
			if (deleted)
			{
				throw new InvalidOperationException();
			}
			return this.value.TryGetObject(shared, out value);
		}

		public object Value
		{
			get
			{
				if (deleted)
				{
					throw new InvalidOperationException();
				}
				if (value.TryGetObject(out object result))
				{
					return result;
				}
				return value;
			}
		}

		public void SetValue(object value, bool shared)
		{
			SetValue(value, shared, new Dictionary<string, object>());
		}

		public void SetValue(object value)
		{
			SetValue(value, new Dictionary<string, object>());
		}

		[ComVisible(false)]
		public void SetValue(object value, Dictionary<string, object> parameters)
		{
			SetValue(value, shared: true, parameters);
		}

		[ComVisible(false)]
		public void SetValue(object value, bool shared, Dictionary<string, object> parameters)
		{
			if (deleted)
			{
				throw new InvalidOperationException();
			}
			object value2 = Value;
			if (value2 == null && value == null)
			{
				return;
			}
			if (value2 != null && value2.Equals(value))
			{
				return;
			}
			// Disposing the sync object at the end removes it from its controller when its stack
			// height is zero or less.
			using (ContextElementSynchroObject syncObject = Owner.GiveSyncObject(this))
			{
				lock (syncObject)
				{
					object oldValue = GetValue(shared);
					this.value = new ContextValue(value, shared);
					setTime = CtxTimeProvider.GetDate();
					DispatchToSubscribers(shared, new ContextEventArgs(Owner.Name, key, oldValue, value, parameters));
				}
			}
		}

		public DateTime SetTime => setTime;

		public bool Deleted => deleted;

		/// <summary>
		/// Does nothing for a live element. For a deleted one it clears the mark and sets the
		/// value, which dispatches only if the value differs.
		/// </summary>
		public void Reuse(object value, bool shared, Dictionary<string, object> p)
		{
			if (Deleted)
			{
				deleted = false;
				SetValue(value, shared, p);
			}
		}

		/// <summary>
		/// On the first call, unhooks and clears the subscribers and drops the owner.
		/// </summary>
		public void Dispose()
		{
			if (!disposed)
			{
				subscribers.SubscribersChanged -= subscribers_SubscribersChanged;
				subscribers.Clear();
				owner = null;
				disposed = true;
			}
		}
	}
}
