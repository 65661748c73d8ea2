/*
 * A serializable context element that holds one key, its wrapped value, its set time, its owner
 * and a stack controller. It reads and writes itself only through ISerializable and exposes
 * read-only views of its state. ContextElementEx's converting constructor reads its Deleted, Key,
 * SetTime, Subscribers and Value to build a new element. Subscribers are not serialized and are
 * null after deserialization.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Lorvomex.Common.Defs
{
	[Serializable]
	[ObsoleteFrom("10.1.7.0")]
	internal class ContextElement : ISerializable, IDisposable
	{
		/// <summary>
		/// OptionalField lets data written without this field still load, and the constructor then
		/// falls back to false.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private bool deleted;

		private ContextElementSubscribers subscribers;

		private string m_key;

		private ContextValue m_val;

		private DateTime m_setTime;

		private Context owner;

		private ContextStackControler m_stackControler;

		private bool disposed;

		public Context Owner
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

		public string Key => m_key;

		/// <summary>
		/// Rebuilds the element from serialized data and normalises the stored value into a
		/// ContextValue. An existing ContextValue is taken as is, null or an unresolved type
		/// becomes a ContextValue holding null, and any other object is wrapped.
		/// </summary>
		protected ContextElement(SerializationInfo info, StreamingContext context)
		{
			m_key = info.GetString("m_key");
			m_setTime = info.GetDateTime("m_setTime");
			owner = (info.GetValue("owner", typeof(Context)) as Context);
			m_stackControler = (info.GetValue("m_stackControler", typeof(ContextStackControler)) as ContextStackControler);
			object value = info.GetValue("m_val", typeof(object));
			if (value is ContextValue)
			{
				m_val = (value as ContextValue);
			}
			else if (value == null || value is SmartBinderNotResolvedType)
			{
				m_val = new ContextValue(null);
			}
			else
			{
				m_val = new ContextValue(value);
			}
			// GetBoolean throws SerializationException when the entry is absent, so data without
			// it loads as not deleted.
			try
			{
				deleted = info.GetBoolean("deleted");
			}
			catch (SerializationException)
			{
				deleted = false;
			}
			subscribers = null;
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("m_key", m_key);
			info.AddValue("m_setTime", m_setTime);
			info.AddValue("owner", owner);
			info.AddValue("m_stackControler", m_stackControler);
			info.AddValue("m_val", m_val);
			info.AddValue("deleted", deleted);
		}

		internal int SubscribersCount => subscribers.Count;

		internal Subscriber[] Subscribers
		{
			get
			{
				if (subscribers == null)
				{
					// With no subscriber collection, returns an empty array instead of null.
					return new Subscriber[0];
				}
				return subscribers.GetSubscribers(SubscribersSortingMode.NoSorting);
			}
		}

		public bool IntegrityCheck => true;

		public object Value => m_val.GetValue();

		public DateTime SetTime => m_setTime;

		public bool Deleted => deleted;

		/// <summary>
		/// Clears the subscribers, if any, and the stack controller on the first call; later calls
		/// do nothing.
		/// </summary>
		public void Dispose()
		{
			if (!disposed)
			{
				if (subscribers != null)
				{
					subscribers.Clear();
				}
				m_stackControler.Clear();
				disposed = true;
			}
		}
	}
}
