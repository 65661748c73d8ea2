using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Implementacja anonimowej uprawnieci do zapisu listy oznaczonych typow danych (IExtDataChange)
	/// </summary>
	public class CanChangeScope : IDisposable
	{
		/// <summary>
		/// Each thread has its own table. A permission granted here applies only on the thread that
		/// created the scope, and Dispose must run on that same thread.
		/// </summary>
		[ThreadStatic]
		private static RefCReleasedKey releasedKeys;//watki posiadajace uprawnienia i liczba zlecen

		private static RefCReleasedKey ReleasedKeys
		{
			get
			{
				// Created lazily because a thread-static field starts null on every thread.
				if (CanChangeScope.releasedKeys == null)
				{
					CanChangeScope.releasedKeys = new RefCReleasedKey();
				}
				return CanChangeScope.releasedKeys;
			}
		}

		internal class Key
		{
			private Type objectType;
			private DataChangeType changeType;

			public Key(Type objectType, DataChangeType changeType)
			{
				this.objectType = objectType;
				this.changeType = changeType;
			}

			public Type ObjectType
			{
				get
				{
					return this.objectType;
				}
			}

			public DataChangeType ChangeType
			{
				get
				{
					return this.changeType;
				}
			}

			/// <summary>
			/// Casting to object avoids calling this operator recursively; two nulls are equal.
			/// </summary>
			static public bool operator == (Key k1, Key k2)
			{
				if ((object)k1 != null)
				{
					return k1.Equals(k2);
				}

				return (object) k2 == null || k2.Equals(k1);
			}

			static public bool operator != (Key k1, Key k2)
			{
				return !(k1==k2);
			}

			public override int GetHashCode()
			{
				return this.objectType.GetHashCode() ^ this.changeType.GetHashCode();
			}

			public override bool Equals(object obj)
			{
				Key o = obj as Key;

				if (o != null)
				{
					return (this.ObjectType == o.ObjectType && this.ChangeType == o.ChangeType);
				}
				else
				{
					return base.Equals(obj);
				}
			}
		}
		
		private Dictionary<Key, object> reke; // lista kluczy bezposrednio dodanych w module

		public CanChangeScope(Type t, params DataChangeType[] changeTypes)
		{
			this.reke = new Dictionary<Key, object>();

			foreach (DataChangeType x in changeTypes)
			{
				Key k = new Key(t, x);
				if (!this.reke.ContainsKey(k))
				{  //gdy istnieje na liscie lokalnej CanChangeScope ignorujemy drugie wystapienie tego uprawnienia
					// Counts are kept per key, so nested scopes granting the same type and change add
					// up rather than overwrite each other.
					ReleasedKeys.AddKey(k);
					this.reke.Add(k, null);
				}
			}
		}

		public static bool IsPermissionAdded(Type t, DataChangeType changeType)
		{
			return ReleasedKeys.ContainsKey(new Key(t, changeType));
		}

		public bool IsPermissionAddedByScope(Type t, DataChangeType changeType)
		{
			return (this.reke.ContainsKey(new Key(t, changeType)));
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Each key recorded by this scope is released once; clearing afterwards makes a second
			// Dispose do nothing.
			foreach (Key k in this.reke.Keys)
			{
				CanChangeScope.ReleasedKeys.RemoveKey(k);
			}

			this.reke.Clear();
		}

		#endregion

		/// <summary>
		/// Prywatna klasa, bedzie sluzyla do zliczania liczby zlecen uzyskania zgody dla danego typu.
		/// </summary>
		internal class RefCReleasedKey
		{
			//IExtDataChange-typ danych, ktora nalezy oznaczyc jako mozliwa zmiana
			//int-licznik zlecen ustawienia zmiany IExtDataChange na true

			private Dictionary<Key,int> m_d = new Dictionary<Key,int>();

			public RefCReleasedKey()
			{
			}

			public void RemoveKey(Key k)
			{
				lock (((System.Collections.ICollection)this.m_d).SyncRoot)
				{
					if (this.m_d.ContainsKey(k))
					{
						int i = this.m_d[k];
						--i;
						this.m_d[k] = i;

						// When the count drops to zero the key is removed, so the permission ends
						// only after the last scope holding it is disposed.
						if (i < 1)
						{
							this.m_d.Remove(k);
						}
					}
				}
			}

			public void AddKey(Key k)
			{
				lock (((System.Collections.ICollection)this.m_d).SyncRoot)
				{
					if (this.m_d.ContainsKey(k))
					{
						int i = this.m_d[k];
						++i;
						this.m_d[k] = i;
					}
					else
					{
						this.m_d.Add(k, 1);
					}
				}
			}

			public bool ContainsKey(Key key)
			{
				lock (((System.Collections.ICollection)this.m_d).SyncRoot)
				{
					if (this.m_d.ContainsKey(key))
					{
						return this.m_d[key] > 0;
					}
				}

				return false;
			}
		}


	}
}
