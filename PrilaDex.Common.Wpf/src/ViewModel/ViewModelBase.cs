/*
 * A WPF view-model base that raises property change notifications, optionally queued to the UI
 * dispatcher. It reports validation errors through IDataErrorInfo by joining messages from
 * registered policy delegates with those from validation attributes read by reflection. It also
 * joins a Prism event-aggregator signal hierarchy, either by creating a master signal manager or
 * by receiving one through the SignalManager setter; each path calls SubscribeSignals and then
 * raises SignalManagerReady. Closing the frame or disposing unregisters handlers once, and a
 * master publishes FrameCleanupEvent before disposing the hierarchy.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using Prism.Events;
using Prism.Mvvm;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Events;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.Common.Wpf.Validation.Attributes;
using PrilaDex.Common.Wpf.Validation.ErrorInformation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;

namespace PrilaDex.Common.Wpf.ViewModel
{
    public class ViewModelBase : INotifyPropertyChanged, IDataErrorInfo, IClosingFrame, IDisposableExt
    {
        /// <summary>
        /// Either created here by CreateMasterSignalManager or a clone of an instance assigned
        /// through SignalManager.
        /// </summary>
        private EventPubSubManager signalManager;
        /// <summary>
        /// Set only by CreateMasterSignalManager and cleared by DetachMasterSignalManager, so a
        /// master's cleanup runs at most once.
        /// </summary>
        private bool masterSignalManager = default;
        /// <summary>
        /// Guards UnregisterEventHandlers so it runs at most once, whichever of ClosingFrame or
        /// Dispose comes first.
        /// </summary>
        private bool eventHandlersCleanup_ = default;

        public event SignalManagerReady SignalManagerReady;

        /// <summary>
        /// The manager is stored before SubscribeSignals so overrides can use SignalManager, and
        /// listeners are told only after subscriptions exist.
        /// </summary>
        protected void CreateMasterSignalManager(IEventAggregator eventAggregator)
        {
            signalManager = EventPubSubManager.Create(eventAggregator);
            masterSignalManager = true;

            SubscribeSignals();
            SignalManagerReady?.Invoke(signalManager);
        }

        protected void DetachMasterSignalManager()
        {
            if (masterSignalManager)
            {
                if (SignalManager != null)
                {
                    // Cleared before publishing, so a call that re-enters during Publish or
                    // DisposeHierarchy finds the flag false and does nothing.
                    masterSignalManager = false;
                    SignalManager.Publish(new FrameCleanupEvent(this));
                    SignalManager.DisposeHierarchy();
                }
            }
        }

        public EventPubSubManager SignalManager
        {
            get => signalManager;
            // Null clears the field without raising SignalManagerReady; the current instance is
            // ignored; any other instance is cloned, subscribed and announced, and the master flag
            // is left unchanged.
            set
            {
                if (value != null)
                {
                    if (signalManager != value)
                    {
                        signalManager = value.Clone();
                        SubscribeSignals();
                        SignalManagerReady?.Invoke(signalManager);
                    }
                }
                else
                {
                    signalManager = null;
                }
            }
        }

        protected virtual void SubscribeSignals()
        {
        }


        #region PropertyChanged
        public bool UseDispatcherToNotifyPropertyChanged { get; set; }

        [Obsolete]
        public static long InstancesCount => 0;

        [Obsolete]
        public static string ViewModelsInMemory => "";

        [Obsolete]
        public static void ReportExistingVModels()
        { }

        public void OnPropertyChanged(string propertyName)
        {
            // Only background threads are queued to the dispatcher; a foreground thread that is
            // not the UI thread still raises the event directly.
            if (UseDispatcherToNotifyPropertyChanged && Thread.CurrentThread.IsBackground)
            {
                // BeginInvoke returns at once, so subscribers are read and called later on the UI
                // thread, not during this call.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                    }
                }));
            }
            else
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }
        }

        protected void OnPropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> propertyExpression)
        {
            // Turns a lambda such as () => Name into the string "Name".
            var propertyName = PropertySupport.ExtractPropertyName(propertyExpression);
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Returns true when the action was queued because the caller is off the UI thread, and
        /// false when it already ran synchronously.
        /// </summary>
        protected static bool TryBeginInvoke(System.Action action, DispatcherPriority dispatcherPriority = DispatcherPriority.Background)
        {
            if (!Application.Current.Dispatcher.CheckAccess())
            {
                BeginInvoke(action, dispatcherPriority);
                return true;
            }
            action.Invoke();
            return false;
        }

        protected static Task BeginInvoke(System.Action action, DispatcherPriority dispatcherPriority = DispatcherPriority.Background)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            // The returned task completes when the dispatcher has run the action.
            return Application.Current.Dispatcher.BeginInvoke(action, dispatcherPriority).Task;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region IDataErrorInfo Members
        public virtual bool IsValid()
        {
            // Whitespace-only messages still count as valid, because the whole object's error text
            // is tested with IsNullOrWhiteSpace.
            return string.IsNullOrWhiteSpace(Error);
        }

        /// <summary>
        /// Passing null makes the indexer run the policies with a null name and check every public
        /// property.
        /// </summary>
        public virtual string Error => this[null];

        /// <summary>
        /// Policy messages come first, then attribute messages, one per line with the final line
        /// break trimmed; for example "Name required" and "Too long" give "Name required\r\nToo
        /// long". An unknown column name yields policy messages only.
        /// </summary>
        public virtual string this[string columnName]
        {
            get
            {
                var sb = new StringBuilder();

                var error = GetPolicyValidationError(columnName);
                if (!string.IsNullOrEmpty(error))
                {
                    sb.AppendLine(error);
                }

                if (!string.IsNullOrEmpty(columnName))
                {
                    var p = GetType().GetProperty(columnName);
                    if (p != null)
                        ValidateProperty(p, sb);
                }
                else
                {
                    var properties = GetType().GetProperties();
                    foreach (var p in properties)
                    {
                        ValidateProperty(p, sb);
                    }
                }

                return sb.ToString().TrimEnd();
            }
        }

        /// <summary>
        /// Checks two attribute families, the project's ValidationAttribute and DataAnnotations;
        /// the property value is read only when attributes of that family exist.
        /// </summary>
        protected virtual void ValidateProperty(PropertyInfo pInfo, StringBuilder sb)
        {
            var attributes = pInfo.GetCustomAttributes(
                    typeof(ValidationAttribute),
                    true)
                    .Cast<ValidationAttribute>()
                    .ToList();

            if (attributes.Any())
            {
                var pValue = pInfo.GetValue(this, null);

                foreach (var pAttribute in attributes)
                {
                    // Reflection-based attributes get the property and this view model before
                    // IsValid, since they check against the view model rather than only the value.
                    if (pAttribute is IValidationByReflectionAttribute reflectionAttribute)
                    {
                        reflectionAttribute.PropertyToCheck = pInfo;
                        reflectionAttribute.ViewModel = this;
                    }

                    if (!pAttribute.IsValid(pValue))
                    {
                        sb.AppendLine(pAttribute.ErrorMessage);
                    }
                }
            }

            var eattributes = pInfo.GetCustomAttributes(
                    typeof(System.ComponentModel.DataAnnotations.ValidationAttribute),
                    true)
                    .Cast<System.ComponentModel.DataAnnotations.ValidationAttribute>()
                    .ToList();

            if (eattributes.Any())
            {
                var pValue = pInfo.GetValue(this, null);

                foreach (var pAttribute in eattributes)
                {
                    // Each DataAnnotations attribute gets a fresh context whose object instance is
                    // this view model.
                    var result = pAttribute.GetValidationResult(pValue, new System.ComponentModel.DataAnnotations.ValidationContext(this));

                    if (result != System.ComponentModel.DataAnnotations.ValidationResult.Success)
                    {
                        sb.AppendLine(result.ErrorMessage);
                    }
                }
            }
        }
        #endregion

        public virtual void ClosingFrame()
        {
            // Handlers are detached before the signal manager is torn down.
            DetachEventHandlers();
            DetachMasterSignalManager();
        }

        #region IDisposableExt members
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public bool IsDisposing { get; private set; }
        public bool IsDisposed { get; private set; }

        public event EventHandler Disposed;

        private void DetachEventHandlers()
        {
            if (!eventHandlersCleanup_)
            {
                eventHandlersCleanup_ = true;
                try
                {
                    UnregisterEventHandlers();
                }
                catch (Exception)
                {
                }
            }
        }

        protected virtual void UnregisterEventHandlers()
        {
        }

        /// <summary>
        /// With disposing true, handlers and signal subscriptions are released. In every case the
        /// events are cleared and the manager reference dropped, and Disposed is raised once and
        /// then cleared so later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                IsDisposing = true;
                if (disposing)
                {
                    DetachEventHandlers();

                    DetachMasterSignalManager();
                    if (SignalManager != null)
                    {
                        SignalManager.Dispose();
                    }
                }

                PropertyChanged = null;
                SignalManagerReady = null;
                BackgroundExceptionOccured = null;
                // Goes through the setter's null branch, so SignalManagerReady is not raised.
                SignalManager = null;

                IsDisposed = true;
                if (Disposed != null)
                    Disposed(this, new EventArgs());
                Disposed = null;
            }
        }
        #endregion

        #region Validation

        /// <summary>
        /// Invoked in registration order for every IDataErrorInfo query.
        /// </summary>
        protected List<ValidationMethod> Policies = new List<ValidationMethod>();

        public void RegisterValidationPolicy(ValidationMethod validationPolicy)
        {
            Policies.Add(validationPolicy);
        }

        /// <summary>
        /// Each policy receives this view model and the property name, which is null for a
        /// whole-object check; null or empty results add nothing.
        /// </summary>
        private string GetPolicyValidationError(string propertyName)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var policyInfo in Policies)
            {
                var validationResult = policyInfo.Invoke(this, propertyName);
                if (validationResult != null && validationResult.Count > 0)
                {
                    foreach (ValidationErrorInfo vi in validationResult)
                    {
                        sb.AppendLine(vi.Message);
                    }
                }
            }

            return sb.ToString().TrimEnd();
        }
        #endregion

        public event ExceptionAction BackgroundExceptionOccured = default;

        protected void OnBackgroundExceptionOccured(Exception exception)
        {
            if (BackgroundExceptionOccured != null)
                BackgroundExceptionOccured(exception);
        }

        /// <summary>
        /// The task must not be started yet. The fault handler is attached before Start so a fast
        /// failure is still seen, and the returned continuation ends canceled when the task does
        /// not fault.
        /// </summary>
        protected Task StartTask(Task task)
        {
            var continuation = task.ContinueWith(t => RunEventOnTaskErrors(t),
                TaskContinuationOptions.OnlyOnFaulted |
                TaskContinuationOptions.ExecuteSynchronously);

            task.Start();
            return continuation;
        }

        protected void RunEventOnTaskErrors(Task task)
        {
            // Only the first inner exception of the aggregate is reported; any others are not
            // forwarded.
            if (task.IsFaulted && task.Exception != null && task.Exception.InnerException != null)
            {
                OnBackgroundExceptionOccured(task.Exception.InnerException);
            }
        }
    }
}
