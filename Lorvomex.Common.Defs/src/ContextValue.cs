/*
 * A value holder with two slots: a shared one and one keyed by the current configuration
 * identifier. Setting a slot only records the object in an in-memory cache and notes whether it is
 * null. Bytes are produced just before serialization by binary-formatting each non-null cached
 * object. After deserialization the cache starts empty, so the first read of a slot deserializes
 * its stored bytes and caches the result. Read failures surface as SerializationException, which
 * TryGetObject turns into a false result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace Lorvomex.Common.Defs
{
	[Serializable]
	internal class ContextValue
	{
		/// <summary>
		/// A dictionary with insert-or-replace and first-match lookup helpers; the protected
		/// constructor lets it take part in binary serialization.
		/// </summary>
		[Serializable]
		private class IndependentContextValue<K, V> : Dictionary<K, V>
		{
			public IndependentContextValue()
			{
			}

			protected IndependentContextValue(SerializationInfo info, StreamingContext context)
				: base(info, context)
			{
			}

			public void SetOrAdd(K key, V value)
			{
				if (ContainsKey(key))
				{
					base[key] = value;
				}
				else
				{
					base.Add(key, value);
				}
			}

			/// <summary>
			/// Checks the keys in order and returns the value of the first one present, or defaultV
			/// if none is present or no keys are given.
			/// </summary>
			public V GetValueIfExists(V defaultV, params K[] keys)
			{
				foreach (K key in keys)
				{
					if (ContainsKey(key))
					{
						return base[key];
					}
				}
				return defaultV;
			}
		}

		/// <summary>
		/// Slot name for the shared value; the non-shared slot uses FConfig.ConfigurationIdentifier
		/// instead.
		/// </summary>
		private const string SHARED_VALUE = "SharedValue_{C9C966C7-1AF0-48cf-9D34-F9DCB642F52D}";

		private IndependentContextValue<string, byte[]> rawValues;

		private IndependentContextValue<string, string> rawTypes;

		private IndependentContextValue<string, bool> isNulls;

		/// <summary>
		/// These maps are not serialized; InitCache rebuilds them empty after deserialization.
		/// </summary>
		[NonSerialized]
		private IndependentContextValue<string, object> cache;

		[NonSerialized]
		private IndependentContextValue<string, bool> cached;

		[NonSerialized]
		private IFormatter formatter;

		[OnDeserialized]
		private void InitCache(StreamingContext context)
		{
			cache = new IndependentContextValue<string, object>();
			cached = new IndependentContextValue<string, bool>();
		}

		/// <summary>
		/// Writes the bytes and type name for each non-null cached object; a null object keeps no
		/// bytes and is recognised through isNulls on read. Bytes already stored for a slot that is
		/// not in the cache are kept.
		/// </summary>
		[OnSerializing]
		private void SerializeCache(StreamingContext context)
		{
			foreach (KeyValuePair<string, object> item in cache)
			{
				if (item.Value != null)
				{
					IFormatter formatter = GetFormatter();
					using (MemoryStream memoryStream = new MemoryStream())
					{
						formatter.Serialize(memoryStream, item.Value);
						rawValues.SetOrAdd(item.Key, memoryStream.ToArray());
						rawTypes.SetOrAdd(item.Key, (item.Value != null) ? item.Value.GetType().FullName : "null");
					}
				}
			}
		}

		/// <summary>
		/// Creates the formatter on first use and reuses it. The field is not serialized, so a
		/// deserialized instance creates its own.
		/// </summary>
		private IFormatter GetFormatter()
		{
			if (formatter == null)
			{
				EVRIVIKUtility.Verify(FFormatter.GetBinaryFormatter(out formatter, true, true));
			}
			return formatter;
		}

		public ContextValue(object value)
			: this(value, shared: true)
		{
		}

		/// <summary>
		/// InitCache must run first, because Serialize writes to the cache maps.
		/// </summary>
		public ContextValue(object value, bool shared)
		{
			InitCache(default(StreamingContext));
			rawValues = new IndependentContextValue<string, byte[]>();
			rawTypes = new IndependentContextValue<string, string>();
			isNulls = new IndependentContextValue<string, bool>();
			Serialize(value, GiveKey(shared));
		}

		private string GiveKey(bool shared)
		{
			if (!shared)
			{
				return FConfig.ConfigurationIdentifier;
			}
			return SHARED_VALUE;
		}

		private void Serialize(object value, string key)
		{
			cached.SetOrAdd(key, value: true);
			cache.SetOrAdd(key, value);
			if (value != null)
			{
				isNulls.SetOrAdd(key, value: false);
			}
			else
			{
				isNulls.SetOrAdd(key, value: true);
			}
		}

		/// <summary>
		/// A cached slot is returned straight from the cache. Otherwise a slot flagged non-null has
		/// its bytes binary-deserialized, and a slot with no null flag counts as null. A
		/// ContextValue result is replaced by its shared value repeatedly until nested wrappers
		/// collapse to the inner object, and each step is recorded again via Serialize. The final
		/// result, null included, is then cached.
		/// </summary>
		private object Deserialize(string key)
		{
			if (!cached.GetValueIfExists(defaultV: false, key))
			{
				object deserialized = null;
				if (!isNulls.GetValueIfExists(defaultV: true, key))
				{
					IFormatter formatter = GetFormatter();
					using (MemoryStream memoryStream = new MemoryStream())
					{
						byte[] valueIfExists = rawValues.GetValueIfExists(new byte[0], key);
						memoryStream.Write(valueIfExists, 0, valueIfExists.Length);
						memoryStream.Seek(0L, SeekOrigin.Begin);
						deserialized = formatter.Deserialize(memoryStream);
						while (deserialized is ContextValue)
						{
							deserialized = (deserialized as ContextValue).GetValue();
							Serialize(deserialized, key);
						}
					}
				}
				cache.SetOrAdd(key, deserialized);
				cached.SetOrAdd(key, value: true);
				return deserialized;
			}
			return cache.GetValueIfExists(null, key);
		}

		public bool TryGetObject(out object value)
		{
			return TryGetObject(shared: true, out value);
		}

		/// <summary>
		/// Only SerializationException is caught; other exceptions from deserialization pass
		/// through.
		/// </summary>
		public bool TryGetObject(bool shared, out object value)
		{
			value = null;
			try
			{
				value = this[shared];
				return true;
			}
			catch (SerializationException)
			{
				return false;
			}
		}

		/// <summary>
		/// Returns null when no bytes exist for the slot, which holds until the value has gone
		/// through serialization.
		/// </summary>
		internal byte[] GetRawValue(bool shared)
		{
			return rawValues.GetValueIfExists(null, GiveKey(shared));
		}

		internal string GetRawType(bool shared)
		{
			return rawTypes.GetValueIfExists(string.Empty, GiveKey(shared));
		}

		public object GetValue()
		{
			return GetValue(shared: true);
		}

		public object GetValue(bool shared)
		{
			return this[shared];
		}

		public void SetValue(bool shared, object value)
		{
			this[shared] = value;
		}

		public void SetValue(object value)
		{
			SetValue(shared: true, value);
		}

		public object this[bool shared]
		{
			get
			{
				return Deserialize(GiveKey(shared));
			}
			set
			{
				Serialize(value, GiveKey(shared));
			}
		}
	}
}
