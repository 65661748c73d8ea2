/*
 * Binds data targets to a supplier and relays data changes and view refreshes back to them.
 * AddDataTarget subscribes the five abstract handlers to a target's request events and that
 * target's OnDataChanged to DataChangedEvent; RemoveDataTarget detaches the same six.
 * InvokeDataChangedEvent calls every subscribed target in turn and merges their results into one
 * CResult. RefreshView throttles refresh events using LastViewRefreshTime. Subclass reader threads
 * should call IncreaseReaderThreadsCounter and DecreaseReaderThreadsCounter around a read, so that
 * ShouldEndReading can see a younger reader.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace Lorvomex.Common.Defs
{
  /// <summary>
  ///   实现 <see cref="IDaltedorDataSupplier" /> 接口的抽象类。
  /// </summary>
  [Serializable]
  public abstract class DaltedorDataSupplier : IDaltedorDataSupplier, IComponent, IDisposable, IDataSupplier, IFilterItemsSupplier
  {
    #region IDaltedorDataSupplier 成员

    /// <summary>
    /// Backing field for FilterItems; it stays null until something assigns it.
    /// </summary>
    private FilterItems filterItems;

    /// <summary>
    ///   过滤器项（可以不填充）；见 <see cref="IDaltedorDataSupplier.FilterItems" />。
    /// </summary>
    public virtual FilterItems FilterItems
    {
      // 1. 返回filterItems字段
      get => filterItems;
      // 2. 将value赋值给filterItems字段
      set => filterItems = value;
    }

    #endregion

    #region IDataSupplier 成员

    /// <summary>
    ///   源数据变更事件。如果源数据发生变化，此事件用于触发所有绑定的目标，从而手动更新视图数据。
    /// </summary>
    public event DataChangedEventHandler DataChangedEvent;

    /// <summary>
    ///   引发源数据变化事件方法
    /// </summary>
    /// <param name="dataChangedParams"> 传递给已注册的源数据变化事件处理方法的源数据变化事件参数 </param>
    protected virtual IResult InvokeDataChangedEvent(DataChangedParameters dataChangedParams)
    {
      // Starts with an empty result, so when no target is subscribed the caller gets an empty
      // result back.
      CResult crOutput = CResult.New("InvokeDataChangedEvent");
      if (DataChangedEvent != null)
      {
        // 1. 对源和目标事件进行处理
        foreach (DataChangedEventHandler dataChangedHandler in DataChangedEvent.GetInvocationList())
        {
          // 1.1 检查要执行的源和目标事件的结果
          crOutput.Check(dataChangedHandler(dataChangedParams));
        }
      }

      // Holds the merged outcome of every handler that was called through Check.
      return crOutput;
    }

    /// <summary>
    ///   刷新视图事件
    /// </summary>
    public event RefreshDataEventHandler RefreshDataEvent;

    /// <summary>
    ///   引发刷新视图事件方法
    /// </summary>
    protected virtual IResult InvokeRefreshDataEvent()
    {
      CResult crOutput = CResult.New("InvokeRefreshDataEvent");
      if (RefreshDataEvent != null)
      {
        // Invoking the multicast delegate directly returns only the last subscriber's result, so
        // earlier subscribers' results never reach Check.
        crOutput.Check(RefreshDataEvent());
      }

      return crOutput;
    }

    /// <summary>
    ///   上一次刷新视图时间
    /// </summary>
    protected DateTime LastViewRefreshTime { get; set; }

    /// <summary>
    ///   刷新视图
    /// </summary>
    protected IResult RefreshView()
    {
      CResult crOutput = new CResult("Odświeżenie widoku");
      // Refreshes when a younger reader exists or more than 0.5 s has passed. Example: last
      // refresh at 10:00:00.2 and now 10:00:00.5 gives 0.3 s, so it is skipped. On the first call
      // LastViewRefreshTime is DateTime.MinValue, so it always refreshes.
      if (ShouldEndReading || 
                (DateTime.Now - LastViewRefreshTime).TotalSeconds > 0.5)
      {
        crOutput.Check(InvokeRefreshDataEvent());
        // The time is taken after the event returns, so a slow handler's running time counts
        // toward the next 0.5 s window.
        LastViewRefreshTime = DateTime.Now;
      }

      return crOutput;
    }

    /// <summary>
    /// Each subclass handler is wired to the matching event of every target passed to
    /// AddDataTarget.
    /// </summary>
    protected abstract IResult OnNewData(ref object data, NewDataParameters readParams);
    protected abstract IResult OnReadData(ref object data, ReadDataParameters readParams);
    protected abstract IResult OnWriteData(object data, WriteDataParameters writeParams);
    protected abstract IResult OnValidateData(object data, ValidateDataParameters validateParams);
    protected abstract IResult OnCancelChanges(object data, CancelChangesParameters cancelParams);

    /// <summary>
    ///   添加源数据目标的方法。调用此方法添加的数据目标本质上将成为源数据对象和所有目标数据对象之间关联和绑定的骨干，保证它们之间类型匹配，处理数据流。
    ///   用户可以直接调用此方法添加源数据目标（当一个源数据对象绑定了与其本质上类型不匹配的源数据目标时，事件驱动传递的运行类型转换可能抛出异常，用户应对此进行捕获提示）。
    /// </summary>
    /// <param name="dataTarget">
    ///   源数据目标；见 <see cref="IDataTarget" />。
    /// </param>
    public void AddDataTarget(IDataTarget dataTarget)
    {
      // Calling this twice with the same target subscribes every handler twice, and each handler
      // then runs twice per event.
      dataTarget.NewDataEvent += OnNewData;
      dataTarget.ReadDataEvent += OnReadData;
      dataTarget.WriteDataEvent += OnWriteData;
      dataTarget.ValidateDataEvent += OnValidateData;
      dataTarget.CancelChangesEvent += OnCancelChanges;

      // Hooks the target into DataChangedEvent, which InvokeDataChangedEvent iterates.
      DataChangedEvent += dataTarget.OnDataChanged;
    }

    /// <summary>
    ///   移除源数据目标的方法。调用此方法移除的数据目标本质上将实施和终止一些列数据源相关业务的数据处理流。用户可以直接调用此方法移除源数据目标。
    /// </summary>
    /// <param name="dataTarget">
    ///   源数据目标；见 <see cref="IDataTarget" />。
    /// </param>
    public void RemoveDataTarget(IDataTarget dataTarget)
    {
      // Removing handlers that were never added does nothing, so an unregistered target can be
      // passed without error.
      dataTarget.NewDataEvent -= OnNewData;
      dataTarget.ReadDataEvent -= OnReadData;
      dataTarget.WriteDataEvent -= OnWriteData;
      dataTarget.ValidateDataEvent -= OnValidateData;
      dataTarget.CancelChangesEvent -= OnCancelChanges;

      DataChangedEvent -= dataTarget.OnDataChanged;
    }

    #endregion

    #region 便利方法

    /// <summary>
    ///   构造方法，本类的构造方法必须调用此构造方法。
    /// </summary>
    public DaltedorDataSupplier()
    {
    }

    /// <summary>
    ///   构造方法，本类的构造方法必须调用此构造方法。
    /// </summary>
    /// <param name="dataTarget">
    ///   构造方法，本类的构造方法可以调用此构造方法并传入一个 <see cref="IDaltedorDataTarget" />接口前提下才能调用。
    /// </param>
    public DaltedorDataSupplier(IDaltedorDataTarget dataTarget) : this()
    {
      // The parameterless constructor runs first, then the target is attached.
      AddDataTarget(dataTarget);
    }

    #endregion

    /// <summary>
    ///   ToString重写显示的值（类名和类创建时间）
    /// </summary>
    private string ReadableLifetimeUniqueIdentifier =>
        // 拼接类名、创建时间和毫秒数
        GetType().Name + ", " + ConstructionDateTime.ToLongTimeString() + "." + ConstructionDateTime.Millisecond;

    /// <summary>
    ///   ToString重写
    /// </summary>
    public override string ToString()
    {
      // 1. 返回重写的属性值
      return ReadableLifetimeUniqueIdentifier;
    }

    /// <summary>
    /// The field initializer runs before any constructor body, so ToString reflects creation time.
    /// </summary>
    private DateTime ConstructionDateTime = DateTime.Now;

    #region IComponent 成员

    ISite site;

    /// <summary>
    /// Hides Site from the designer property grid.
    /// </summary>
    [Browsable(false)]
    public ISite Site
    {
      // 1. 返回site字段
      get => site;
      // 2. 将value赋值给site字段
      set => site = value;
    }

    #endregion

    #region IDisposable 成员

    /// <summary>
    /// 释放实现 <see cref="DaltedorDataSupplier"/> 的类所使用的任何资源。
    /// </summary>
    public void Dispose()
    {
      // 1. 执行OnDispose方法
      OnDispose();
    }

    /// <summary>
    ///   已经释放此SDC数据对象
    /// </summary>
    public event EventHandler Disposed;

    /// <summary>
    ///   外置释放源数据处理事件方法
    /// </summary>
    protected virtual void OnDispose()
    {
      // 1. 释放源数据处理事件
      Disposed?.Invoke(this, EventArgs.Empty);
    }

    #endregion

    #region Reading Control

    /// <summary>
    ///   读线程计数器，用于判断读线程中两次刷新视图中间是否有更年轻读线程刷新视图。
    /// </summary>
    protected volatile int ReaderThreadsCounter = 0;

    /// <summary>
    ///   判断是否有较年轻的读数据线程仍在读取数据。用此函数，可以优化读取线程，使改线程在适时时枪中止正在耗时进
    ///   行的读取数据循环过程。见本体 <see cref="DaltedorDataSupplier.RefreshView"/> 的说明。更年轻指较晚被外部对象调
    ///   用开启的线程。
    /// </summary>
    protected bool ExistsYoungerReadDataThread()
    {
      // a） 读计数器超过1
      return ReaderThreadsCounter > 1;
    }

    /// <summary>
    ///   本读取数据线程是否应该停止读取数据并移交给其它更年轻的读取数据线程初始化刷新视图
    /// </summary>
    protected bool ShouldEndReading
    {
      // True whenever more than one reader is counted. The value is read without a lock, so it may
      // change right after it is checked.
      get
      {
        // 1. 返回是否存在较年轻的读线程结果
        return ExistsYoungerReadDataThread();
      }
    }

    /// <summary>
    ///   增加算读线程数量计数器方法
    /// </summary>
    protected void IncreaseReaderThreadsCounter()
    {
      // An atomic increment, so concurrent readers never lose a count.
      Interlocked.Increment(ref ReaderThreadsCounter);
    }

    /// <summary>
    ///   降低读线程数量计数器方法
    /// </summary>
    protected void DecreaseReaderThreadsCounter()
    {
      // Each call should pair with one earlier increment, or ShouldEndReading gives wrong answers.
      Interlocked.Decrement(ref ReaderThreadsCounter);
    }

    #endregion
  }
}
