/*
 * Keeps pools of ready-made RendererControl views, one pool per data name, so edit forms can be
 * shown from a cache instead of being built each time. Each pool's factory resolves a control,
 * adds DataName and CacheMode parameters and runs the registered loading function. MaterializeView
 * then hands the control to the navigator's view cache on the WPF dispatcher. Logging on fills
 * pools marked WhenLogIn, and logging off disposes the pooled views; Acquire and ShowControlAsync
 * take views out, while Revert puts closed ones back. Pool access is mostly serialized by locking
 * the viewPools dictionary, and no pool is used while design mode is available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Prism.Events;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.App.Interfaces.Events;
using PrilaDex.Common.Controls;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Styles.Generic.Behaviors;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Controls;
using PrilaDex.Navigation.Interfaces;
using Microsoft.Win32;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.View
{
    public class MetadataViewPool : IMetadataViewPool
    {
        private readonly IServiceFactory serviceFactory;
        private readonly IAppNavigator appNavigator;
        private readonly ICustomizationParamsRepository customizationParamsRepository;
        private readonly IMdiWpfViewsManager viewsManager;

        /// <summary>
        /// Milliseconds waited before each login-time allocation of a WhenLogIn pool.
        /// </summary>
        private const int InitialSleepInterval = 100;
        /// <summary>
        /// Milliseconds a pool waits before refilling in the background after an Acquire left it
        /// below its minimum.
        /// </summary>
        private const int AcquireSleepInterval = 4000;

        /// <summary>
        /// Defaults for RegisterDataName; this one is also the floor that ViewPool applies to its
        /// preallocation target.
        /// </summary>
        private const ushort AmountOfInstancesToPreallocate = 1;
        private const ushort MinOfInstances = 1;
        private const ushort MaxOfInstances = 2;

        /// <summary>
        /// A null customization result compares as not equal to true, so missing params mean design
        /// mode is off. While it is on, IsServed is false for every name.
        /// </summary>
        private bool IsDesignModeAvailable => customizationParamsRepository.GetCustomizationParams()?.IsDesignModeAvailable == true;

        /// <summary>
        /// Warunki logowania do bazy danych - wymagane pod API
        /// </summary>
        private CompanyStateChange CompanyState = CompanyStateChange.IdenificationNoCompanyREADONLY;

        /// <summary>
        /// A single loading function shared by all pools. Each factory reads it at creation time,
        /// so replacing it affects every pool, including pools already registered.
        /// </summary>
        private Action<object, Dictionary<string, object>> loadingFunc;
        /// <summary>
        /// Pools keyed by data name; the dictionary is also the lock object for pool access.
        /// </summary>
        private readonly Dictionary<string, ViewPool<RendererControl>> viewPools;

        public MetadataViewPool(IServiceFactory serviceFactory, 
            IRuntimeContext runtimeContext, 
            IEventAggregator aggregator, 
            IAppNavigator appNavigator, 
            IMdiWpfViewsManager viewsManager,
            ICustomizationParamsRepository customizationParamsRepository,
            ILoginService loginService)
        {
            this.serviceFactory = serviceFactory;
            this.appNavigator = appNavigator;
            this.viewsManager = viewsManager;
            this.customizationParamsRepository = customizationParamsRepository;

            viewPools = new Dictionary<string, ViewPool<RendererControl>>();
            // A null runtimeContext yields null, which is not equal to false, so nothing is
            // subscribed. Without the logon event CompanyState stays read-only and Revert returns
            // false.
            if (runtimeContext?.IsOleAutomationMode == false)
            {
                loginService.UserLoggedOn += LoginServiceOnUserLoggedOn;
                loginService.UserLoggedOff += LoginServiceOnUserLoggedOff;

                SystemEvents.UserPreferenceChanging += SystemEvents_UserPreferenceChanging;
                SystemEvents.PaletteChanged += SystemEvents_PaletteChanged;
                SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
            }

            // Default loader: builds edit-mode args with an empty name and id 0, merges in the
            // factory's parameters (DataName, CacheMode and any extras) and loads the control.
            RegisterCreationProc((ctrl, parameters) =>
            {
                if (ctrl is RendererControl rendererControl)
                {
                    OpenEditFormArgs args = new OpenEditFormArgs("", FormState.EditMode, 0);
                    args.UpdateParams(parameters);
                    rendererControl.LoadData(args);
                }
            });
        }

        private void LoginServiceOnUserLoggedOn(object sender, EventArgs e)
        {
            // Revert accepts views only in this state, so pooling back starts after the first
            // logon.
            CompanyState = CompanyStateChange.IdenificationCompanyCHANGED;
            AllocateViews();
        }

        private void LoginServiceOnUserLoggedOff(object sender, EventArgs e)
        {
            CompanyState = CompanyStateChange.IdenificationNoCompanyREADONLY;

            // An empty data name makes Clear dispose the views of every pool, not just served
            // ones.
            Clear();

            ServerModeLookup.ClearCache();
        }

        /// <summary>
        /// Rozpoczyna alokację kontrolek na podstawie typu alokacji.
        /// </summary>
        private void AllocateViews()
        {
            // Queued on the current thread's dispatcher at Render priority; the returned task is
            // not awaited. Pools are processed one after another. Each pool first re-evaluates its
            // kind for the logged-on state, and only then is the WhenLogIn flag tested. After the
            // first awaited allocation the loop may continue off the UI thread, but
            // AllocateViewAsync still creates views through the application dispatcher.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Func<Task>(async () =>
            {
                foreach (KeyValuePair<string, ViewPool<RendererControl>> vp in viewPools)
                {
                    vp.Value.OnUserLoggedOn();
                    if (vp.Value.PreallocateKind.HasFlag(PreallocateKind.WhenLogIn))
                    {
                        await Task.Delay(InitialSleepInterval);
                        await vp.Value.AllocateViewAsync(MaterializeView, vp.Key).ConfigureAwait(false);
                    }
                }
            }), DispatcherPriority.Render, Array.Empty<object>());
        }

        /// <summary>
        /// Runs deferred after a revert. Membership is checked again because the view may have been
        /// acquired or cleared since it was inserted.
        /// </summary>
        private void RevertView(ViewPool<RendererControl> vp, RendererControl view, Func<bool> prepeareAction)
        {
            lock (viewPools)
            {
                if (vp.Contains(view))
                {
                    // A null prepare action means the view is kept. When it returns false, the
                    // view is disposed and removed from AvailableViews.
                    bool allowCaching = prepeareAction?.Invoke() ?? true;
                    if (!allowCaching)
                    {
                        // Disposes and removes only this exact instance; other pooled views are
                        // untouched.
                        vp.Clear(DisposeView, ctrl => ctrl == view);
                    }
                }
            }
        }

        /// <summary>
        /// Registers the control in the navigator's cache under the data name, at a fixed 1000x680
        /// size at the origin. The call is posted to the application dispatcher and not awaited, so
        /// CreateView adds the control to the pool before the cache registration runs.
        /// </summary>
        private void MaterializeView(Control view, string dataName)
        {
            OpenViewParams openViewParams = new OpenViewParams
            {
                OpenNewIfExists = true,
                ViewType = typeof(RendererControl).ToString(),
                ContentName = dataName,
                ContentId = 0,
                OpenUsingLastFrameParams = true,
                Size = new Size(1000, 680),
                Position = new Point(0, 0),
                ProgressDelay = 0,
                ShowProgressControl = true
            };
            _ = System.Windows.Application.Current.Dispatcher.InvokeAsync(() => appNavigator.CreateCacheView(view, openViewParams)).Task.ConfigureAwait(false);
        }

        /// <summary>
        /// Removes the control from the navigator's cache first, then the empty using block
        /// disposes it.
        /// </summary>
        private void DisposeView(RendererControl control)
        {
            appNavigator.ClearCacheView(control);
            using (control)
            {
            }
        }

        /// <summary>
        /// A null or empty name applies the action to every pool and bypasses the design-mode
        /// check. Any other name acts only when IsServed holds; unknown names do nothing.
        /// </summary>
        private void DoAction(string dataName, Action<ViewPool<RendererControl>> action)
        {
            if (string.IsNullOrEmpty(dataName))
            {
                // ToList takes a snapshot of the pools before the action runs.
                viewPools.Select(vp => vp.Value).ToList().ForEach(vp => action(vp));
                return;
            }

            if (IsServed(dataName))
            {
                action(viewPools[dataName]);
            }
        }

        public void RegisterCreationProc(Action<object, Dictionary<string, object>> loadingFunc)
        {
            this.loadingFunc = loadingFunc;
        }

        /// <summary>
        /// Wraps the constant kind in a function, so the logon re-evaluation returns the same kind.
        /// </summary>
        public void RegisterDataName(string dataName, 
            PreallocateKind preallocateKind = PreallocateKind.None,
            Func<Dictionary<string, object>> additionalParametersFunc = null,
            ushort amountOfInstancesToPreallocate = AmountOfInstancesToPreallocate,
            ushort minOfInstances = MinOfInstances, 
            ushort maxOfInstances = MaxOfInstances)
        {
            RegisterDataName(dataName, (bool initialState) => preallocateKind, additionalParametersFunc, amountOfInstancesToPreallocate, minOfInstances, maxOfInstances);
        }

        public void RegisterDataName(string dataName, Func<bool, PreallocateKind> getPreallocateKindFunc,
            Func<Dictionary<string, object>> additionalParametersFunc = null,
            ushort amountOfInstancesToPreallocate = AmountOfInstancesToPreallocate,
            ushort minOfInstances = MinOfInstances, ushort maxOfInstances = MaxOfInstances)
        {
            // A name that is already registered is ignored. While design mode is on, IsServed is
            // false even for known names, so an existing pool is replaced.
            if (!IsServed(dataName))
            {
                // The factory runs on every view creation, not once per registration.
                viewPools[dataName] = new ViewPool<RendererControl>(() =>
                {
                    RendererControl renderer = serviceFactory.Resolve<RendererControl>();
                    // The extra-parameters function is called for each creation. Dictionary.Add
                    // throws if it already contains a DataName or CacheMode key.
                    Dictionary<string, object> parameters = additionalParametersFunc?.Invoke() ?? new Dictionary<string, object>();
                    parameters.Add("DataName", dataName);
                    parameters.Add("CacheMode", true);
                    loadingFunc?.Invoke(renderer, parameters);
                    return renderer;
                }, getPreallocateKindFunc, amountOfInstancesToPreallocate, minOfInstances, maxOfInstances);
            }
        }

        /// <summary>
        /// Returns false for unserved names. A control that is not a RendererControl is tested as
        /// null, and CreateView never stores null.
        /// </summary>
        public bool Contains<TControl>(string dataName, TControl control) where TControl : class
        {
            lock (viewPools)
            {
                if (!IsServed(dataName))
                {
                    return false;
                }

                return viewPools[dataName].Contains(control as RendererControl);
            }
        }

        /// <summary>
        /// The default empty name clears all pools.
        /// </summary>
        public void Clear(string dataName = "")
        {
            lock (viewPools)
            {
                DoAction(dataName, (vp) => vp.Clear(DisposeView));
            }
        }

        /// <summary>
        /// Disposes the pooled views and starts a refill that is not awaited. After its first
        /// await, the refill continues outside the lock.
        /// </summary>
        public void Refresh(string dataName = "")
        {
            lock (viewPools)
            {
                DoAction(dataName, (vp) => 
                {
                    vp.Clear(DisposeView);
                    vp.AllocateViewAsync(MaterializeView, dataName).ConfigureAwait(false);
                });
            }
        }

        /// <summary>
        /// Dictionary.ContainsKey throws ArgumentNullException for a null name.
        /// </summary>
        public bool IsServed(string dataName)
        {
            return viewPools.ContainsKey(dataName) && !IsDesignModeAvailable;
        }

        /// <summary>
        /// Returns null for unserved names or when no pooled view reports
        /// CanUseInstanceInCacheMode. A background refill may be scheduled either way.
        /// </summary>
        public object Acquire(string dataName)
        {
            lock (viewPools)
            {
                return IsServed(dataName) ? viewPools[dataName].Acquire(MaterializeView, dataName, AcquireSleepInterval, ctrl => ctrl.CanUseInstanceInCacheMode) : null;
            }
        }

        /// <summary>
        /// Returns true only when the control was put back into the pool. It requires the logged-on
        /// state, a served name, the DoWindowReverts flag and a control not already pooled. The
        /// end-link action runs first and the navigator must then accept the view; any false answer
        /// along the way rejects it.
        /// </summary>
        public bool Revert<TControl>(string dataName,
            TControl control,
            Action endLinkAction,
            Func<bool> prepeareAction) where TControl : class
        {
            if (CompanyState != CompanyStateChange.IdenificationCompanyCHANGED)
            {
                return false;
            }

            lock (viewPools)
            {
                if (!IsServed(dataName))
                {
                    return false;
                }

                ViewPool<RendererControl> vp = viewPools[dataName];

                if (!vp.PreallocateKind.HasFlag(PreallocateKind.DoWindowReverts))
                {
                    return false;
                }

                RendererControl view = control as RendererControl;

                if (vp.Contains(view))
                {
                    return false;
                }

                // Runs synchronously on the UI thread, so the link has ended before the navigator
                // prepares the view.
                System.Windows.Application.Current.Dispatcher.Invoke(() => endLinkAction?.Invoke());
                if (!appNavigator.PrepeareCacheViewToRevert(control))
                {
                    return false;
                }

                // Inserting at the front makes the next Acquire prefer this view, since Acquire
                // takes the first match.
                vp.RevertView(view);
                vp.NormalizeCacheSize(DisposeView);

                // The prepare action runs at ApplicationIdle, after pending UI work. The lock is
                // re-entered inside RevertView, which Monitor allows on the same thread.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, () =>
                {
                    lock (viewPools)
                    {
                        if (vp.Contains(view))
                        {
                            RevertView(vp, view, prepeareAction);
                        }
                    }
                });
                return true;
            }
        }

        /// <summary>
        /// Acts only when the pool's kind shares at least one flag with the requested kind. Views
        /// unusable in cache mode are disposed, then the pool is topped up to its target.
        /// </summary>
        public void Preallocate(string dataName, PreallocateKind preallocateKind)
        {
            Dispatcher.CurrentDispatcher.BeginInvoke(new Func<Task>(async () =>
            {
                if (IsServed(dataName))
                {
                    ViewPool<RendererControl> vp = viewPools[dataName];
                    if ((vp.PreallocateKind & preallocateKind) != 0)
                    {
                        vp.Clear(DisposeView, ctrl => !ctrl.CanUseInstanceInCacheMode);
                        await vp.AllocateViewAsync(MaterializeView, dataName).ConfigureAwait(false);
                    }
                }
            }), DispatcherPriority.Render, Array.Empty<object>());
        }

        /// <summary>
        /// A ContentId of 0 is a new item, so nothing is activated and the method returns (null,
        /// false); a ContentId that is not an int skips this check. When a matching view is open
        /// and OpenNewIfExists is set, it returns (null, true) so the caller opens a second view.
        /// Otherwise the found view is activated and its renderer returned, and a non-renderer view
        /// throws.
        /// </summary>
        private (RendererControl control, bool openNewIfExists) TryActivateView(OpenViewParams openViewParams)
        {
            if (openViewParams.ContentId is int id)
            {
                if (id == 0)
                {
                    return (null, false);
                }
            }

            ViewsSearchCriteria searchCriteria = new ViewsSearchCriteria
            {
                ViewType = openViewParams.ViewType,
                ContentName = openViewParams.ContentName,
                ContentId = openViewParams.ContentId
            };
            Control view = viewsManager.FindViews(searchCriteria).FirstOrDefault();
            RendererControl renderer = null;
            bool openNewIfExists = false;
            if (view != null)
            {
                if (openViewParams.OpenNewIfExists)
                {
                    openNewIfExists = true;
                }
                else
                {
                    viewsManager.ActivateView(view);

                    if (view is CommonHostControl commonHostControl)
                    {
                        if (commonHostControl.InnerControl is IAutoClosingAware autoClosingAware)
                        {
                            autoClosingAware.AutoCloseLock = openViewParams.AutoCloseLock;
                        }
                        ViewHelper.SetOpenViewParameters(commonHostControl, openViewParams);
                        renderer = commonHostControl.InnerControl as RendererControl;
                    }
                    else
                    {
                        renderer = view as RendererControl;
                    }

                    if (renderer == null)
                    {
                        throw new InvalidCastException("Oczekiwany typ kontrolki to RendererControl");
                    }
                }
            }
            return (renderer, openNewIfExists);
        }

        /// <summary>
        /// For ItemId 0, OpenNewIfExists is true and ContentId is 0, so TryActivateView returns
        /// (null, false) at once. For ItemId 42 with that record already open, the open view is
        /// activated and returned without touching the pool. In other cases a pooled view is shown
        /// and reloaded, or a new one is created through the navigator.
        /// </summary>
        public async Task<TControl> ShowControlAsync<TControl>(string dataName, OpenEditFormArgs args) where TControl : class
        {
            OpenViewParams openViewParams = new OpenViewParams
            {
                OpenNewIfExists = args.ItemId == 0,
                ViewType = typeof(TControl).ToString(),
                ContentName = dataName,
                ContentId = args.ItemId,
                OpenUsingLastFrameParams = true,
                Size = new Size(1000, 680),
                Position = new Point(0, 0),
                ProgressDelay = 0,
                ShowProgressControl = true,
            };

            (RendererControl control, bool secondView) = TryActivateView(openViewParams);

            if (control != null)
            {
                return control as TControl;
            }

            lock (viewPools)
            {
                if (IsServed(dataName))
                {
                    ViewPool<RendererControl> vp = viewPools[dataName];
                    // A null result clears the pool, which disposes any views left that fail
                    // CanUseInstanceInCacheMode.
                    control = vp.Acquire(MaterializeView, dataName, AcquireSleepInterval, ctrl => ctrl.CanUseInstanceInCacheMode);
                    if (control == null)
                    {
                        Clear(dataName);
                    }
                }
            }

            if (control != null)
            {
                // A second view of the same record closes as a single tab page.
                if (secondView && control.LinkServer != null)
                {
                    control.LinkServer.Server_ClosingMode = FrameClosingMode.SingleTabPage;
                }
                // If showing from the cache or reloading fails, the control is disposed below and
                // a new one is created instead.
                if (appNavigator.ShowCacheView(control, openViewParams))
                {
                    if (await control.ReloadData(args))
                    {
                        return control as TControl;
                    }
                }

                // w razie problemu ctrl jest złom i po prostu tworzymy nowy
                DisposeView(control);
                control = null;
            }

            // Control is null on every path that reaches here, so the navigator's factory always
            // resolves and loads a new control.
            return await appNavigator.ShowViewAsync(() => 
            {
                if (control == null)
                {
                    control = serviceFactory.Resolve<RendererControl>();
                    if (secondView && control.LinkServer != null)
                    {
                        control.LinkServer.Server_ClosingMode = FrameClosingMode.SingleTabPage;
                    }
                    control.LoadData(args);
                }

                return control as TControl;
            }, openViewParams);
        }

        /// <summary>
        /// A null name reaches every pool. Pooled views are only marked dirty here, not rebuilt.
        /// </summary>
        private void DisplaySettingsChanged()
        {
            lock (viewPools)
            {
                DoAction(null, vp => vp.DisplaySettingsChanged());
            }
        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            DisplaySettingsChanged();
        }

        private void SystemEvents_PaletteChanged(object sender, EventArgs e)
        {
            DisplaySettingsChanged();
        }

        /// <summary>
        /// A preference that is about to change is treated the same as a display or palette change.
        /// </summary>
        private void SystemEvents_UserPreferenceChanging(object sender, UserPreferenceChangingEventArgs e)
        {
            DisplaySettingsChanged();
        }

        /// <summary>
        /// Holds idle views, front first. The owning MetadataViewPool does the locking; this class
        /// takes no lock of its own.
        /// </summary>
        internal class ViewPool<T> where T : RendererControl
        {
            private readonly List<T> AvailableViews;
            private readonly Func<T> CreateViewFunc;
            private readonly Func<bool, PreallocateKind> GetPreallocateKindFunc;

            public PreallocateKind PreallocateKind { get; internal set; }
            private ushort AmountOfInstancesToPreallocate { get; set; }
            private ushort MinOfInstances { get; set; }
            private ushort MaxOfInstances { get; set; }

            public ViewPool(Func<T> createViewFunc, Func<bool, PreallocateKind> getPreallocateKindFunc, ushort amountOfInstancesToPreallocate, ushort minOfInstances, ushort maxOfInstances)
            {
                // The kind for the not-logged-on state is read here; OnUserLoggedOn re-reads it
                // with false.
                PreallocateKind = getPreallocateKindFunc(true);
                // The target is at least 1; a requested 0 becomes 1.
                AmountOfInstancesToPreallocate = Math.Max(MetadataViewPool.AmountOfInstancesToPreallocate, amountOfInstancesToPreallocate);
                // The minimum is 0 unless the initial kind includes WhenLogIn or WhenOpened. At 0,
                // Acquire never schedules a refill, because a ushort 0 is never greater than a
                // count. This value is not recomputed at logon.
                MinOfInstances = (PreallocateKind & (PreallocateKind.WhenLogIn | PreallocateKind.WhenOpened)) == 0 ? (ushort)0 : minOfInstances;
                // The maximum is raised to the requested amount, so max 2 with amount 3 gives 3.
                MaxOfInstances = Math.Max(maxOfInstances, amountOfInstancesToPreallocate);
                CreateViewFunc = createViewFunc;
                AvailableViews = new List<T>();
                GetPreallocateKindFunc = getPreallocateKindFunc;
            }

            /// <summary>
            /// Iterates a snapshot, so removing items does not break the enumeration. Each view is
            /// cleaned up before it leaves the list.
            /// </summary>
            public void Clear(Action<T> clearFunc, Func<T, bool> predicate = null)
            {
                predicate ??= a => true;
                foreach (T r in AvailableViews.Where(ctrl => predicate(ctrl)).ToList())
                {
                    clearFunc(r);
                    AvailableViews.Remove(r);
                }
            }

            /// <summary>
            /// Works on a reversed copy, so rev[i] is AvailableViews[Count-1-i]. With 5 views and a
            /// maximum of 2, i takes the values 4 and 3. That removes the views at original
            /// positions 0 and 1, the front where reverts are inserted, and leaves 3.
            /// </summary>
            public void NormalizeCacheSize(Action<T> clearFunc)
            {
                List<T> rev = AvailableViews.ToList();
                rev.Reverse();
                for (int i = AvailableViews.Count - 1; i > MaxOfInstances; i--)
                {
                    T ctrl = rev[i];
                    clearFunc(ctrl);
                    AvailableViews.Remove(ctrl);
                }
            }

            /// <summary>
            /// Takes the first view that passes the predicate; with no match it returns null. With
            /// a minimum of 1 and one pooled view, taking it leaves 0, so a refill starts after
            /// sleepInterval milliseconds. The refill task is neither awaited nor observed.
            /// </summary>
            public T Acquire(Action<T, string> materializeFunc, string dataName, int sleepInterval, Func<T, bool> predicate)
            {
                predicate ??= a => true;

                T ctrl = default;
                var viewsFiltered = AvailableViews.Where(ctrl => predicate(ctrl)).ToList();
                if (viewsFiltered.Count > 0)
                {
                    ctrl = viewsFiltered[0];
                    AvailableViews.Remove(ctrl);
                }
                if (MinOfInstances > AvailableViews.Count)
                {
                    Task.Run(async () =>
                    {
                        if (sleepInterval > 0)
                        {
                            await Task.Delay(sleepInterval);
                        }
                        await AllocateViewAsync(materializeFunc, dataName);
                    }).ConfigureAwait(false);
                }

                return ctrl;
            }

            public bool Contains(T view)
            {
                return AvailableViews.Contains(view);
            }

            public async Task AllocateViewAsync(Action<T, string> materializeFunc, string dataName)
            {
                // A pool already at or above its target gives a count of 0 or less, and nothing is
                // created. Creations are awaited one at a time on the application dispatcher.
                int count = AmountOfInstancesToPreallocate - AvailableViews.Count;
                for (int i = 0; i < count; i++)
                {
                    await System.Windows.Application.Current.Dispatcher.InvokeAsync(() => CreateView(materializeFunc, dataName));
                }
            }

            public void RevertView(T view)
            {
                AvailableViews.Insert(0, view);
            }

            /// <summary>
            /// A null result from the factory is skipped and not added.
            /// </summary>
            private void CreateView(Action<T, string> materializeFunc, string dataName)
            {
                T ctrl = CreateViewFunc();
                if (ctrl != null)
                {
                    materializeFunc?.Invoke(ctrl, dataName);
                    AvailableViews.Add(ctrl);
                }
            }

            public void DisplaySettingsChanged()
            {
                // Marks the idle views only; views that have been taken out are not reached.
                AvailableViews.ForEach(x => x.SetDirty());
            }

            public void OnUserLoggedOn()
            {
                // Re-reads the kind for the logged-on state. AllocateViews tests this value right
                // after the call.
                PreallocateKind = GetPreallocateKindFunc(false);
            }
        }
    }
}
