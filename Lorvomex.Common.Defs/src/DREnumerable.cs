/*
 * Turns rows of a DbDataReader into objects of type T and hands them out through one forward-only
 * enumerator while reading may still be going on. The DREnumerable constructor runs
 * BackgroundReader, which fills the shared list m_ObjectsBuffer through StandardReader, and
 * DREnumerator polls that list under its SyncRoot. The enumerator's position is stored in the
 * enumerable's EnumeratorIndex, whose setter drops consumed items and signals free space, and
 * int.MinValue there means stop. Reader failures are stored and rethrown from the enumerator's
 * calls. CDRIdentifiable and CDRIdentifier read an integer and a Guid identifier from mapped
 * columns.
 */
#region Headers

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

#endregion

namespace Lorvomex.Common.Defs
{
  /// <summary>
  /// Forward-only cursor over the enumerable's buffer that keeps no index of its own, so every read
  /// and write of CurrentIndex goes through the owning enumerable and can trigger buffer compaction
  /// there.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  internal class DREnumerator<T> :
    IEnumerator<T>
    where T : class
  {
    private List<T> m_List;

    private IDREnumerable<T> m_DRenumerable;

    /// <summary>
    /// Same object as the buffer list's SyncRoot, so MoveNext and Dispose are excluded from the
    /// reader's Add, RemoveRange and Clear on that list.
    /// </summary>
    object m_List_LockObj;

    /// <summary>
    /// Overall wait limit for one MoveNext; GetEnumerator passes TimeSpan.MaxValue, so there the
    /// polling loop ends only through one of its breaks.
    /// </summary>
    TimeSpan m_timeout;

    private int CurrentIndex
    {
      get
      {
        return m_DRenumerable.EnumeratorIndex;

      }
      set
      {
        m_DRenumerable.EnumeratorIndex = value;
      }
    }

    private int m_count;

    private T m_current;

    public DREnumerator(
        bool dataReaderClosed,
        List<T> enumSrc,
        IDREnumerable<T> drenum,
        TimeSpan timeout)
    {
      m_List = enumSrc;
      m_DRenumerable = drenum;

      // In Simulated mode the whole read already ran inside the enumerable's constructor, so a
      // stored failure surfaces here before any item is requested.
      m_DRenumerable.CheckBackgroundReaderException();

      m_List_LockObj = ((ICollection)m_List).SyncRoot;

      m_timeout = timeout;

      // -1 means nothing enumerated yet; writing it through the enumerable also runs
      // FlushEnumerated, which returns at once for indexes of 0 or less.
      CurrentIndex = -1;
    }

    public T Current {
      get {
        // Rethrowing here lets a caller see a reader failure even between MoveNext calls.
        m_DRenumerable.CheckBackgroundReaderException();
        return m_current;
      }
    }

    #region Implementation of IDisposable

    public void Dispose()
    {
      // int.MinValue marks a stop: the enumerable's setter signals its stop handle so a reader
      // waiting for buffer space wakes and ends, and later MoveNext calls return false.
      lock (m_List_LockObj)
      {
        CurrentIndex = int.MinValue;
      }
    }

    #endregion

    #region Implementation of IEnumerator

    object System.Collections.IEnumerator.Current {
      get {
        m_DRenumerable.CheckBackgroundReaderException();
        return m_current;
      }
    }

    public bool MoveNext()
    {
      m_DRenumerable.CheckBackgroundReaderException();

      bool readSuccess = false;

      DateTime start = EVRIVIKDateTime.Now;
      DateTime end = EVRIVIKDateTime.Now;

      // Polls the shared buffer every 3 ms until an item is available or the read has ended; end
      // is refreshed only when nothing lies beyond the current item.
      while (end.Subtract(start) < m_timeout)
      {
        lock (m_List_LockObj)
        {
          m_count = m_List.Count;

          if (CurrentIndex == int.MinValue)
            break;

          // In a composite read the newest buffered object may still receive rows, so while the
          // reader is open the next item is taken only if another follows it: with 3 items
          // buffered, index 1 is handed out but index 2 waits.
          int index = CurrentIndex + 1;

          // wait because buffer may not contain next element
          if (!(m_DRenumerable.CompositeRead
              && !m_DRenumerable.DataReaderClosed
              && index > m_count - 2))
          {
            // Nothing beyond the current item: once the reader has closed everything is consumed,
            // so the buffer is cleared and false returned; otherwise the loop keeps waiting.
            if (index > m_count - 1)
            {
              end = EVRIVIKDateTime.Now;
              if (m_DRenumerable.DataReaderClosed)
              {
                readSuccess = false;
                // wszystko co przeczytane ma próbę enumeracji
                m_DRenumerable.FlushBuffer();
                break;
              }
            }
            else
            {
              // Writing the index makes the enumerable drop all items before it and reset the
              // index to 0, so the next line reads the buffer front: moving from 0 to 1 removes
              // one item and m_List[0] is then the former m_List[1].
              CurrentIndex = index;
              m_current = m_List[CurrentIndex];
              readSuccess = true;
              break;
            }
          }
        }
        System.Threading.Thread.Sleep(3);
      }

      return readSuccess;
    }

    public void Reset()
    {
      // Consumed items are removed from the buffer, so there is nothing to rewind to.
      throw new DREnumerableException(Resources.DREnumeratorResetNotSupported);
    }

    #endregion Implementation of IEnumerator
  }

  /// <summary>
  /// T needs new() because StandardReader creates a fresh instance for each row, or for the first
  /// composite row.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public class DREnumerable<T> : IDREnumerable<T>, IDisposable
    where T : class, IDRInterpreter, ICopyFrom, new()
  {
    #region Private members
    private System.Data.Common.DbDataReader m_DataReader;

    /// <summary>
    /// Mapping passed to each object's Read or CreateOrEdit; constructors without it pass an empty
    /// dictionary.
    /// </summary>
    private Dictionary<string, string> m_columns;

    private List<T> m_ObjectsBuffer = new List<T>();

    /// <summary>
    /// Position of the current item inside m_ObjectsBuffer, not across the whole read; -1 before
    /// the first item, int.MinValue after a stop.
    /// </summary>
    private int m_enumeratorIndex = -1;

    private System.Exception m_exception;

    private bool m_CompositeRead;

    private System.Object enumIndexLockObject = new System.Object();

    /// <summary>
    /// Rows that added a new buffered object versus rows that only edited the last one in a
    /// composite read.
    /// </summary>
    private int m_AllReadRootObjectsCount;
    private int m_AllReadNestedObjectsCount;

    /// <summary>
    /// A positive value bounds the buffer and enables back-pressure; any value below 1 is stored as
    /// int.MinValue, meaning unbounded.
    /// </summary>
    private int m_ObjectsBufferSize = DefaultBufferSize;

    /// <summary>
    /// StandardReader resets it before waiting for room and FlushEnumerated sets it after removing
    /// items.
    /// </summary>
    private System.Threading.ManualResetEvent bufferHasFreeSpaceWaitHandle = new System.Threading.ManualResetEvent(true);
    /// <summary>
    /// Never reset, so once a stop is requested every later wait on it returns at once.
    /// </summary>
    private System.Threading.ManualResetEvent stopRequestWaitHandle = new System.Threading.ManualResetEvent(false);

    private System.Object m_BufferSizeLockObj = new System.Object();

    /// <summary>
    /// Object most recently added to the buffer; in a composite read it also interprets the next
    /// row.
    /// </summary>
    private T m_LastReadObject;
    
    /// <summary>
    /// Upper bound on StandardReader attempts in BackgroundReader, the first one included.
    /// </summary>
    const int deadLockTries = 3; // number of deadlock tries (3 also with hints)
    #endregion Private members

    #region Constructors

    public DREnumerable(
        System.Data.Common.DbDataReader dr,
        Dictionary<string, string> columns,
        bool compositeRead,
        int bufferSize)
    {
      m_DataReader = dr;

      m_columns = columns;

      m_CompositeRead = compositeRead;

      ObjectsBufferSize = bufferSize;

      // Simulated mode reads everything before the constructor returns, with no back-pressure
      // since StandardReader waits only in Native mode; Native mode hands BackgroundReader to
      // FCommonServer.StartThreadWithSession, and any other mode throws.
      switch (TransScope.Mode)
      {
        case DTCMode.Simulated:
          BackgroundReader();
          break;

        case DTCMode.Native:
          FCommonServer.StartThreadWithSession(
            new System.Threading.ThreadStart(BackgroundReader), "DREnumerable");
          break;

        default:
          throw new EVRIVIKNotImplementedException();
      }
    }

    public DREnumerable(
        System.Data.Common.DbDataReader dr,
        bool compositeRead,
        int bufferSize)
      : this(dr, new Dictionary<string, string>(), compositeRead, bufferSize) { }

    public DREnumerable(
        System.Data.Common.DbDataReader dr, bool compositeRead)
      : this(dr, new Dictionary<string, string>(), compositeRead, DefaultBufferSize) { }

    public DREnumerable(
        System.Data.Common.DbDataReader dr, Dictionary<string, string> columns)
      : this(dr, columns, false, DefaultBufferSize) { }

    public DREnumerable(
        System.Data.Common.DbDataReader dr)
      : this(dr, new Dictionary<string, string>()) { }

    #endregion Constructors

    #region IDREnumerable<T> Members

    public void CheckBackgroundReaderException()
    {
      if (m_exception != null)
        throw m_exception;
    }

    public bool DataReaderClosed
    {
      // A null reader counts as closed.
      get { return m_DataReader == null || m_DataReader.IsClosed; }
    }

    public int EnumeratorIndex
    {
      get
      {
        lock (enumIndexLockObject)
          return m_enumeratorIndex;
      }
      set
      {
        // The stop check reads EnumeratorIndex again under this same lock; Monitor locks are
        // reentrant, so it does not block. A stop sets the stop handle and clears the buffer only
        // if the reader is closed; any other value trims consumed items.
        lock (enumIndexLockObject)
        {
          m_enumeratorIndex = value;

          if (StopRequested)
          {
            stopRequestWaitHandle.Set();
            FlushBuffer();
            return;
          }

          FlushEnumerated();
        }
      }
    }

    public bool ObjectsReady
    {
      get
      {
        // True when a buffered item lies after the current position: index 0 with 2 items gives 1
        // < 2.
        return (EnumeratorIndex + 1 < BufferedObjectsCount);
      }
    }

    public bool CompositeRead
    {
      get { return m_CompositeRead; }
    }

    public bool LargeCollection
    {
      get
      {
        return ObjectsBufferSize > 0;
      }
      set
      {
        // Enabling keeps a positive size or restores 100; disabling stores int.MinValue.
        if (value)
        {
          if (ObjectsBufferSize <= 0)
            ObjectsBufferSize = DefaultBufferSize;
        }
        else
          ObjectsBufferSize = int.MinValue;
      }
    }

    public int ObjectsBufferSize
    {
      get
      {
        lock (m_BufferSizeLockObj)
          return m_ObjectsBufferSize;
      }
      set
      {
        lock (m_BufferSizeLockObj)
        {
          if (value < 1)
          {
            m_ObjectsBufferSize = int.MinValue;
            return;
          }
          m_ObjectsBufferSize = value;
        }
      }
    }

    public static int DefaultBufferSize
    {
      get { return 100; }
    }

    public int AllReadObjectsCount
    {
      get
      {
        return m_AllReadRootObjectsCount + m_AllReadNestedObjectsCount;
      }
    }

    public int AllReadRootObjectsCount
    {
      get
      {
        return m_AllReadRootObjectsCount;
      }
    }

    public int AllReadNestedObjectsCount
    {
      get
      {
        return m_AllReadNestedObjectsCount;
      }
    }

    public int BufferedObjectsCount
    {
      get { return m_ObjectsBuffer.Count; }
    }

    public bool StopRequested {
      get { return EnumeratorIndex == int.MinValue; }
      // The stop state is just EnumeratorIndex equal to int.MinValue; assigning false has no
      // effect.
      set
      {
        if (value)
        {
          EnumeratorIndex = int.MinValue;
          stopRequestWaitHandle.Set();
        }
      }
    }
    #endregion

    #region Public methods

    public void StopRead()
    {
      StopRequested = true;
    }

    public void FlushBuffer()
    {
      // For composite reads buffer cannot be release before all joined data is read
      // so if there no data more to read we are cleaning all stuff storaged in buffer
      if (DataReaderClosed)
        lock (((ICollection)m_ObjectsBuffer).SyncRoot)
          m_ObjectsBuffer.Clear();
    }

    #endregion Public methods

    #region Protected methods

    /// <summary>
    /// Removes the items before the current one: with EnumeratorIndex 3, items 0 to 2 go and the
    /// index becomes 0; writing 0 re-enters the setter, where this method returns at once.
    /// </summary>
    protected void FlushEnumerated()
    {
      if (EnumeratorIndex <= 0)
        return;

      lock (((ICollection)m_ObjectsBuffer).SyncRoot)
      {
        m_ObjectsBuffer.RemoveRange(0, EnumeratorIndex);
        EnumeratorIndex = 0;
        bufferHasFreeSpaceWaitHandle.Set();
      }
    }

    /// <summary>
    /// Each Read and each object load happens under a lock on the reader, so CloseDataReader cannot
    /// close it midway through a row.
    /// </summary>
    private void StandardReader()
    {
      while (true)
      {
        lock (m_DataReader)
        {
          if (!m_DataReader.Read())
            break;
        }
        if (StopRequested || DataReaderClosed)
          break;

        T LoadedObject = null;

        lock (m_DataReader)
        {
          if (CompositeRead)
          {
            if (m_LastReadObject == null)
              m_LastReadObject = new T();

            // CreateOrEdit on the previous object fills LoadedObject; if that is the same object
            // the row counts as nested below, otherwise as a new root, and null skips the row.
            ICompositeDRInterpreter<T> compleReader = (ICompositeDRInterpreter<T>)m_LastReadObject;
            EVRIVIKUtility.Verify(compleReader.CreateOrEdit(m_DataReader, m_columns, ref LoadedObject));

            if (LoadedObject == null)
              continue;
          }
          else
          {
            // A row whose Read returns false is skipped and not counted.
            LoadedObject = new T();
            if (!LoadedObject.Read(m_DataReader, m_columns))
              continue;
          }
        }
        
        // Back-pressure only in Native mode with a positive size: at 100 buffered items the reader
        // blocks until the enumerator frees space, a stop is requested, or the reader signals
        // closing if it offers that handle.
        if (TransScope.Mode == DTCMode.Native && LargeCollection &&
            m_ObjectsBuffer.Count >= ObjectsBufferSize)
        {
          bufferHasFreeSpaceWaitHandle.Reset();
          if (m_DataReader is IDataReaderClosedWaitHandle)
            System.Threading.WaitHandle.WaitAny(new System.Threading.WaitHandle[]{
              bufferHasFreeSpaceWaitHandle,
              (m_DataReader as IDataReaderClosedWaitHandle).ReaderClosedWaitHandle,
              stopRequestWaitHandle});
          else
            System.Threading.WaitHandle.WaitAny(new System.Threading.WaitHandle[]{
              bufferHasFreeSpaceWaitHandle,
              stopRequestWaitHandle});
          FlushEnumerated();
        }

        if (!ReferenceEquals(LoadedObject, m_LastReadObject))
        {
          m_AllReadRootObjectsCount++;
          m_LastReadObject = LoadedObject;
          // Adding under the list's SyncRoot keeps MoveNext from seeing the list mid-change.
          lock (((ICollection)m_ObjectsBuffer).SyncRoot)
            m_ObjectsBuffer.Add(m_LastReadObject);
        }
        else
          m_AllReadNestedObjectsCount++;

        if (StopRequested || DataReaderClosed)
          break;
      }
    }

    /// <summary>
    /// Records any failure in m_exception for the enumerator to rethrow; the reader is closed in
    /// every case, and a failure while closing replaces the recorded one.
    /// </summary>
    private void BackgroundReader()
    {
      try
      {
        if (StopRequested || DataReaderClosed)
          return;

        int tryCounter = 0;
        System.Exception la_x = null;
        // A pass without failure runs once; after a failure passes repeat while fewer than 3 were
        // made. Each retry resumes from the reader's current row, since the reader is not
        // reopened.
        while (la_x == null && tryCounter == 0 ||
          (la_x != null && tryCounter < deadLockTries))
        {
          try
          {
            tryCounter++;
            StandardReader();
            if (StopRequested || DataReaderClosed)
              break;
          }
          catch (System.Exception e)
          {
            // A failure is retried after 50 ms, and the latest exception is kept even when a
            // later attempt reads on, because the rows read so far are incomplete.
            la_x = e;
            if (tryCounter < deadLockTries)
              System.Threading.Thread.Sleep(50);
          }
        }
        if (la_x != null)
        {
          m_exception = la_x;

          Lorvomex.Common.Defs.Tracing.FTrace.TraceEvent(Tracing.EVRIVIKTraceEventType.Warning,
            "DREnumerable.BackgroundReader", "Probably Deadlock on DbDataReader, " +
            "upgrade statisticts needed? Exception message: " + la_x.Message);
        }
        return;
      }
      catch (System.Exception e)
      {
        m_exception = e;
        return;
      }
      finally
      {
        try
        {
          CloseDataReader();
        }
        catch (System.Exception x)
        {
          m_exception = x;
          Lorvomex.Common.Defs.Tracing.FTrace.TraceEvent(Tracing.EVRIVIKTraceEventType.Warning,
            "DREnumerable.BackgroundReader", "Exception message: " + m_exception.Message);
        }
      }
    }

    protected void CloseDataReader()
    {
      if (m_DataReader == null)
        return;

      // Locking the reader waits for any Read or object load in progress before closing.
      lock (m_DataReader)
        if (!DataReaderClosed)
          m_DataReader.Close();
    }
    #endregion Protected methods

    #region IEnumerable<T> Members
    /// <summary>
    /// Only one enumerator is allowed, because enumeration removes items from the shared buffer.
    /// </summary>
    private bool m_enumeratorCreated;
    public IEnumerator<T> GetEnumerator()
    {
      if (m_enumeratorCreated)
        throw new DREnumerableException(Resources.DREnumerableSecondGetEnumeratorNotSupported);

      m_enumeratorCreated = true;
      return new DREnumerator<T>(
        DataReaderClosed, m_ObjectsBuffer, this, TimeSpan.MaxValue);
    }
    #endregion
    #region IEnumerable Members
    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }
    #endregion

    #region IDisposable Members

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// A failure while disposing the reader is swallowed, but one from closing still propagates
    /// after the dispose attempt.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          CloseDataReader();
        }
        finally
        {
          try
          {
            if (m_DataReader != null)
              m_DataReader.Dispose();
          }
          catch (Exception)
          {
          }
        }
      }
    }

    #endregion
  }
  
  public class CDRIdentifiable : IIdentifiable, IDRInterpreter
  {
    /// <summary>
    /// These constants are keys of the column mapping; the mapping's values name the actual
    /// columns.
    /// </summary>
    public const string IdColumnName = "IdColumnName";
    public const string GuidColumnName = "GuidColumnName";

    #region Implementation of IIdentifiable
    private IIdentifier m_Id;

    /// <returns>Obiekt klasy CIdentifier</returns>
    public IIdentifier Id
    {
      get { return m_Id; }
      set { m_Id = value; }
    }
    #endregion

    public bool Read(System.Data.Common.DbDataReader dbReader,
      Dictionary<string, string> columns)
    {
      return _Read(dbReader, columns);
    }

    /// <summary>
    /// Both keys must be in the mapping or the row is rejected with false; a blank mapped name
    /// leaves that part at -1 or Guid.Empty. With IdColumnName mapped to ID and no Guid column
    /// named, the id comes from ID and the Guid stays Guid.Empty.
    /// </summary>
    protected virtual bool _Read(System.Data.Common.DbDataReader dbReader,
      Dictionary<string, string> columns)
    {
      string IdcolumnName = "";
      string Guidcolumn = "";

      if (columns.TryGetValue(IdColumnName, out IdcolumnName) &&
          columns.TryGetValue(GuidColumnName, out Guidcolumn))
      {
        int IdValue = -1;
        Guid GuidValue = Guid.Empty;

        if (!System.String.IsNullOrEmpty(IdcolumnName))
          IdValue = dbReader.GetInt32(dbReader.GetOrdinal(IdcolumnName));
        if (!System.String.IsNullOrEmpty(Guidcolumn))
          GuidValue = dbReader.GetGuid(dbReader.GetOrdinal(Guidcolumn));

        m_Id = new CIdentifier(IdValue, GuidValue);

        return true;
      }
      else
        return false;
    }
  }

  public class CDRIdentifier : CIdentifier, IDRInterpreter
  {
    public static string IdColumnName { get { return CDRIdentifiable.IdColumnName; } }
    public static string GuidColumnName { get { return CDRIdentifiable.GuidColumnName; } }
    /// <summary>
    /// Reused for every Read; its Id is copied out only after a successful read.
    /// </summary>
    private CDRIdentifiable m_int = new CDRIdentifiable();

    public CDRIdentifier()
      :base(CIdentifier.Empty)
    {
    }

    #region IDRInterpreter Members

    public bool Read(System.Data.Common.DbDataReader dbReader, Dictionary<string, string> columns)
    {
      if (m_int.Read(dbReader,columns))
      {
        IntId  = m_int.Id.IntId;
        GuidId = m_int.Id.GuidId;
        return true;
      }
      // On failure the identifier is reset to the empty values instead of keeping the previous
      // row's.
      IntId  = CIdentifier.Empty.IntId;
      GuidId = CIdentifier.Empty.GuidId;
      return false;
    }

    #endregion
  }
}
