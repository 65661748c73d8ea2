/*
 * Runs the "UpdateWithoutValidation" operation on the form's data and applies the returned
 * document to the view, either inline or as a thread-pool data step followed by a view step on
 * uiTaskScheduler. The data step takes lockOperation without waiting; if the lock is busy, it
 * reposts a full UpdateAndApplyData to the dispatcher and skips its own update. While the
 * operation runs, the header shows an auto-save notice, and the data step restores it in its
 * finally block. The view step applies the result under the same lock, runs the finalize callback
 * and clears sticky focus if this call set it. A nested stack of queues returns complex UI items,
 * taking the most recently pushed group first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using System.Xml.Linq;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.Wpf.ViewModel;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
	using Application = System.Windows.Application;

	public partial class RendererControlViewModel : ViewModelBase, IMetadataViewModel, IFormDataProvider, ICommandExecutor, IAttributeModificationSubscriber,
		IBusyIndicatorProvider, IListNavigationClient, ILinkServer, ILinkClient, ILinkIdProvider, IClosingFrame
	{
        private Task UpdateAndApplyDataAsync(bool reloading, Action finalizeAction, bool runAsynchronously)
        {
            // When the form cannot update during edit, this returns before sticky focus is touched
            // or finalizeAction is run.
            if (!CanUpdateDuringEdit)
                return Task.CompletedTask;

            // True only when this call is the one that switches sticky focus on, so that this call
            // alone switches it back off in the view step.
            bool stickyFocus = !StickyFocusMode;

            if (stickyFocus)
                StickyFocusMode = true;

            // Built once, so the server call and ApplyNewData receive the same parameters.
            var operationParams = GetOperationParams("UpdateWithoutValidation");

            // Shared by both closures, and stays null if the lock was busy, CanRunUpdate was
            // false, the operation threw or its result was not an XDocument. In each of those
            // cases the view step applies nothing.
            XDocument xNewData = null;

            Action updateDataAction = () =>
                                      {
                                          if (!Monitor.TryEnter(lockOperation))
                                          {
                                              // Poniewaz aktualizacji switchowanych (z widocznoscia) formatek robimy w jednym watku, to nie wiem czy ponizsza instrukcja
                                              // nie zredukuje szans na udana aktualizacje aktywnej formatki. Niestety nie znam innego sposobu rozstrzygania czy kontrolki
                                              // pochodza z aktywnej formatki czy nie, a nie chcemy przeciez robic aktualizacji na dostepnych bo w kolejnych krokach sa one uzywane 
                                              Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => UpdateAndApplyData(reloading, finalizeAction)));
                                              return;
                                          }
                                          Exception error = null;
                                          // Read before the try so the finally block can restore
                                          // the plain header even when the operation throws.
                                          var visibleName = RootItem.VisibleName;
                                          try
                                          {
                                              if (CanRunUpdate)
                                              {
                                                  // BeginInvoke (not Invoke) so this thread never waits
                                                  // on the UI thread while holding lockOperation.
                                                  Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => ModifyAttribute_HeaderInfo($"{visibleName} (trwa automatyczny zapis)")));

                                                  var args = new ExecuteOperationArgs(loadedDataXPath, "UpdateWithoutValidation", GetData4Operation("UpdateWithoutValidation"), operationParams);
                                                  // ExecuteOperation runs inside the scope for
                                                  // formSessionId, which ends when the using block is
                                                  // disposed.
                                                  using (CommonSessionHelper.UseSession(formSessionId))
                                                  {
                                                      var operationResult = ExecuteOperation(args);
                                                      xNewData = operationResult?.ResultData as XDocument;
                                                  }
                                                  if (xNewData != null)
                                                      SetLoadedData(xNewData, true, true, true);
                                              }
                                          }
                                          catch (Exception ex)
                                          {
                                              // The exception is stored rather than rethrown, so
                                              // the lock is released and the header restored
                                              // before HandleException reports it on the UI
                                              // thread.
                                              error = ex;
                                          }
                                          finally
                                          {
                                              // The lock is released before the blocking
                                              // Dispatcher.Invoke, so this thread does not wait on
                                              // the UI thread while still holding lockOperation.
                                              Monitor.Exit(lockOperation);
                                              
                                              Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                                                                                                                           {
                                                                                                                               ModifyAttribute_HeaderInfo(visibleName);
                                                                                                                               if (error != null)
                                                                                                                                   HandleException(error, false);
                                                                                                                           }));
                                          }
                                      };
            Action updateViewAction = () => 
                                      {
                                          try
                                          {
                                              if (xNewData == null)
                                                  return;

                                              // The lock is released between the data and view
                                              // steps and is taken again here, this time waiting
                                              // for it.
                                              lock (lockOperation)
                                              {
                                                      ApplyNewData(xNewData, "UpdateWithoutValidation", operationParams, true);
                                              }
                                          }
                                          finally
                                          {
                                              // Placed in finally so the callback runs even when
                                              // no data was applied or ApplyNewData throws.
                                              if (finalizeAction != null)
                                                  finalizeAction();

                                              if (stickyFocus)
                                              {
                                                  Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() => StickyFocusMode = false));
                                              }
                                          }
                                      };

            // The continuation runs on uiTaskScheduler once the data step finishes, whatever its
            // outcome, and the returned task completes only after the view step.
            if (runAsynchronously)
                return Task.Run(() => updateDataAction()).ContinueWith(_ => updateViewAction(), uiTaskScheduler);
            
            // Synchronous path: both steps run in order on the calling thread, and the returned
            // task is already complete.
            updateDataAction();
            updateViewAction();

            return Task.CompletedTask;
        }

		private class ComplexUITrace : Stack<Queue<ComplexUIItem>>
		{
			/// <summary>
			/// Pushes a ComplexUIItem as its own one-item group; this overload ignores other items
			/// and does not check IsVisible.
			/// </summary>
			public void Enqueue(UIItem item)
			{
				var cuit = item as ComplexUIItem; 

				if (cuit != null)
				{
					var queue = new Queue<ComplexUIItem>();
					queue.Enqueue(cuit);
					Push(queue);
				}
			}

			public void Enqueue(IList<UIItem> items)
			{
				if (items != null)
				{
					var queue = new Queue<ComplexUIItem>();

					// Only visible ComplexUIItems are queued, and an empty group is never pushed.
					foreach (var cuit in items.OfType<ComplexUIItem>().Where(x => x.IsVisible))
						queue.Enqueue(cuit);

					if (queue.Count > 0)
						Push(queue);
				}
			}

			/// <summary>
			/// Takes from the front of the top group and pops groups once they are empty. For
			/// example, after pushing [A, B] and then [C], calls return C, A, B, then null.
			/// </summary>
			public ComplexUIItem Dequeue()
			{
				while(Count > 0)
				{
					var queue = Peek();

					if (queue.Count > 0)
					{
						return queue.Dequeue();
					}
					
					Pop();
				}

				return null;
			}
		}
    }
}
