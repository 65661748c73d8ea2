/*
 * Builds the parameter dictionaries sent with metadata operations and drives a rendered form's
 * lifecycle: custom close, switching between edit and read-only mode, moving through a linked list
 * of records, asynchronous reloads, focus placement, reload and apply signals, and construction of
 * the UIItem tree from DataMetadataExt plus UIMetadata. Operation methods call GetOperationParams
 * first and pass its result to ExecuteOperation. That dictionary combines the current record id,
 * edit state, lock data, form state and, for update or validation operations, the XPaths that
 * differ between loadedData_ and originalLoadedData_. ReloadDataAsync loads on the calling thread
 * and applies the new data on uiTaskScheduler. Focus changes are queued on the WPF dispatcher, and
 * StickyFocusMode suppresses them while a reload with focus disabled is running.
 */
using DevExpress.XtraRichEdit.Import.Rtf;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Documents;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.App.Interfaces.Services;
using PrilaDex.App.Interfaces.Toasts;
using PrilaDex.App.Interfaces.Tools;
using PrilaDex.Common.Exceptions;
using PrilaDex.Common.Interfaces.Controls;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.DTO.Options;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.ApplicationLayer.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Storage;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.Integra;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.DTO;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using PrilaDex.Common.PopupService.Model;
using PrilaDex.Common.Steering.Misc;
using PrilaDex.Common.Tools;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Navigation.Interfaces;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
  public partial class RendererControlViewModel : PrilaDex.Common.Wpf.ViewModel.ViewModelBase, IMetadataViewModel, IFormDataProvider, ICommandExecutor, IAttributeModificationSubscriber, IBusyIndicatorProvider, IListNavigationClient, ILinkServer, ILinkClient, ILinkIdProvider, IClosingFrame
  {
    /// <summary>
    /// Pobranie parametrów dla operacji
    /// </summary>
    protected Dictionary<string, object> GetOperationParams(string operationName, UIItem uiItem = null, string operationTags = null, Dictionary<string, object> inputParams = null, bool? isEdited = null, bool needsBusyIndicator = false)
    {
      // The dictionary is built fresh on each call. Built-in keys go in first, so a caller's
      // inputParams can only add keys and never replace them.
      Dictionary<string, object> operationParams = new Dictionary<string, object>();

      // Id of the record currently loaded in the form.
      operationParams.Add("Id", GetRecordId());
      // An explicit isEdited wins over the form's state: passing false while the form is in edit
      // mode still sends IsEdited = false.
      operationParams.Add("IsEdited", isEdited ?? IsEditMode);
      // The value is null when applicationInfo is null, and the key is still present.
      operationParams.Add("ModuleCode", applicationInfo?.ModuleCode);

      // Selection keys are sent only when the triggering item is a grid; for any other item, or
      // for null, the keys are absent.
      if (uiItem is GridUIItem gridUIItem)
      {
        operationParams.Add("SelectedItems", gridUIItem.GetSelectedRowsIndexes());
        operationParams.Add("FocusedItem", gridUIItem.GetFocusedRowIndex());
        operationParams.Add("ListItemName", gridUIItem.ItemName);
      }

      // The stored lastOperationResult field is passed through as is and may be null.
      operationParams.Add("LastOperationResult", lastOperationResult);

      // The key is left out entirely when tags are null or empty.
      if (!string.IsNullOrEmpty(operationTags))
      {
        operationParams.Add("CommandOperationTags", operationTags);
      }

      if (!string.IsNullOrEmpty(NotificationDataName))
      {
        operationParams.Add(nameof(NotificationDataName), NotificationDataName);
      }

      // Lock values are always sent, even when null, so the receiving side always finds these
      // three keys.
      operationParams.Add(nameof(LockOwner), LockOwner);
      operationParams.Add(nameof(LockType), LockType);
      operationParams.Add(nameof(QueryLock), QueryLock);

      // The key exists only when at least one resource is locked. ToList takes a copy, so later
      // changes to LockedResources do not alter the parameters already built.
      if (LockedResources.Any())
      {
        var lockedResources = LockedResources.ToList();
        operationParams.Add("#LockedResources", lockedResources);
      }

      if (inputParams != null)
      {
        // Caller parameters are merged without overriding. For example, inputParams {"Id": 5} is
        // ignored for Id, which keeps GetRecordId(), while a new key such as "Mode" is added.
        foreach (var param in inputParams)
        {
          if (!operationParams.ContainsKey(param.Key))
          {
            operationParams[param.Key] = param.Value;
          }
        }
      }

      //Uzupełnienie o wartości ze stanu
      _formStateDictionaryManager.GetValues(operationParams, true);

      //Wyznaczenie zmian danych dla operacji update'owej
      if (operationName.IsUpdateOperation() || string.Equals(operationName, "Validation"))
      {
        // Changes are computed only when both the current and the original documents exist;
        // otherwise ChangedDataXPaths is absent. Each entry maps a changed element path to its
        // change type, taken from Item1 of the comparer's tuple.
        if (loadedData_.Doc != null && originalLoadedData_.Doc != null)
        {
          var xDataChanges = XElementComparerFactory.CreateComparerForUpdate().CompareXml(loadedData_.Doc.Root, originalLoadedData_.Doc.Root);
          var xDataChangedPaths = new Dictionary<string, XmlElementChangeType>();
          foreach (var xDataChange in xDataChanges)
          {
            xDataChangedPaths.Add(xDataChange.Key, xDataChange.Value.Item1);
          }
          operationParams.Add("ChangedDataXPaths", xDataChangedPaths);
        }
      }

      // The metadata-viewer operation receives the form's whole UI metadata document.
      if (string.Equals(operationName, "ShowXMLUIMetadataForm"))
      {
        operationParams.Add("UIMetadataXML", xUIMetadata);
      }

      // Always present, with a default of false.
      operationParams.Add("NeedsBusyIndicator", needsBusyIndicator);

      // Update operations also receive the originally loaded document, alongside the
      // ChangedDataXPaths computed above.
      if (operationName.IsUpdateOperation())
      {
        operationParams.Add("OriginalLoadedData", originalLoadedData_.Doc);
      }

      return operationParams;
    }

    /// <summary>
    /// Evaluated on every read; true when the data at loadedDataXPath offers a CustomClose
    /// operation.
    /// </summary>
    internal bool IsCustomClose
    {
      get
      {
        return IsDataOperationAvailable(loadedDataXPath, "CustomClose");
      }
    }

    /// <summary>
    /// Wykonuje zamknięcie okna w zależności od USP_CustomClose
    /// </summary>
    /// <param name="operationParams">Parametry operacji</param>
    /// <returns>Rezultat czy zostaly przeprowadzone jakiekolwiek akcja true</returns>
    internal bool ExecuteCustomClose(Dictionary<string, object> operationParams)
    {
      try
      {
        // The caller's parameters are wrapped again, so keys already set by GetOperationParams
        // take precedence over the caller's.
        operationParams = GetOperationParams("CustomClose", inputParams: operationParams);
        // ResultData of CustomClose is treated as the name of the next operation to run. A null
        // result does nothing and the method returns false.
        var result = ExecuteOperation(new ExecuteOperationArgs(loadedDataXPath, "CustomClose", loadedData, operationParams));

        if (result.ResultData != null)
        {
          // The follow-up operation reuses the same parameters; its name is ResultData converted
          // to a string.
          var closeData = new ExecuteOperationArgs(loadedDataXPath, result.ResultData.ToString(), loadedData, operationParams);

          // If the named operation exists it is executed. Otherwise the close falls back to an
          // Undo through ExecuteCancel.
          if (IsDataOperationAvailable(loadedDataXPath, closeData.OperationName))
          {
            var closeDataResult = ExecuteOperation(closeData);

            // The form stays open in edit mode when the follow-up fails or returns the boolean
            // false. A true result or a non-boolean result goes on to leave edit mode.
            if (closeDataResult.IsError || (closeDataResult.ResultData is bool mustCancel && !mustCancel))
            {
              return false;
            }
          }
          else
          {
            // The operation name is switched to Undo before cancelling, so ExecuteCancel runs an
            // undo instead of the unavailable operation.
            closeData.OperationName = "Undo";
            ExecuteCancel(closeData);
          }

          // Both branches end by leaving edit mode, which also ends the link unless
          // ClosingFrameLock is set.
          SetUIEditMode(false);

          return true;
        }
      }
      catch (Exception ex)
      {
        // Exceptions are reported through HandleException, and the method then returns false as if
        // nothing had been done.
        HandleException(ex);
      }

      return false;
    }

    /// <summary>
    /// Właściwość, która odzwierciedla zawartość właściwości IsEditMode ostatniego już przetworzonego elementu typu ComplexUIItem
    /// </summary>
    public bool IsEditMode
    {
      get
      {
        // Reports false when no root item exists yet.
        return RootItem?.IsEditMode ?? false;
      }
      protected set
      {
        // Without a RootItem the value is dropped and no PropertyChanged is raised.
        ComplexUIItem innermostComplexUIItem = RootItem;
        if (innermostComplexUIItem != null)
        {
          innermostComplexUIItem.IsEditMode = value;
          OnPropertyChanged(nameof(IsEditMode));
        }
      }
    }

    /// <summary>
    /// Przełączanie widoku w tryby tylko do odczytu/edycji, zmiana statusów przycisków poleceń grupy 'CommandGroup'
    /// </summary>
    /// <param name="bEditMode">Parametr ustalenia widoku w tryby edycji (true)/tylko do odczytu (false)</param>
    protected void SetUIEditMode(bool bEditMode)
    {
      // The performance scope records the mode and the data path and is disposed when the method
      // returns.
      using var decorator = new PrilaDex.Common.Metadata.API.DTO.PerformanceMeterMAScope(nameof(SetUIEditMode), new[] { bEditMode.ToString(), loadedDataXPath });

      // Leaving edit mode ends the client link, except while ClosingFrameLock holds it open.
      if (!bEditMode && !ClosingFrameLock)
      {
        Client_EndLink();
      }

      // The mode is set first so that the condition managers and the header see the new state. The
      // modified flag is cleared on every switch in either direction.
      IsEditMode = bEditMode;
      calculatingConditionsManagers.SetEditStatus(bEditMode);
      calculatingConditionsManagers.SetNewStatus(IsNewData());
      calculatingConditionsManagers.SetModified(false);
      // Link status reflects whether a ServerLink is currently attached.
      calculatingConditionsManagers.SetLinkStatus(ServerLink != null);
      UpdateHeaderAndHelpTopic();
    }

    private bool ExecuteEditOnLoad()
    {
      // Runs the Edit operation on the data returned by GetData4Operation, not directly on
      // loadedData_.
      var operationParams = GetOperationParams(operationName: "Edit");

      var operation = new ExecuteOperationArgs(loadedDataXPath, "Edit", GetData4Operation("Edit"), operationParams);
      var result = ExecuteOperation(operation);

      if (result.IsError)
      {
        // Errors are shown later, at ApplicationIdle priority. The method itself returns false
        // straight away.
        System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, () =>
        {
            HandleOperationResult(result);
        });
      }
      else
      {
        // A result that breaks the sequence returns false even though it is not an error, and the
        // data comparison below is skipped.
        if (result.BreakOperationsSequence)
        {
          return false;
        }

        // Differences between loaded and stored data are pushed into the UI items, and storedData_
        // is cleared once it has been applied.
        var diffDict = GetComparedData(loadedData_.Doc, storedData_.Doc);
        if (diffDict != null && diffDict.Any())
        {
          storedData_.Clear();
          UpdateUIItemsWithChangedData(diffDict, false);
        }
      }

      // True only for a successful result that did not break the sequence.
      return !result.IsError;
    }

    /// <summary>
    /// Odświeżenie statusu operacji Insert
    /// </summary>
    protected void RefreshNewStatus()
    {
      calculatingConditionsManagers.SetNewStatus(IsNewData());
    }

    /// <summary>
    /// Odświeżenie statusu pozycji kursora listy powiązanej
    /// </summary>
    private void UpdateCardIndexPosition()
    {
      int id = GetRecordId();
      // The position stays Unknown when no record is loaded (id 0) or no navigation server is
      // attached.
      CardIndexPosition position = CardIndexPosition.Unknown;
      if (id != 0 && listNavigationServer != null)
      {
        position = listNavigationServer.CurrentPositionType(id);
      }
      // Navigation status depends only on whether a server is attached, not on the record id.
      calculatingConditionsManagers.SetNavigationStatus(ListNavigationServer != null);
      calculatingConditionsManagers.SetNavigationPosition(position);
    }

    /// <summary>
    /// Zmiana pozycji kursora listy powiązanej
    /// </summary>
    /// <param name="listViewMove">Parametr zmiany pozycji kursora listy powiązanej</param>
    private void MoveCardIndexPosition(ListViewMove listViewMove)
    {
      if (ListNavigationServer != null)
      {
        int recordId = GetRecordId();
        // The server turns the current id and the move direction into the id of the target record,
        // passing this view model as the client.
        recordId = ListNavigationServer.ChangePosition(recordId, listViewMove, this);
        // The new record is reloaded; if the returned id is 0, ReloadDataAsync does nothing.
        MoveCardIndexPositionCompleted(recordId);
      }
    }

    [MAPerf]
    public void MoveCardIndexPositionCompleted(int id)
    {
      // The returned task is not awaited, so this method returns before the reload finishes.
      ReloadDataAsync(id).ConfigureAwait(false);
    }

    /// <summary>
    /// Wczytanie danych o numerze id okna metadanych loadedDataXPath i odpowiadającym im metadanym
    /// </summary>
    /// <param name="id">Numer id wczytywanych danych</param>
    /// <param name="focus">Domyślny true, jeśli przekazany true, then focus</param>
    /// <param name="reloadOnDataChange">Domyślny false, jeśli przekazany true, then on data views without editable form need another reaction</param>
    [MAPerf]
    public async Task ReloadDataAsync(int id, bool focus = true, bool reloadOnDataChange = false)
    {
      using var decorator = new PrilaDex.Common.Metadata.API.DTO.PerformanceMeterMAScope(nameof(ReloadDataAsync), loadedDataXPath);

      // A disposed view model never reloads.
      if (IsDisposed)
      {
        return;
      }

      //W trakcie wykonywania funkcji ReloadData mogą zostać przekazane kolejne zamówienia ponowienia danych (async).
      //Wychwycenie nowych zamówień i ich ignorowanie.
      if (LoadingData)
      {
        return;
      }

      // An id of 0 skips loading entirely. The finally block is then not reached, so focus and the
      // signals are left untouched.
      if (id != 0)
      {
        try
        {
          // With focus disabled, StickyFocusMode makes every FocusItem call return early during
          // the reload. The finally block lifts it again.
          if (!focus) //focus wymusza przejście STickyFocus na false
          {
            StickyFocusMode = true;
          }

          // LoadingData is raised before any work, so overlapping reload requests return at the
          // check above.
          LoadingData = true;
          // The start signal is paired with an end signal in the finally block, which is sent even
          // when loading throws.
          PublishReloadingData(true, reloadOnDataChange);

          (object data, Dictionary<string, object> operationParams) result;
          // The load runs on the calling thread inside the form's session scope, which is disposed
          // before the data is applied.
          using (CommonSessionHelper.UseSession(formSessionId))
          {
            result = LoadDataInt(loadedDataXPath, id);
          }

          // ApplyNewData is marshalled to uiTaskScheduler and awaited, so the finally block runs
          // only after the new data has been applied. Exceptions from loading or applying still
          // propagate to the caller.
          await Task.Factory.StartNew(() =>
          {
            ApplyNewData(result.data, "Read", result.operationParams, true);
          }, CancellationToken.None, TaskCreationOptions.None, uiTaskScheduler);
        }
        finally
        {
          // The end signal is sent and LoadingData reset before focusing, so FocusItem sees a
          // finished reload.
          PublishReloadingData(false, reloadOnDataChange);
          LoadingData = false;

          // Focus is requested again after the load; without focus, only the sticky mode set above
          // is cleared.
          if (focus)
          {
            FocusItem();
          }
          else
          {
            StickyFocusMode = false;
          }
        }
      }
    }

    /// <summary>
    /// Pobranie pierwszego UIItem, który może posiadać Focus.
    /// </summary>
    /// <returns>UIItem, który może posiadać focus.</returns>
    private UIItem FindFirstFocusableItem()
    {
      // Breadth-first search starting at the root. A grid is returned as a whole. Any other
      // container returns its first visible, non-label, non-container child, and otherwise its
      // children are queued for the next level. The result is null when the queue runs out.
      ComplexUITrace traceUIItem = new ComplexUITrace();
      traceUIItem.Enqueue(RootItem);
      while (0 < traceUIItem.Count)
      {
        ComplexUIItem treeUIItem = traceUIItem.Dequeue();
        if (treeUIItem is GridUIItem)
        {
          return treeUIItem;
        }

        UIItem firstFocusableItem = treeUIItem.AllItems.FirstOrDefault(x => x.IsVisible && !x.UIMetadata.IsLabel && !(x is ComplexUIItem));
        if (firstFocusableItem != null)
        {
          return firstFocusableItem;
        }

        traceUIItem.Enqueue(treeUIItem.AllItems);
      }

      return null;
    }

    /// <summary>
    /// Ustawienie/zmiana focusu na wybrane UIItem lub element pierwszy listy UIItem'ów
    /// </summary>
    /// <param name="xPath">Ścieżka do węzła; jeśli przekazany xPath == null, then wyszukanie sposród UIItmes elementu z atrybutem IsFocused==true lub jeśli brak takiego, then wybranie pierwszego elementu z listy UIItems</param>
    public void FocusItem(XPath xPath = null)
    {
      // Controls created for or held in the cache never take focus.
      if (CreatedForCache || isControlInCache)
      {
        return;
      }

      // Focus is also skipped during a sticky reload or before UI metadata exists.
      if (StickyFocusMode || xUIMetadata == null)
      {
        return;
      }

      // With no path, the first metadata element marked IsFocused="true" is used as a UI path. If
      // there is none, the path stays empty and the default search below is used.
      if (XPath.IsNullOrEmpty(xPath))
      {
        XElement xdataFirstUIMetadataFocused = xUIMetadata.Descendants().Where(x => x.Attribute("IsFocused")?.Value?.Equals("true") ?? false).FirstOrDefault();
        xPath = new XPath(xdataFirstUIMetadataFocused?.GetXPath(), XPathType.UI);
      }
      else
      {
        //resetowanie focusu na poprzednim focusowalnym elemencie
        var focusedItems = xUIMetadata.Descendants().Where(x => x.Attribute("IsFocused")?.Value?.Equals("true") ?? false).ToList();
        // An explicit target replaces any remembered focus: every IsFocused attribute in the
        // metadata is rewritten to "false".
        focusedItems.ForEach(x => x.SetAttributeValue("IsFocused", false));
      }

      // Default choice: the first visible item that is not a container, and failing that, the
      // first visible item of any kind.
      if (XPath.IsNullOrEmpty(xPath))
      {
        FocusItem(() =>
        {
          UIItem foundUIItem = RootItem?.FindItemByPredicate(it => it.IsVisible && !(it is ComplexUIItem));
          if (foundUIItem == null)
          {
            foundUIItem = RootItem?.FindItemByPredicate(it => it.IsVisible);
          }
          return foundUIItem;
        });
      }
      else if (xPath?.Type == XPathType.UI)
      {
        // UI paths are matched against each item's XPathUI; data paths are resolved through
        // FindItemByXPath. A path of any other type focuses nothing.
        FocusItem(() => RootItem?.FindItemByPredicate(it => xPath.Path.Equals(it.XPathUI)));
      }
      else if (xPath?.Type == XPathType.Data)
      {
        FocusItem(() => RootItem?.FindItemByXPath(xPath.Path));
      }
    }

    private void FocusItem(Func<UIItem> getItemToFocusFunc)
    {
      // Checked again here because this overload can be reached without passing through the public
      // one.
      if (StickyFocusMode)
      {
        return;
      }

      // Runs at Background priority, and the lookup function runs only then, so items created
      // after the call can still be found.
      System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, () =>
      {
          // The queued work does nothing if the view model was disposed, or holds no items, by the
          // time it runs.
          if (!IsDisposed && UIItems?.Count > 0)
          {
              ComplexUIItem innermostComplexUIItem = RootItem;
              UIItem foundUIItem = getItemToFocusFunc();
              if (foundUIItem != null)
              {
                  // The root's focus is cleared before the new item is marked, so at most one item
                  // is flagged; an item that is already focused is left as it is.
                  if (!foundUIItem.IsFocused)
                  {
                      innermostComplexUIItem.ClearFocus();
                      foundUIItem.IsFocused = true;
                  }
                  // A grid always gets row 0 as its current item and tries to edit a cell, even
                  // when it already had focus.
                  if (foundUIItem is GridUIItem gridUIItem)
                  {
                      gridUIItem.SetCurrentItem(0);
                      gridUIItem.FireTryEditGridCell();
                  }
              }
          }
      });
    }

    /// <summary>
    /// Wysłanie sygnału przeładowania danych do okna
    /// </summary>
    /// <param name="start">true, jeżeli rozpoczęto przeładowanie danych, false, jeżeli przeładowanie danych zakończono</param>
    /// <param name="reloadOnDataChange">true, jeżeli wysyłane informacje bez przeładowania danych, czyli dotyczące widoków bez formy edycyjnej</param>
    protected void PublishReloadingData(bool start, bool reloadOnDataChange = false)
    {
      try
      {
        // The reload signal is published in global scope. Without a SignalManager nothing is
        // published, and publish errors are handled here rather than rethrown.
        SignalManager?.Publish(new ReloadingData(start, reloadOnDataChange), EventPubSubScope.Global);
      }
      catch (Exception ex)
      {
        HandleException(ex);
      }
    }

    /// <summary>
    /// Wysłanie sygnału zastosowania/zastosowano dane do okna
    /// </summary>
    /// <param name="start">true, jeżeli rozpoczęto zastosowanie danych, false, jeżeli zastosowanie danych zakończono</param>
    protected void PublishApplyData(bool start, bool? loadingData = null)
    {
      try
      {
        // The apply signal is published the same way, in global scope, with errors handled
        // locally.
        SignalManager?.Publish(new ApplyData(start), EventPubSubScope.Global);
      }
      catch (Exception ex)
      {
        HandleException(ex);
      }
    }

    /// <summary>
    /// Dodanie UIItemu (otwarcie okna) o ścieżce do węzła w UIItem'ach i z metadanymi zgodnymi z DataMetadataExt
    /// </summary>
    /// <param name="metadata">Metadane DataMetadaExt przekazy</param>
    /// <param name="data">Metadane przekazane jako Xdocument</param>
    /// <param name="isEditMode">parametr użycia w formularzu edycyjnym lub do odczytu</param>
    protected void AddUIItem(DataMetadataExt metadata, object data, bool isEditMode)
    {
      // A new placeholder parent sharing this form's SignalManager is used for the top-level item.
      UIItem parent = new UIItem();
      parent.SignalManager = SignalManager;

      // Metadata without an XPathUI, or whose UI metadata cannot be found, is rejected with an
      // ArgumentException.
      UIMetadata uiMetadata = !string.IsNullOrEmpty(metadata.XPathUI) ? GetUIMetadata(metadata.XPathUI, null) : null;
      if (uiMetadata == null)
      {
        throw new ArgumentException($"{nameof(CreateUIItem)}: Nie przekazano metadanych UI", nameof(metadata));
      }
      // The context carries the whole UI metadata (uiMetadata_) and makes OnUIItemChanged the
      // change handler for every item built from it.
      var context = new ItemCreatingContext(data, uiMetadata_, OnUIItemChanged, isEditMode);

      UIItems.Add(CreateUIItem(metadata: metadata, uiMetadata: uiMetadata, parent: parent, context: context));
      // Any existing RootItem is detached from its parent, so the placeholder does not stay as the
      // root's parent.
      if (RootItem != null)
      {
        RootItem.Parent = null;
      }
    }

    /// <summary>
    /// Inicjacja elementu w UIItemach dla metadanych DataMetadataExt zawierającej co najmniej ścieżki do węzłów w Data i UIMetadata. 
    /// </summary>
    /// <param name="metadata">Metadane DataMetadataExt, które opisuje w w formie plików XML widok/pole elementu w strefie prezentacji UI</param>
    /// <param name="uiMetadata">Opisuje formę wyświetlenia widoku/pola elementu w strefie prezentacji UI</param> 
    /// <param name="parent">Element nadzędny w UIItems, wymagany</param> 
    /// <param name="context">Przekazany kontext, zawierający wskazówki do tworzenia obiektu na UIItems</param> 
    /// <returns>UIItem</returns>
    private UIItem CreateUIItem(DataMetadataExt metadata, UIMetadata uiMetadata, UIItem parent, ItemCreatingContext context)
    {
      // Null metadata is rejected before anything is built.
      if (metadata == null)
      {
        throw new ArgumentException($"{nameof(CreateUIItem)}: Nie przekazano metadanych", nameof(metadata));
      }

      object data = null;

      // If NodeName does not parse, itemType keeps the enum's default value and the dispatch below
      // continues with that value.
      Enum.TryParse(uiMetadata.NodeName, out UIMetadataNodes itemType);
      // Simple items must have data metadata and an XPath, and their value is read from the
      // context data.
      if (itemType.IsSimple())
      {
        if (!metadata.HasDataMetadata)
        {
          throw new ArgumentException($"{nameof(CreateUIItem)}: Brak powiązanych metadanych", nameof(metadata));
        }
        if (string.IsNullOrEmpty(metadata.XPath))
        {
          throw new ArgumentException($"{nameof(CreateUIItem)}: Brak wartości XPath", nameof(metadata.XPath));
        }

        // An absolute DataXPath in the UI metadata overrides metadata.XPath. This changes the
        // metadata object passed in, so later users of it see the new path.
        if (!string.IsNullOrEmpty(uiMetadata?.DataXPath) && uiMetadata.DataXPath.StartsWith(XPathExtensions.Root) 
          && metadata.XPath != uiMetadata.DataXPath)
        {
          metadata.XPath = uiMetadata.DataXPath;
        }

        //Metadane z flagą 'Preview' nie mają przypisanych żadnych danych, traktować jako 'null'.
        data = dataToValuesService.GetValueByXPath(context.data, metadata.XPath, metadata.Type.MakeNullable(metadata.IsNullable));
      }

      UIItem item = null;
      // Standard drop-downs, server-mode drop-downs and dataless items are dispatched before the
      // switch; all other types go through the switch.
      if (itemType.IsStandardDropDownList())
      {
        item = CreateStandardDropDownListUIItem(itemType, metadata, parent, uiMetadata, data);
      }
      else if (itemType.IsServerModeDropDownList())
      {
        item = CreateServerModeDropDownListUIItem(itemType, metadata, parent, uiMetadata, data);
      }
      else if (itemType.IsDataless())
      {
        item = CreateDatalessUIItem(itemType, metadata, parent, uiMetadata);
      }
      else
      {
        switch (itemType)
        {
          case UIMetadataNodes.LabelWithObject:
            item = new LabelWithObject(data, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.LabelWithTextValue:
          case UIMetadataNodes.CheckListBoxTextValueItem:
            //Nie ma już jaki nie string właściwości Text
            item = new LabelWithTextValueItem((string)data, metadata, uiMetadata, parent);
            break;
          // Types built with (string)data or other direct casts throw InvalidCastException for a
          // value of another type, while the "as" casts used for numbers and dates turn a
          // mismatched value into null.
          case UIMetadataNodes.TextBoxWithMultiLine:
          case UIMetadataNodes.LabelWithMultiLineText:
            item = new LabelWithMultiLineTextValueItem((string)data, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.LabelWithMultiLineTextValueInPopup:
            item = new LabelWithMultiLineTextValueInPopupItem((string)data, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.TextBoxWithMultiLineAndPopup:
            item = new LabelWithMultiLineTextValueWithPopupItem((string)data, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.RichEditBox:
            item = new RichEditValueItem((string)data, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.LabelWithHyperlink:
          case UIMetadataNodes.TextBoxWithHyperlink:
            item = new LabelWithHyperlinkValueItem((string)data, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.LabelWithShort:
          case UIMetadataNodes.TextBoxWithShort:
            item = new LabelWithShortValueItem(data as short?, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.LabelWithInt:
          case UIMetadataNodes.TextBoxWithInt:
            item = new LabelWithIntValueItem(data as int?, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.LabelWithLong:
          case UIMetadataNodes.TextBoxWithLong:
            item = new LabelWithLongValueItem(data as long?, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.LabelWithDouble:
          case UIMetadataNodes.TextBoxWithDouble:
            item = new LabelWithDoubleValueItem(data as double?, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.LabelWithDecimal:
          case UIMetadataNodes.TextBoxWithDecimal:
            item = new LabelWithDecimalValueItem(data as decimal?, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.LabelWithDateTime:
          case UIMetadataNodes.TextBoxWithDateTime:
            item = new LabelWithDateTimeValueItem(data as DateTime?, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.RadioButtonItem:
            item = new RadioButtonItem(data as int?, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.LabelWithBool:
          case UIMetadataNodes.CheckListBoxBoolItem:
            //Defininiowane są wyłącznie bool? w kolekcjach
            item = new CheckBoxItem(data as bool?, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.CheckBoxItem:
            // The value is unboxed straight to bool, so this node needs a non-null boolean value;
            // a null value throws.
            item = new ToggleItem((bool)data, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.IconItem:
          case UIMetadataNodes.IconWithText:
            item = new IconItem((string)data, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.ComboBoxWithEdit:
            // Possible values are supplied through a callback that ignores its arguments and reads
            // metadata.PossibleValues when invoked.
            item = new LabelWithStringValueAndComboBoxEdit(data as string, metadata, uiMetadata, parent, (_, __) => metadata?.PossibleValues);
            break;
          case UIMetadataNodes.CodeEditor:
            item = new LabelWithCodeTextValueItem((string)data, metadata, uiMetadata, parent);
            break;
          case UIMetadataNodes.CodeTextBoxWithIntellisense:
            // The last argument is true only when the metadata selects the GenericSQL code editor.
            item = new LabelWithCodeIntellisenseTextValueItem((string)data, metadata, uiMetadata, parent, customizeIntellisenseService, (uiMetadata?.CodeEditor == PrilaDex.Common.Metadata.ApplicationLayer.DTO.CodeEditorType.GenericSQL));
            break;
          case UIMetadataNodes.ComplexTypeDropDownList:
          case UIMetadataNodes.SimpleTypeDropDownList:
            // Drop-down containers are built recursively with the same context.
            item = CreateComplexUIItem(metadata, parent, uiMetadata, context);
            break;
          case UIMetadataNodes.TabItem:
            item = CreateTabUIItem(metadata, parent, uiMetadata, context);
            break;
          case UIMetadataNodes.DetailedGridItem:
            item = CreateComplexUIItem(metadata, parent, uiMetadata, context);
            break;
          case UIMetadataNodes.GridItem:
            item = CreateGridUIItem(metadata, parent, uiMetadata, context);
            break;
          case UIMetadataNodes.TreeViewItem:
            item = CreateTreeGridUIItem(metadata, parent, uiMetadata, context);
            break;
          case UIMetadataNodes.ListViewItem:
            //Container dla listy bez treści, traktować dokładnie jak 'Expander'
            item = CreateComplexUIItem(metadata, parent, uiMetadata, context);
            break;
          case UIMetadataNodes.ExpanderView:
          case UIMetadataNodes.HorizontalItem:
          case UIMetadataNodes.VerticalItem:
            // Expanders and horizontal and vertical layouts share one builder.
            item = CreateExpanderUIItem(metadata, parent, uiMetadata, context);
            break;
        }
      }

      // A node type that no branch handles leaves item null and ends in this exception, which
      // names the item's XPathUI.
      if (item == null)
      {
        throw new Exception($"Błąd tworzenia elementu wizualnego dla elementu danych '{metadata.XPathUI}'.");
      }

      // The context's handler is attached to every item it builds, containers included.
      if (context.propertyChangedEventHandler != null)
      {
        item.PropertyChanged += context.propertyChangedEventHandler;
      }

      // Only fields whose UI metadata is a command container become commands of this item. Fields
      // with no UI metadata, or of other kinds, are skipped here.
      foreach (var fieldMetadata in metadata.Fields)
      {
        var fieldUIMetadata = GetUIMetadata(fieldMetadata.XPathUI, context);
        Enum.TryParse(fieldUIMetadata?.NodeName, out UIMetadataNodes fieldType);
        if (fieldUIMetadata != null && fieldType.IsCommandContainer())
        {
          var command = CreateCommandContainer(fieldType, fieldMetadata, item, fieldUIMetadata, context);

          if (command != null)
          {
            item.CommandContainers.Add(command);
          }
        }
      }

      // The |= keeps the flag true once it has been set. When modifiers exist, this view model
      // becomes the item's subscriber.
      item.HasRegisteredModifiers |= AttributeModificationManager.RegisterModifier(item);
      if (item.HasRegisteredModifiers)
      {
        item.RelatedAttributeModificationSubscriber = this;
      }

      // przypisanie matadaty do obsługi ExpressionsManager
      if (itemType.IsSimple())
      {
        // Expressions are registered only for simple items.
        ExpressionsManager.RegisterExpression(item, this);
      }

      return item;
    }

    /// <summary>
    /// Pobranie wartości przekazanego obiektu jako typ przekazany, jeśli możliwe, w przeciwnym razie wartość domyślna dla przekazanego typu
    /// </summary>
    /// <param name="obj">obiekt do przekonwertowania na generic typ T</param>
    /// <returns>Obiekt konwertowany na kreślony prze typ parameter</returns>
    private T CastTo<T>(object obj)
    {
      // Null becomes default(T); for example, CastTo<int>(null) gives 0. Any other value is cast
      // directly, which throws when it is not a T.
      if (obj == null)
      {
        return default;
      }
      return (T)obj;
    }

    /// <summary>
    /// Tworzenie elementów typu 'GridItem' z 'GridCreator'em lub elementów typu prymitywnego np. 'ComboBox' lub 'DateEdit'
    /// </summary>
    /// <param name="parent">Przekazany sourceParent z UIItems</param>
    /// <returns>Enumerable zawierający elementy typu UIItem</returns>
    /// <param name="templateName">Nazwa do wyszukania w applicationInfo.Metadata dla przekazanego templateName np. 'TemplateName' reprezentuje wzorzec tabeli pochodzący z DataMetadata</param>
    /// <param name="propertyChangedEventHandler">Przy każdej zmianie we właściwości UIItem odświeżany formularz</param>
    private IEnumerable<UIItem> CreateSubUIItems(UIItem parent, string templateName, PropertyChangedEventHandler propertyChangedEventHandler)
    {
      try
      {
        // The template's data metadata yields initial data, and the UI metadata is requested with
        // a "New" operation on that data.
        DataMetadata dataMetadata = dataMetadataObjectCreator.GetDataMetadata(templateName);
        XDocument xData = xmlCreationService.GetInitialData(dataMetadata);
        var args = new ExecuteUIOperationArgs(templateName, "New", null, xData);
        // The UI metadata service is chosen by the parent's XPath. A missing service or missing
        // metadata returns null.
        string uiMetadata = GetUIMetadataService(parent?.XPath)?.GetUIMetadata(args)?.UIMetadata;
        if (uiMetadata == null)
        {
          return null;
        }

        // Sub-items are always built in edit mode, with the caller's change handler.
        var context = new ItemCreatingContext(xData, new XData(uiMetadata), propertyChangedEventHandler, true);

        // Data metadata is merged with the UI document before the item is built.
        DataMetadataExt metadataExt = mergeMetadataService.UpdateDataByUIMetadata(context.xUIData.Doc, dataMetadata);
        UIMetadata subUiMetadata = GetUIMetadata(metadataExt.XPathUI, context);
        UIItem foundUIItem = CreateUIItem(metadata: metadataExt, uiMetadata: subUiMetadata, parent: parent, context: context);
        // The result is a one-element list holding the built item.
        return new List<UIItem>() { foundUIItem };
      }
      catch (Exception)
      {
        // Any exception also yields null, so callers cannot tell a failure from missing metadata.
        return null;
      }
    }

  }
}
