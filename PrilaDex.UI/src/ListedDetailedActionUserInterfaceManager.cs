using PrilaDex.UI.Controls;
using Lorvomex.Common.Defs;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Defs.Tracing;
using PrilaDex.Interfaces;
using PrilaDex.UI.Forms;
using Lorvomex.Common.Users;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;

namespace PrilaDex.UI
{
    /// <summary>
    /// Contains methods used to build ui.
    /// </summary>
    internal static class ListedDetailedActionUserInterfaceManager
    {

        /// <summary>
        /// Create button that performs action with action implementing interfaces.
        /// </summary>
        /// <returns></returns>
        internal static ToolStripButton GetButton(Image image, Color transparency, string text, string toolTip, EventHandler clickHandler)
        {
            ToolStripButton button = new ToolStripButton();
            button.Text = text;
            button.ToolTipText = toolTip;
            button.Image = image;
            button.ImageTransparentColor = transparency;
            button.Tag = null;
            if (clickHandler != null) button.Click += clickHandler;
            // This assignment is always replaced by the chain below; with no image and no text the
            // button ends up in Text mode.
            if (image == null && (text == null || text == ""))
                button.DisplayStyle = ToolStripItemDisplayStyle.None;
            if (image == null)
                button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            else if (text == null || text == "")
                button.DisplayStyle = ToolStripItemDisplayStyle.Image;
            else
                button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;

            return button;
        }

        /// <summary>
        /// Create button that performs action with action implementing interfaces.
        /// </summary>
        /// <returns></returns>
        internal static ToolStripButton GetButton(IListedDetailedElementAction action, Color transparency, bool parentEnabled, EventHandler clickHandler)
        {
            // image button name action name
            ToolStripButton button = GetButton(action.ButtonImage, transparency, action.ButtonName, action.Name, null);

            button.Tag = action;
            // Enable state is queried with an empty selection, since no elements are selected when
            // the button is created.
            button.Enabled = parentEnabled && action.GetEnableState(new List<IListedDetailedElement>());
            button.Click += clickHandler;

            return button;
        }

        /// <summary>
        /// Create button that performs action with action implementing interfaces.
        /// </summary>
        /// <returns></returns>
        internal static ToolStripButton GetButton(Image image, string buttonName, string actionName, Action action, Color transparency, bool parentEnabled, EventHandler clickHandler)
        {
            ToolStripButton button = GetButton(image, transparency, buttonName, actionName, null);
            button.Tag = action;
            button.Enabled = parentEnabled;
            button.Click += clickHandler;

            return button;
        }

        /// <summary>
        ///  Performs action on <see cref="IListedDetailedElementType"/>.
        /// </summary>
        /// <param name="action">Action to perform.</param>
        /// <param name="elementsToPerformOn">Type of elements action is performed on.</param>
        /// <param name="successfullActionPerformHandler">Method called after successfull action perform.</param>
        /// <param name="documentRemovedPerformHandler">Method called if any of listed elements was removed prior to action peform.</param>
        internal static void ListedDetailedElementTypeActionPerform(IListedDetailedElementTypeAction action, IList<IListedDetailedElement> elementsToPerformOn, 
            NotifyEventHandler<RefreshMode, IList<IListedDetailedElement>> successfullActionPerformHandler, NotifyEventHandler<bool> documentRemovedPerformHandler)
        {
            if (action == null)
                return;

            
            // A null or empty selection only runs actions that allow empty input, which then call
            // Perform without elements and request a new list on success.
            if (elementsToPerformOn == null || elementsToPerformOn.Count == 0)
            {
                if (action.AllowEmptyAction)
                {
                    if (Messenger.ShowResult(action.Perform()).Success)
                    {
                        if (successfullActionPerformHandler != null)
                            successfullActionPerformHandler(RefreshMode.NewList, null);
                    }
                }
                else
                    Messenger.ShowError(Resources.TextResource.SelectionEmpty);
                return;
            }

            ListedDetailedElementActionPerform(action, elementsToPerformOn, successfullActionPerformHandler, documentRemovedPerformHandler);
        }

        /// <summary>
        /// Performs action on <see cref="IListedDetailedElementType"/>.
        /// </summary>
        /// <param name="action">Action to perform.</param>
        /// <param name="elementsToPerformOn">Elements action is performed on.</param>
        /// <param name="successfullActionPerformHandler">Method called after successfull action perform.</param>
        /// <param name="documentRemovedPerformHandler">Method called if any of listed elements was removed prior to action peform.</param>
        internal static void ListedDetailedElementActionPerform(IListedDetailedElementAction action, IList<IListedDetailedElement> elementsToPerformOn,
            NotifyEventHandler<RefreshMode, IList<IListedDetailedElement>> successfullActionPerformHandler, NotifyEventHandler<bool> documentRemovedPerformHandler)
        {
            if (action == null)
                return;

            if (elementsToPerformOn == null || elementsToPerformOn.Count == 0)
            {
                Messenger.ShowError(Resources.TextResource.SelectionEmpty);
                return;
            }

            // A copy of the selection is passed so the action cannot alter the caller's list.
            IResult result = Messenger.ShowResult(action.Perform(new List<IListedDetailedElement>(elementsToPerformOn)));

            if (result.Success)
            {
                // Successful results in a state other than success or warning skip both handlers.
                if (result.State == EResultStatus.success || result.State == EResultStatus.warning)
                {
                    // Removal is detected by the action's display name, so renaming the delete
                    // action changes this behaviour.
                    if (action.Name == "Usuń")
                        documentRemovedPerformHandler(true);

                    if (successfullActionPerformHandler != null)
                        successfullActionPerformHandler(action.RefreshModeAfterAction, elementsToPerformOn);
                }
            }
            else
            {
                // Even on failure the list is told about removal when any error is a
                // DocumentRemovedException.
                var removedErrors = result.GetErrors<DocumentRemovedException>(true);
                if (removedErrors != null && removedErrors.Length != 0)
                    documentRemovedPerformHandler(true);
            }
        }
    }

    /// <summary>
    /// Raised to mark that a document was removed before an action ran; the action performer reacts
    /// to it by notifying the list.
    /// </summary>
    public class DocumentRemovedException : EVRIVIKException
    {
        public DocumentRemovedException(string msg) : base(msg) { }
    }
}
