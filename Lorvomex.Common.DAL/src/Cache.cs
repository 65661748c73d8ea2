using System.Collections.Generic;


namespace Lorvomex.Common.DAL
{
  /// <summary>
  /// implementuje podstawową logike cachowania danych w klasie DataModelBase i jej klasach pochodnych.
  /// każda z metod używa locka na obiekcie.
  /// </summary>
  /// <typeparam name="K">Typ klucza</typeparam>
  /// <typeparam name="V">Typ wartości</typeparam>
  internal class Cache<K, V> : Dictionary<K, V>
  {
    #region Constructors

    /// <summary>
    /// konstruktor
    /// </summary>
    internal Cache() : this(16) { }


    /// <summary>
    /// konstruktor
    /// </summary>
    /// <param name="initialCapacity">rezerwacja pamięci</param>
    internal Cache(int initialCapacity) : base(initialCapacity) { }

    #endregion

    #region Public

    /// <summary>
    /// indexer ustawiający wartość lub wykonujący Add
    /// </summary>
    /// <param name="key">klucz</param>
    /// <returns>wartość</returns>
    public new V this[K key]
    {
      get { lock (this) { return base[key]; } }
      set
      {
        // Writes, reads through the indexer and Hit take the lock; the inherited members do
        // not lock.
        lock (this)
        {
          // Checking before adding makes the setter an upsert, so assigning an existing key never
          // throws the duplicate-key error that Add would.
          if (base.ContainsKey(key))
            base[key] = value;
          else
            base.Add(key, value);
        }
      }
    }    

    public new void Add(K key, V value)
    {
      lock (this)
      {
        // Unlike the indexer setter, this still throws when the key is already present.
        base.Add(key, value);
      }
    }

    /// <summary>
    /// info o zawartości w kluczu w cache-u
    /// </summary>
    /// <param name="key">klucz</param>
    /// <returns>bool</returns>
    public bool Hit(K key)
    {
      // Runs under the lock, but the answer may still be stale by the time the caller acts on it.
      lock (this)
      {
        return base.ContainsKey(key);
      }
    }

    public new void Clear()
    {
      lock (this)
      {
        base.Clear();
      }
    }

    public new bool Remove(K key)
    {
      lock (this)
      {
        return base.Remove(key);
      }
    }

    #endregion
  }
}
