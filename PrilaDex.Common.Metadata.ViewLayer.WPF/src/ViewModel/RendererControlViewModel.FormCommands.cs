/*
 * Builds a rendered form's commands from its UI metadata: toolbar buttons and menus, bottom
 * buttons, grid column buttons, drop-down buttons, context menu items and keyboard shortcuts. Most
 * commands are also registered with AttributeModificationManager, and toolbar state is tied to
 * _formStateDictionaryManager. A drop-down button runs a server operation and passes it an
 * applyResults callback as UseLinkAction. When the callback receives a record, it either sets the
 * selected id or runs "Client.Use" and applies the returned data. When a validation message closes
 * with OK, the operation runs again with DontValidate, and ExecuteNextOperations then steps
 * through the following operations by index.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prism.Commands;
using Prism.Mvvm;
using System.Windows.Threading;
using DevExpress.RichEdit.Export.Doc;
using DevExpress.Xpo.Helpers;
using DevExpress.XtraRichEdit.Fields;
using ICSharpCode.NRefactory.Ast;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.DTO;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.App.Interfaces.Links;
using PrilaDex.App.Interfaces.Models;
using PrilaDex.Common.Wpf.ViewModel;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.App.Interfaces.Commands;
using PrilaDex.App.Interfaces.Lists;
using PrilaDex.Common.Application;
using PrilaDex.Common.ContextManager.Wpf;
using PrilaDex.Common.Controls;
using PrilaDex.Common.Controls.Commands;
using PrilaDex.Common.Events;
using PrilaDex.Common.Metadata.API;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Desktop;
using PrilaDex.Common.Metadata.ApplicationLayer.Server;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.ApplicationLayer.Services;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Commands;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Helpers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces;
using System.Xml.Linq;
using System.Xml.XPath;
using PrilaDex.Common.Metadata.API.Enums;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.DTO;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Services;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Interfaces.CommandHandlers;
using PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.Views.DataItems;
using PrilaDex.Common.MetadataViewModel;
using PrilaDex.Common.Platform.Scripting.CodeEditor;
using PrilaDex.Common.Platform.Scripting.CodeIntellisense;
using PrilaDex.Common.Tools;
using PrilaDex.Common.WPF.Dialogs;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel
{
  public partial class RendererControlViewModel : ViewModelBase, IMetadataViewModel, IFormDataProvider, ICommandExecutor,
    IAttributeModificationSubscriber, IBusyIndicatorProvider, IListNavigationClient, ILinkServer, ILinkClient, ILinkIdProvider, IClosingFrame
  {
    #region IMetadataViewModel implementation

    /// <summary>
    /// Visits the UI items in a fixed order: top toolbars, bottom toolbars, button containers, grid
    /// columns, context menus and then keyboard shortcuts. Only after all of them are collected
    /// does it invoke AddMenuOperationsInputBindings.
    /// </summary>
    protected void AddFormCommandItems(IEnumerable<UIItem> uIItems)
    {
      // The scope measures how long the whole build takes, tagged with loadedDataXPath.
      using (new PerformanceMeterMAScope("AddFormCommandItems", loadedDataXPath))
      {
        //Toolbars
        foreach (TopToolbarContainer toolbarUIItem in uIItems.GetAllUIItemsOfType<TopToolbarContainer>())
        {
          // Each field stands for one operation, and its XPathUI locates that operation's UI
          // metadata.
          foreach (DataMetadataExt operationUIInformation in toolbarUIItem.Metadata.Fields)
          {
            UIDataOperation uiDataOperation = GetOperationUIMetadata(operationUIInformation.XPathUI);
            // A field is skipped without notice if its metadata is missing or its NodeName does
            // not parse as a UIMetadataNodes value.
            if (uiDataOperation != null && Enum.TryParse(uiDataOperation.NodeName, out UIMetadataNodes type))
            {
              // A state is kept only when a state parameter name exists. For example, HasState
              // true with StateParameterName "  " becomes false, so the button acts as a plain
              // command.
              uiDataOperation.HasState &= !string.IsNullOrWhiteSpace(uiDataOperation.StateParameterName);
              switch (type)
              {
                case UIMetadataNodes.UIButton:
                  // A button is created only when the toolbar's parent is a ComplexUIItem with a
                  // non-null Commands collection. Otherwise the field is dropped.
                  if (toolbarUIItem.Parent is ComplexUIItem complexItem && complexItem.Commands != null)
                  {
                    // Yields null for stateless commands, and otherwise the form state's InitValue
                    // using StartupState with false as the fallback. It is passed as a delegate,
                    // so the state manager is consulted only when the plugin calls it.
                    Func<bool?> getInitState = delegate ()
                    {
                      if (!uiDataOperation.HasState)
                        return null;

                      return (bool?)_formStateDictionaryManager.InitValue(uiDataOperation.StateParameterName,
                        uiDataOperation.StartupState, false);
                    };
                    var cmd = CommandsManager.CreateCommandPlugin(toolbarUIItem.Parent, uiDataOperation, null, complexItem.Commands, getInitState);
                    // The label is shown when the toolbar asks for labels or the command is
                    // stateful, so a stateful button always carries its DisplayName.
                    cmd.HeaderInfo = toolbarUIItem.ShowLabelOnToolbarButtons || uiDataOperation.HasState ? uiDataOperation.DisplayName : null;
                    cmd.ShowCommandLabel = toolbarUIItem.ShowLabelOnToolbarButtons || uiDataOperation.HasState;
                    cmd.ImageSourceName = uiDataOperation.IconName;
                    cmd.HasState = uiDataOperation.HasState;
                    cmd.HeaderInfo2 = uiDataOperation.DisplayName2;
                    cmd.StateParameterName = uiDataOperation.StateParameterName;
                    // Either the operation's AlignToRight or the toolbar's ButtonsAlignment equal
                    // to "Right" moves the button right. The string comparison is exact and
                    // case-sensitive, so "right" stays left.
                    cmd.HorizontalAlignment = uiDataOperation.AlignToRight || toolbarUIItem.ButtonsAlignment == "Right"
                      ? HorizontalAlignment.Right
                      : HorizontalAlignment.Left;
                    // SmallToolbar selects horizontal orientation, and every other toolbar is
                    // vertical.
                    cmd.Orientation = toolbarUIItem.SmallToolbar ? Orientation.Horizontal : Orientation.Vertical;
                    // The test id is "Toolbar:" followed by DataXPath and OperationName combined
                    // by Join.
                    cmd.TestId = $"Toolbar:{(new[] { uiDataOperation.DataXPath, uiDataOperation.OperationName }).Join()}";
                    // The tooltip combines the description with the key gesture display text,
                    // falling back to the raw KeyGestureText when no display text is set.
                    cmd.ToolbarTipContent = TooltipTextHelper.PrepareTooltipText(new string[]{
                        uiDataOperation.Description, uiDataOperation.KeyGestureDisplayText ?? uiDataOperation.KeyGestureText });

                    complexItem.Commands.Add(cmd);

                    // With UseUserSettings, a setter is registered under StateParameterName so
                    // that a stored setting is pushed into the State of this captured cmd.
                    if (uiDataOperation.UseUserSettings)
                      _formStateDictionaryManager.RegisterSettingItem(uiDataOperation.StateParameterName, delegate (object state)
                      {
                        cmd.State = (bool?)state;
                      });

                    // Registers the command together with its operation and UI metadata, the same
                    // way as every other command built here.
                    AttributeModificationManager.RegisterModifier(
                      new CommandItem(cmd, uiDataOperation, GetUIMetadata(operationUIInformation.XPathUI)));
                  }

                  break;
                case UIMetadataNodes.UIMenu:
                  if (toolbarUIItem.Parent is ComplexUIItem cIItem && cIItem.Commands != null)
                  {
                    // Only UICommand children become menu entries. Other child node types and
                    // unparsable children are ignored.
                    var register = new List<CardIndexMenuOperation>();
                    foreach (DataMetadataExt operation in operationUIInformation.Fields)
                    {
                      UIDataOperation childUiDataOperation = GetOperationUIMetadata(operation.XPathUI);
                      if (childUiDataOperation != null &&
                        Enum.TryParse(childUiDataOperation.NodeName, out UIMetadataNodes childNodeType))
                      {
                        if (childNodeType == UIMetadataNodes.UICommand)
                        {
                          CardIndexMenuOperation mOperation = new CardIndexMenuOperation();
                          // Joins the parent and child display names with the "~/!" marker. For
                          // example, "Export" and "PDF" give "Export~/!PDF".
                          mOperation.NameWithHierarchy = $"{uiDataOperation.DisplayName}~/!{childUiDataOperation.DisplayName}";
                          mOperation.HotKey = KeyGestureHelper.ConvertFromString(childUiDataOperation.KeyGestureText);
                          // Each entry's command is created with the entry itself passed as the
                          // third argument.
                          mOperation.Command = CommandsManager.CreateCommand(toolbarUIItem.Parent, childUiDataOperation, mOperation);
                          mOperation.TestId = $"Toolbar:{(new[] { uiDataOperation.DataXPath, uiDataOperation.OperationName, childUiDataOperation.OperationName }).Join()}";
                          // Every entry gets Order 1, so this value does not rank entries within
                          // the menu.
                          mOperation.Order = 1d;
                          register.Add(mOperation);
                          AttributeModificationManager.RegisterModifier(
                            new CommandItem(mOperation, childUiDataOperation, GetUIMetadata(operation.XPathUI)));
                        }
                      }
                    }

                    // The menu's display name is passed for both name arguments.
                    var cardIndexMenu = new CardIndexContextMenu(new MenuOperationsRegister(register), uiDataOperation.DisplayName, uiDataOperation.DisplayName);

                    // Unlike the button case, no initial-state delegate is given, and the label
                    // depends only on ShowLabelOnToolbarButtons.
                    var cmd = CommandsManager.CreateCommandPlugin(toolbarUIItem.Parent, uiDataOperation, cardIndexMenu, cIItem.Commands);
                    cmd.HeaderInfo = toolbarUIItem.ShowLabelOnToolbarButtons ? uiDataOperation.DisplayName : null;
                    cmd.ImageSourceName = uiDataOperation.IconName;
                    cmd.HorizontalAlignment = uiDataOperation.AlignToRight || toolbarUIItem.ButtonsAlignment == "Right"
                      ? HorizontalAlignment.Right
                      : HorizontalAlignment.Left;
                    cmd.Orientation = toolbarUIItem.SmallToolbar ? Orientation.Horizontal : Orientation.Vertical;
                    cmd.TestId = $"Toolbar:{(new[] { uiDataOperation.DataXPath, uiDataOperation.OperationName }).Join()}";
                    cmd.ToolbarTipContent = TooltipTextHelper.PrepareTooltipText(new string[]{
                        uiDataOperation.Description, uiDataOperation.KeyGestureDisplayText ?? uiDataOperation.KeyGestureText });

                    cIItem.Commands.Add(cmd);

                    AttributeModificationManager.RegisterModifier(new CommandItem(cmd, uiDataOperation, GetUIMetadata(operationUIInformation.XPathUI)));
                  }

                  break;
              }
            }
          }
        }

        //Buttons
        foreach (BottomToolbarContainer toolbarUIItem in uIItems.GetAllUIItemsOfType<BottomToolbarContainer>())
        {
          // A ComplexUIItem parent receives regular buttons, and a drop-down list parent receives
          // drop buttons. A parent of any other kind gets nothing.
          foreach (DataMetadataExt operationUIInformation in toolbarUIItem.Metadata.Fields)
          {
            if (toolbarUIItem.Parent is ComplexUIItem complexItem)
            {
              // The third argument is true here and false for ButtonsContainer fields.
              ButtonItem item = CreateButton(toolbarUIItem.Parent, operationUIInformation, true);
              if (item != null)
              {
                (toolbarUIItem.Parent as ComplexUIItem)?.ButtonItems.Add(item);
              }
            }
            else if (toolbarUIItem.Parent is IDropDownListCore)
            {
              CreateAndAddDropButton(toolbarUIItem.Parent as IDropDownListCore, operationUIInformation.XPathUI);
            }

          }
        }
        // Button containers add to Parent.ButtonItems without a type check. A null result from
        // CreateButton is skipped.
        foreach (ButtonsContainer bottomToolbarUIItem in uIItems.GetAllUIItemsOfType<ButtonsContainer>())
        {
          foreach (DataMetadataExt operationUIInformation in bottomToolbarUIItem.Metadata.Fields)
          {
            ButtonItem item = CreateButton(bottomToolbarUIItem.Parent, operationUIInformation, false);
            if (item != null)
            {
              bottomToolbarUIItem.Parent.ButtonItems.Add(item);
            }
          }
        }

        // Drop-down columns get drop buttons from their bottom toolbars, and every column gets
        // buttons from its ButtonsContainers.
        foreach (GridUIItem grid in uIItems.GetAllUIItemsOfType<GridUIItem>())
        {
          foreach (GridUIItem.Column column in grid.Columns)
          {
            if (column.DropDown != null)
            {
              foreach (BottomToolbarContainer toolbarUIItem in column.CommandContainers.GetAllUIItemsOfType<BottomToolbarContainer>())
              {
                foreach (DataMetadataExt operationUIInformation in toolbarUIItem.Metadata.Fields)
                {
                  CreateAndAddDropButton(column.DropDown, operationUIInformation.XPathUI);
                }
              }
            }

            foreach (ButtonsContainer bottomToolbarUIItem in column.CommandContainers.GetAllUIItemsOfType<ButtonsContainer>())
            {
              foreach (DataMetadataExt operationUIInformation in bottomToolbarUIItem.Metadata.Fields)
              {
                // Grid buttons are created against the grid itself with the grid's XPath, and
                // their callback asks the grid to refresh button availability.
                ButtonItem item = CreateButton(grid, operationUIInformation, false, delegate ()
                {
                  grid.FireButtonsAvailability();
                }, grid.XPath);
                if (item != null)
                {
                  column.ButtonItems.Add(item);
                }
              }
            }
          }
        }

        // Containers are sorted descending by their XPathUI with the leaf replaced by "". A string
        // that extends another sorts after it, so a longer container path comes first in
        // contextMenuItemsAll.
        foreach (ContextMenuContainer menuItem in uIItems.GetAllUIItemsOfType<ContextMenuContainer>()
          .OrderByDescending(
          x => x.XPathUI.ReplaceLeaf("")))
        {
          foreach (DataMetadataExt operationUIInformation in menuItem.Metadata.Fields)
          {
            // The parent is cast with as, so a parent that is not a ComplexUIItem reaches
            // CreateMenuItem as null.
            CardIndexMenuOperation item = CreateMenuItem((menuItem.Parent as ComplexUIItem), operationUIInformation);
            if (item != null)
            {
              contextMenuItemsAll.Add(item);
            }
          }
        }

        // Shortcuts are read only from the first item, only if it is a ComplexUIItem, and only
        // from its direct CommandContainers.
        if (uIItems.FirstOrDefault() is ComplexUIItem complexUIItem)
        {
          foreach (var ccb in complexUIItem.CommandContainers.Where(x => x is KeyboardShortcutsContainer))
          {
            foreach (var op in ccb.Metadata.Fields)
            {
              var shortcut = CreateGlobalCommand((ccb.Parent as ComplexUIItem), op);
              if (shortcut != null)
              {
                KeyboardShortsuts.Add(shortcut);
              }
            }
          }
        }
        // The handler may be unset. When set, it runs once, after all menu items and shortcuts are
        // gathered.
        AddMenuOperationsInputBindings?.Invoke();
      }
    }

    /// <summary>
    /// If the result flags UpdateWithoutValidation (default false), the data is refreshed and
    /// finalizeAction is handed to UpdateAndApplyData instead of being invoked here. Otherwise
    /// finalizeAction runs directly.
    /// </summary>
    private void DoUpdateWithoutValidation(OperationResult result, bool reloading, Action finalizeAction = null)
    {
      if (result.Test("UpdateWithoutValidation", false))
      {
        UpdateAndApplyData(reloading, finalizeAction);
      }
      else
      {
        finalizeAction?.Invoke();
      }
    }

    /// <summary>
    /// Used for drop-downs whose data source type is "Query". The command runs the operation with
    /// LinkClient and UseLinkAction parameters, so the chosen record is applied only when
    /// applyResults is called with it.
    /// </summary>
    private ICommand CreateServerDropCommand(IDropDownListCore dropDownItem, UIDataOperation operationDetails)
    {
      return new DelegateCommand(delegate ()
      {
        try
        {
          UIItem uiItem = dropDownItem as UIItem;
          // Operations are addressed by the relation's data type, rooted through JoinWithRoot.
          string rootedDataType = new[] { dropDownItem.DataRelation.DataType }.JoinWithRoot();
          XElement element = xUIMetadata?.XPathSelectElement(dropDownItem.XPathUI);
          // Without an explicit link type the default is Form. Form has no case in the switch
          // below, so for it the callback does nothing beyond showing the wait cursor.
          LinkType linkType_ = operationDetails.LinkType ?? LinkType.Form;

          // The callback has its own try block because it may be invoked after the command body
          // has returned.
          Action<UseLinkData> applyResults = data =>
          {
            try
            {
              // A null result, meaning nothing was chosen, leaves the form unchanged.
              if (data == null)
                return;

              using (new WaitCursor())
              {
                switch (linkType_)
                {
                  case LinkType.CardIndex:
                  case LinkType.DropDownList:
                    {
                      // changed is true when the new id equals the current value, and RefreshValue
                      // receives !changed. For example, a current value of 5 and data.Id 7 give
                      // changed false, so RefreshValue gets true.
                      var changed = data.Id == (int?)uiItem?.GetValue();
                      // Server-mode lists take the id through SetCurrentId, while other items get
                      // it through SetValue. When uiItem is null, nothing is set.
                      if (dropDownItem is IServerModeLabelWithValueAndDropDownList sdd)
                        sdd.SetCurrentId(data.Id);
                      else
                        uiItem?.SetValue(data.Id);
                      RefreshValue(uiItem, null, !changed);
                      break;
                    }
                  case LinkType.Details:
                    {
                      // A details link runs "Client.Use" on the same data type, passing the chosen
                      // UseLinkData and the operation's tags joined by commas.
                      var clientUseParams = GetOperationParams("Client.Use", uiItem, string.Join(",", operationDetails.Tags),
                      new Dictionary<string, object>()
                        {
                          {"UIMetadataXML", element},
                          {"LinkType", linkType_},
                          {"UseLinkData", data} ,
                        });
                      var useClientFromListArgs = new ExecuteOperationArgs(rootedDataType, "Client.Use", loadedData, clientUseParams);
                      OperationResult result = ExecuteOperation(useClientFromListArgs);

                      if (Result.HasDataResult(result))
                      {
                        // ForceUpdateAllFields true turns reloading off. The flag defaults to
                        // false, which means reloading.
                        var reloading = !result.Test("ForceUpdateAllFields", false);

                        //Update IDs Cache for IDropWithDisplayAndSelection sources
                        if (dropDownItem is IDropWithDisplayAndSelectionSources selectionSources)
                          selectionSources.UpdateCachedIds(data.Items);

                        // Changed fields are applied first, then a returned XDocument, and then
                        // the optional update without validation.
                        if (result.ChangedData?.Count > 0)
                          UpdateUIItemsWithChangedData(result.ChangedData, true);
                        // The exact type is compared, so a result of a type derived from XDocument
                        // is not applied.
                        if (result.ResultData?.GetType() == typeof(XDocument))
                          ApplyNewData(result.ResultData, operationDetails.OperationName, clientUseParams,
                            true, reloading, null, true);
                        DoUpdateWithoutValidation(result, reloading);
                      }

                      // Finalization and result handling run whether or not the result carried
                      // data.
                      DoFinalizeOperation(result, uiItem);
                      HandleOperationResult(result);
                      break;
                    }

                }
              }
            }
            catch (Exception exc)
            {
              HandleException(exc);
            }
          };

          var operationParams = GetOperationParams(operationDetails.OperationName, uiItem, string.Join(",", operationDetails.Tags),
            new Dictionary<string, object>()
            {
                {"UIMetadataXML", element},
                {"LinkClient", _anonymousLink},
                {"LinkType", linkType_},
                {"UseLinkAction", applyResults},
            });
          var executeOperationArgs = new ExecuteOperationArgs(rootedDataType, operationDetails.OperationName, loadedData, operationParams);
          OperationResult operationResult = ExecuteOperation(executeOperationArgs);

          // Handles the result of the operation that opened the link. The link's own result is
          // handled inside applyResults.
          HandleOperationResult(operationResult);
        }
        catch (Exception exc)
        {
          HandleException(exc);
        }
      });
    }

    /// <summary>
    /// Used for drop-downs whose data source is not "Query". It follows the same steps as
    /// CreateServerDropCommand: it executes the operation with applyResults as UseLinkAction and
    /// applies a record only when one is passed back.
    /// </summary>
    private ICommand CreateDropCommand(IDropDownListCore dropDownItem, UIDataOperation operationDetails)
    {
      return new DelegateCommand(delegate ()
      {
        try
        {
          UIItem uiItem = dropDownItem as UIItem;
          string rootedDataType = new[] { dropDownItem.DataRelation.DataType }.JoinWithRoot();
          XElement element = xUIMetadata?.XPathSelectElement(dropDownItem.XPathUI);
          LinkType linkType_ = operationDetails.LinkType ?? LinkType.Form;

          Action<UseLinkData> applyResults = data =>
          {
            try
            {
              if (data == null)
                return;

              using (new WaitCursor())
              {
                switch (linkType_)
                {
                  case LinkType.CardIndex:
                  case LinkType.DropDownList:
                    {
                      // Worked example: the same id as the current one gives changed true, so
                      // RefreshValue receives false.
                      var changed = data.Id == (int?)uiItem?.GetValue();
                      if (dropDownItem is IServerModeLabelWithValueAndDropDownList sdd)
                        sdd.SetCurrentId(data.Id);
                      else
                        uiItem?.SetValue(data.Id);

                      RefreshValue(uiItem, null, !changed);
                      break;
                    }
                  case LinkType.Details:
                    {
                      var clientUseParams = GetOperationParams("Client.Use", uiItem, string.Join(",", operationDetails.Tags),
                      new Dictionary<string, object>()
                        {
                          {"UIMetadataXML", element},
                          {"LinkType", linkType_},
                          {"UseLinkData", data} ,
                        });
                      var useClientFromListArgs = new ExecuteOperationArgs(rootedDataType, "Client.Use", loadedData, clientUseParams);
                      OperationResult result = ExecuteOperation(useClientFromListArgs);

                      if (Result.HasDataResult(result))
                      {
                        // reloading is the opposite of the result's ForceUpdateAllFields flag.
                        var reloading = !result.Test("ForceUpdateAllFields", false);

                        //Update IDs Cache for IDropWithDisplayAndSelection sources
                        if (dropDownItem is IDropWithDisplayAndSelectionSources selectionSources)
                          selectionSources.UpdateCachedIds(data.Items);

                        if (result.ChangedData?.Count > 0)
                          UpdateUIItemsWithChangedData(result.ChangedData, true);
                        if (result.ResultData?.GetType() == typeof(XDocument))
                          ApplyNewData(result.ResultData, operationDetails.OperationName, clientUseParams,
                            true, reloading, null, true);
                        DoUpdateWithoutValidation(result, reloading);
                      }

                      // Runs after both the data and no-data paths of a details link.
                      DoFinalizeOperation(result, uiItem);
                      HandleOperationResult(result);
                      break;
                    }
                }
              }
            }
            catch (Exception exc)
            {
              HandleException(exc);
            }
          };

          var operationParams = GetOperationParams(operationDetails.OperationName, uiItem, string.Join(",", operationDetails.Tags),
            new Dictionary<string, object>()
            {
                {"UIMetadataXML", element},
                {"LinkClient", _anonymousLink},
                {"LinkType", linkType_},
                {"UseLinkAction", applyResults},
            });
          var executeOperationArgs = new ExecuteOperationArgs(rootedDataType, operationDetails.OperationName, loadedData, operationParams);
          OperationResult operationResult = ExecuteOperation(executeOperationArgs);

          HandleOperationResult(operationResult);
        }
        catch (Exception ex)
        {
          HandleException(ex);
        }
      });
    }

    protected RendererControlCommandWrapperPlugin<RendererControlViewModel> CreateDropButtonCommand(IDropDownListCore dropDownItem, UIDataOperation operationDetails)
    {
      ICommand cmd = null;
      // Only the exact type "Query" selects the server variant. A null DataSource falls to
      // CreateDropCommand.
      if (dropDownItem.DataRelation.DataSource?.Type == "Query")
        cmd = CreateServerDropCommand(dropDownItem, operationDetails);
      else
        cmd = CreateDropCommand(dropDownItem, operationDetails);

      // The wrapper pairs the command with the key gesture parsed from KeyGestureText.
      return new RendererControlCommandWrapperPlugin<RendererControlViewModel>(cmd, KeyGestureHelper.ConvertFromString(operationDetails.KeyGestureText));
    }

    /// <summary>
    /// Stores the dialog result first. Only OK continues, re-running the operation with
    /// DontValidate true from nextOpIndex.
    /// </summary>
    protected void ValidationClosed(MessageResult result, UIItem uiItem, DataOperation operation, byte? nextOpIndex)
    {
      ValidationMessageResult = result;
      if (result.Equals(MessageResult.OK))
      {
        var parameters = new Dictionary<string, object>();
        parameters.Add("DontValidate", true);
        var (doBreak, operationEnd, operationResult) = ExecuteOperation(uiItem, operation, parameters, nextOpIndex);

        // doBreak from the re-run stops the chain before any next operation runs.
        if (doBreak)
        {
          return;
        }

        // Stops when the first name in NextOperations, split on _OperationNameSeparators and
        // trimmed, is "Close". For example, with a comma among the separators, "Close, Refresh"
        // yields "Close" and ends here.
        if (operation is UIDataOperation uiOperation
          && !string.IsNullOrEmpty(uiOperation.NextOperations)
          && uiOperation.NextOperations.Split(_OperationNameSeparators.ToCharArray(), StringSplitOptions.RemoveEmptyEntries).FirstOrDefault().Trim().Equals("Close"))
        {
          return;
        }

        // Otherwise the chain continues from the operation the re-run ended on, reusing the same
        // parameters, so DontValidate stays set.
        ExecuteNextOperations(uiItem, operationEnd, operationResult, parameters);
      }
    }

    /// <summary>
    /// Starting at index 0, it executes the operation at the current index while
    /// CanExecuteNextOperation allows. After each step it moves to the returned operation and
    /// increments the index, and a doBreak ends the loop.
    /// </summary>
    private void ExecuteNextOperations(UIItem uiItem, DataOperation operation, OperationResult operationResult, Dictionary<string, object> parameters)
    {
      byte index = 0;
      while (CanExecuteNextOperation(operation, operationResult, index))
      {
        var (doBreak, nextOperation, _) = ExecuteOperation(uiItem, operation, parameters, index);
        if (doBreak)
        {
          break;
        }

        operation = nextOperation;
        index++;
      }
    }

    /// <summary>
    /// Holds the last validation dialog result, written before the OK check.
    /// </summary>
    protected MessageResult ValidationMessageResult { get; set; }

    /// <summary>
    /// Only UIButton nodes become drop buttons. Any other node, or metadata that is missing or
    /// unparsable, adds nothing.
    /// </summary>
    protected void CreateAndAddDropButton(IDropDownListCore dropDownItem, string xPathUI)
    {
      UIDataOperation operationElement = GetOperationUIMetadata(xPathUI);

      if (operationElement != null && Enum.TryParse(operationElement.NodeName, out UIMetadataNodes type))
      {
        switch (type)
        {
          case UIMetadataNodes.UIButton:
            {
              ButtonItem button = null;
              // The button's XPath joins the drop-down's XPath with the operation's DataXPath.
              ButtonItem tempButton =
                new ButtonItem(operationElement.OperationName, operationElement.DisplayName, CreateDropButtonCommand(dropDownItem, operationElement),
                  operationElement, null)
                {
                  XPathUI = xPathUI,
                  XPath = new[] { dropDownItem.XPath, operationElement.DataXPath }.Join(),
                  Style = operationElement.Style
                };
              button = tempButton;
              dropDownItem.DropButtonItems.Add(button);

              // Each added button resets CreateDefaultCommand to the same factory, so the
              // drop-down can build commands for other operations through CreateDropButtonCommand.
              dropDownItem.CreateDefaultCommand = (x, y) => CreateDropButtonCommand(x, y);
            }

            break;
        }
      }
    }


    #endregion
  }
}
