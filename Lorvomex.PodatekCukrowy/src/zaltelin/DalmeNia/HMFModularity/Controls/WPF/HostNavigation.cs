using DevExpress.Xpf.Core;
using Prism;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Navigation;
using PrilaDex.Common.Controls.Helpers;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Forms.Integration;
using Lorvomex.PodatekCukrowy.Models;
using Lorvomex.PodatekCukrowy.Controls.Winforms;
using Unity;

namespace zaltelin.DalmeNia.HMFModularity.Controls.WPF;

/// <summary>
/// Kontrolka WPFowa dla Winforms; działa na zasadzie opakowania istniejącej Winsormsowej. Winformsowa musi implementować interfejs IActiveAware
/// Interaction logic for HostNavigation.xaml
/// </summary>
public partial class HostNavigation : UserControl, IClosingAware, IAskBeforeClose, IClosingFrame, IActiveAware, IFilterable, IDisposable
{
  /// <summary>
  /// Wraps a WinForms ControlNavigation so the WPF shell can host it. The control gets a back
  /// reference to this host.
  /// </summary>
  public HostNavigation(IUnityContainer unityContainer, ControlNavigation control)
  {
    SetMinSize = true;
    Model = new WPFModel();
    InitializeComponent();

    //do gdzie odgorowujemy
    UnityContainer = unityContainer;

    Control = control;
    // Strong reference both ways: the host keeps the control alive and the control keeps the host
    // alive until Dispose clears Control.
    Control.Host = this; //jeszcze lepiej żeby to nie była referencja, a jakies WeakReference ale pozwólmy sobie na lekką nonszalencję
    DataContext = Model;
  }

  #region Public properties

  protected readonly WPFModel Model;

  /// <summary>
  /// Kontener Unity na którym pracuje hostowana kontrolka WPF
  /// </summary>
  protected readonly IUnityContainer UnityContainer;

  /// <summary>
  /// Kontrolka Winsorms hostowana przez tę kontrolkę WPF
  /// </summary>
  public ControlNavigation Control { get; protected set; }
  
  private WindowsFormsHost host;

  private bool _disposed;

  public bool SetMinSize { get; set; }

  #endregion

  #region Event handlers

  /// <summary>
  /// The WindowsFormsHost is built on Loaded, not in the constructor, so a host that never loads
  /// never creates one. A second Loaded event would add a second host.
  /// </summary>
  protected virtual void UserControl_Loaded(object sender, RoutedEventArgs e)
  {
    if (Control != null)
    {
      //hostowanie winforms w WPF
      host = new WindowsFormsHost();
      host.Child = Control;

      centerGrid.Children.Add(host);

      // The minimum size follows the control's design size, so the window cannot shrink below the
      // WinForms layout.
      if (SetMinSize)
      {
        MinHeight = Control.Height;
        MinWidth = Control.Width;
      }
    }

    MemoryCleanupHelper.Collect();
  }

  public event EventHandler IsActiveChanged;

  /// <summary>
  /// W zasadzie przez ten interfejs nie trzeba obsługiwać zasobów każdego kolejnego dialogu.
  /// Nie trzeba też pamiętać o wywołaniu load i refresh przy kolejnym otwarciu kontrolki,
  /// niestety z racji #281 reload trzeba zrobić ręcznie
  /// </summary>
  public virtual bool IsActive
  {
    get
    {
      // With no control, the host counts as active.
      return Control?.IsActive ?? true;
    }
    set
    {
      if(Control != null)
      {
        Control.IsActive = value;
      }
      // The sender is the boxed IsActive value read after the set, not this host.
      IsActiveChanged?.Invoke(IsActive, new EventArgs());
    }
  }
  #endregion

  #region Public member functions

  public virtual void SetHeaderInfo(string caption)
  {
    Model.HeaderInfo = caption;
  }

  public virtual void SetFilter(string queryString)
  {
    Control?.SetFilter(queryString);
  }

  public virtual bool CanClose()
  {
    return Control?.CanClose() ?? true;
  }

  /// <summary>
  /// Obsługuje logikę przy zamnykaniu ramki (ramka jest zamknięta lub host przełącza się do innego panelu poprzez navigation)
  /// </summary>
  public virtual void ClosingFrame()
  {
    Control?.ClosingFrame();
    // ToList copies the children first, because closing a floating container can change
    // LogicalChildren during the loop.
    foreach (object o in LogicalChildren.ToList())
    {
      FloatingContainer floatingContainer = o as FloatingContainer;
      if (floatingContainer != null)
      {
        floatingContainer?.Close();
      }
    }
  }

  /// <summary>
  /// Sets the DialogResult that the WindowDialogResult behaviour is bound to. Null leaves the
  /// dialog result unset.
  /// </summary>
  public virtual void Close(bool? close)
  {
    Model.DialogResult = close;
  }

  #endregion

  ~HostNavigation()
  {
    // Do not re-create Dispose clean-up code here.
    // Calling Dispose(false) is optimal in terms of
    // readability and maintainability.
    Dispose(false);
  }

  public void Dispose()
  {
    // Dispose of the managed and unmanaged resources
    Dispose(true);

    // Tell the garbage collector that the object doesn't require any
    // cleanup when collected since Dispose was called explicitly.
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Only the managed branch detaches and disposes the control and host. The finalizer path just
  /// drops the references.
  /// </summary>
  protected virtual void Dispose(bool disposing)
  {
    if (!_disposed)
    {
      if (disposing)
      {
        CleanupHelper.ClearInputBindings(InputBindings);
        BindingOperations.ClearAllBindings(this);
        // The host is removed from the grid before the control and host are disposed.
        centerGrid.Children.Clear();
        Control?.Dispose();
        host?.Dispose();

        MemoryCleanupHelper.Collect();
      }

      Control = null;
      host = null;
      _disposed = true;
    }
  }
}

/// <summary>
/// Generic form, so Unity can resolve a host with a concrete control type injected.
/// </summary>
public class HostNavigation<T> : HostNavigation where T : ControlNavigation
{
  public Guid Guid;

  public HostNavigation(IUnityContainer unityContainer, T control) : base(unityContainer, control) { }
}
