namespace Lorvomex.Common.Defs
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Klasa definiująca implementację DataBindingList z implementacją IControlData
  /// </summary>
  /// <remarks>
  /// Implementacja niebezpieczna, ponieważ sprawdza entity pod kątem IControlData.
  /// </remarks>
  /// <typeparam name="T">Typ przechowywanego obiektu</typeparam>
  [System.Runtime.InteropServices.ComVisible(false)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class DaltedorBindingList<T> : System.ComponentModel.BindingList<T>, IControlData, IFindableById
    where T : new()
  {
    #region "Thread-safe" implementation but not 100%

    private System.Threading.SynchronizationContext currentSynContext = System.Threading.SynchronizationContext.Current;

    protected override void OnAddingNew(System.ComponentModel.AddingNewEventArgs e)
    {
      if(currentSynContext == null)
      {
        BaseAddingNew(e);
      }
      else
      {
        currentSynContext.Send(
          delegate(object a)
          {
            BaseAddingNew(e);
          },
          null);
      }
    }

    private void BaseAddingNew(System.ComponentModel.AddingNewEventArgs e)
    {
      base.OnAddingNew(e);
    }

    protected override void OnListChanged(System.ComponentModel.ListChangedEventArgs e)
    {
      if (currentSynContext == null)
      {
        BaseListChanged(e);
      }
      else
      {
        currentSynContext.Send(
          delegate(object a)
          {
            BaseListChanged(e);
          },
          null);
      }
    }

    private void BaseListChanged(System.ComponentModel.ListChangedEventArgs e)
    {
      base.OnListChanged(e);
    }

    public void AddRange(IEnumerable<T> items)
    {
      foreach (T item in items)
      {
        this.Add(item);
      }
    }

    protected override void SetItem(int index, T item)
    {
      if (index < this.Items.Count)
      {
        base.SetItem(index, item);
      }
    }

    protected override void InsertItem(int index, T item)
    {
      if (currentSynContext == null)
      {
        BaseInsertItem(index, item);
      }
      else
      {
        currentSynContext.Send(
          delegate(object a)
          {
            BaseInsertItem(index, item);
          },
          null);
      }
    }

    private void BaseInsertItem(int index, T item)
    {
      base.InsertItem(index, item);
    }

    protected override void ClearItems()
    {
      if (currentSynContext == null)
      {
        BaseClearItems();
      }
      else
      {
        currentSynContext.Send(
          delegate(object a)
          {
            BaseClearItems();
          },
          null);
      }
    }

    private void BaseClearItems()
    {
      base.ClearItems();
    }

    protected override void RemoveItem(int index)
    {
      base.RemoveItem(index);
    }

    /// <summary>
    /// Zwraca indeks wiersza o wydązonym Idneitfierze
    /// </summary>
    /// <param name="id">Wartosc Idneitfiera</param>
    /// <returns>Wiersz Idnieitfiera</returns>
    public int FindById(IIdentifier id)
    {
      for (int i = 0; i < this.Count; ++i)
      {
        T item = this[i];

        if (item is IIdentifiable)
        {
          IIdentifier itemId = ((item as IIdentifiable).Id);

          if (id.Equals(itemId))
          {
            return i;
          }
        }
      }

      return -1;
    }

    /// <summary>
    /// Zwraca wiersz tabeli, który ma zadaną wartość identyfikatora id
    /// </summary>
    /// <param name="id">Wartosc Indentyfiera</param>
    /// <returns>Wiersz tabeli</returns>
    public T GetById(IIdentifier id)
    {
      int i = this.FindById(id);
      if (i >= 0)
      {
        return this[i];
      }
      else
      {
        return default(T);
      }
    }

    /// <summary>
    /// Usuwa wiersz o danym identyfikatorze.
    /// </summary>
    /// <param name="id">Wartosc Idnetyfikatora</param>
    /// <returns>Obiekt zawierający wartość identyfikatora.</returns>
    public T RemoveById(IIdentifier id)
    {
      int index = this.FindById(id);
      if (index >= 0)
      {
        T item = this[index];
        this.RemoveAt(index);
        return item;
      }
      else
      {
        return default(T);
      }
    }

    #endregion

    #region IControlData Members

    /// <summary>
    /// Name of data to be saved in Control info
    /// </summary>
    public virtual string DataName
    {
      get 
      {
        T item = new T();
        if (item is IControlData)
        {
          return (item as IControlData).DataName;
        }

        return string.Empty;
      }
    }

    /// <summary>
    /// Object has any data
    /// </summary>
    /// <param name="state">DataState</param>
    public virtual bool HasData(DataState state)
    {
      foreach(T item in this)
      {
        if(item is IControlData && (item as IControlData).HasData(state))
        {
          return true;
        }

        if(item is IDataState && ((item as IDataState).DataState & state) != 0)
        {
          return true;
        }
      }
      return false;
    }

    #endregion
  }

  /// <summary>
  /// Klasa umożliwiająca zapamiętywanie obiektów DaltedorBindingList obiektów których stan modyfikacji pozwala na zapamiętywanie
  /// na potrzeby obiektu EvrivikControlInfo
  /// </summary>
  /// <typeparam name="T">typ listy obiektów</typeparam>
  [System.Runtime.InteropServices.ComVisible(false)]
  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
  public class DaltedorStateBindingList<T> : DaltedorBindingList<T> where T : IIdentifiable, IDataState, ICopyFrom, new()
  {
    #region privates

    private DaltedorBindingList<T> m_Original = new DaltedorBindingList<T>();
    private DaltedorBindingList<T> m_Deleted = new DaltedorBindingList<T>();

    #endregion

    /// <summary>
    /// Object has any data
    /// </summary>
    /// <param name="state">DataState</param>
    public override bool HasData(DataState state)
    {
      return m_Deleted.HasData(state) || base.HasData(state);
    }

    protected override void OnListChanged(System.ComponentModel.ListChangedEventArgs e)
    {
      base.OnListChanged(e);
    }

    #region IDataStateList<T> Members

    /// <summary>
    /// Lista obiektów usuniętych.
    /// </summary>
    public ICollection<T> Deleted
    {
      get 
      { 
        return new List<T>(m_Deleted); 
      }
    }

    protected override void ClearItems()
    {
      m_Original.Clear();
      m_Deleted.Clear();
      base.ClearItems();
    }

    protected override void InsertItem(int index, T item)
    {
      if (this.AllowNew)
      {
        item.DataState |= DataState.Added;
      }
      base.InsertItem(index, item);
    }

    protected override void SetItem(int index, T item)
    {
      if (this.AllowEdit)
      {
        T current = (T)this[index];
        current.DataState |= DataState.Modified;
      }
      base.SetItem(index, item);
    }

    protected override void RemoveItem(int index)
    {
      if (this.AllowRemove)
      {
        T current = (T)this[index];
        current.DataState |= DataState.Deleted;
        if (m_Original.FindById(current.Id) >= 0)
        {
          m_Deleted.Add(current);
        }
      }
      base.RemoveItem(index);
    }

    /// <summary>
    /// Zatwierdza zmiany do stanu oryginalnego.
    /// </summary>
    public void AcceptChanges()
    {
      m_Original.Clear();
      m_Deleted.Clear();
      foreach (T item in this)
      {
        item.DataState = DataState.Unchanged;
        T copy = new T();
        copy.CopyFrom(item);
        m_Original.Add(copy);
      }
    }

    /// <summary>
    /// Wycofuje zmiany ze wszystkich obiektów do ich stanu oryginalego.
    /// </summary>
    public void CancelChanges()
    {
      m_Deleted.Clear();
      base.ClearItems();
      foreach (T item in m_Original)
      {
        T copy = new T();
        copy.CopyFrom(item);
        base.InsertItem(Count, copy);
      }
    }

    #endregion
  }
}
