// Stand-in for the host's documents system (PrilaDex.Documents.UI, not in this repository): the pages of the document
// window besides the document's own editor (attachments, links, linked documents, subjects, history), as plain
// UserControls listing what the document holds.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using PrilaDex.Documents.Services;
using PrilaDex.DocumentsSystem.UI;
using PrilaDex.UI;

namespace PrilaDex.Documents.UI
{
    /// <summary>
    /// A page listing lines of the document. The lines are shown only when the permission check (if one is attached)
    /// allows reading the document.
    /// </summary>
    public abstract class DocumentPageControl : UserControl, IDocumentControl
    {
        protected readonly ListBox list;
        private IDocument document;

        protected DocumentPageControl()
        {
            list = new ListBox();
            list.Dock = DockStyle.Fill;
            list.IntegralHeight = false;
            Controls.Add(list);
        }

        /// <summary>Asked before an operation on the document (none attached: allowed).</summary>
        public event DocumentPermissions CheckDocumentOperationPermissions;

        public IDocument Document
        {
            get { return document; }
            set
            {
                document = value;
                RefreshLines();
            }
        }

        public Control DocumentControl
        {
            get { return this; }
        }

        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;

        public void SetDocumentUnchanged()
        {
        }

        public Size MinimalRequiredSize
        {
            get { return new Size(300, 150); }
        }

        public void ForceDocumentChanged()
        {
            if (DocumentChanged != null)
                DocumentChanged(this, new DocumentChangedEventArgs(Document));
        }

        /// <summary>
        /// Whether the operation on the shown document is allowed.
        /// </summary>
        protected bool IsAllowed(DocumentOperation operation)
        {
            if (document == null)
                return false;
            DocumentPermissions check = CheckDocumentOperationPermissions;
            return check == null || check(document, operation);
        }

        /// <summary>
        /// Shows the lines of the document again.
        /// </summary>
        protected void RefreshLines()
        {
            list.BeginUpdate();
            try
            {
                list.Items.Clear();
                if (IsAllowed(DocumentOperation.Read))
                    foreach (object line in GetLines(document))
                        list.Items.Add(line);
            }
            finally
            {
                list.EndUpdate();
            }
        }

        protected abstract IEnumerable<object> GetLines(IDocument document);
    }

    /// <summary>
    /// The files attached to the document. Attachments of a locked content type may not be edited or removed.
    /// </summary>
    public class PageDocAttachmentsControl : DocumentPageControl
    {
        public PageDocAttachmentsControl()
        {
            EditLockedContentTypes = new List<Guid>();
            DeleteLockedContentTypes = new List<Guid>();
        }

        public List<Guid> EditLockedContentTypes { get; private set; }

        public List<Guid> DeleteLockedContentTypes { get; private set; }

        protected override IEnumerable<object> GetLines(IDocument document)
        {
            return document.Attachments.Cast<object>();
        }
    }

    /// <summary>
    /// The links kept with the document.
    /// </summary>
    public class PageDocLinksControl : DocumentPageControl
    {
        protected override IEnumerable<object> GetLines(IDocument document)
        {
            return document.Links.Cast<object>();
        }
    }

    /// <summary>
    /// The subjects bound to the document.
    /// </summary>
    public class PageDocSubjectsControl : DocumentPageControl
    {
        protected override IEnumerable<object> GetLines(IDocument document)
        {
            return document.Subjects.Select(s => (object)s.Name);
        }
    }

    /// <summary>
    /// The history of the document.
    /// </summary>
    public class DocumentHistoryControl : DocumentPageControl
    {
        protected override IEnumerable<object> GetLines(IDocument document)
        {
            return document.History.Cast<object>();
        }
    }

    /// <summary>
    /// The documents linked under the document (saved ones of an allowed type), with the actions on them (by default:
    /// open for preview).
    /// </summary>
    public class PageDocSubDocsControl : DocumentPageControl
    {
        private readonly FlowLayoutPanel buttons;

        public PageDocSubDocsControl()
            : this(true)
        {
        }

        /// <param name="initializeDefaultActions">Whether the default actions (open for preview) are offered.</param>
        public PageDocSubDocsControl(bool initializeDefaultActions)
        {
            buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Top;
            buttons.AutoSize = true;
            Controls.Add(buttons);
            list.DoubleClick += (s, e) => PreviewDocument(SelectedElement);
            if (initializeDefaultActions)
            {
                SubDocOpenAction open = new SubDocOpenAction();
                open.PreviewElement += PreviewDocument;
                InitializeActions(new IListedDetailedElementTypeAction[] { open });
            }
        }

        /// <summary>Asked for each linked document's type whether it may be listed (none attached: all).</summary>
        public event ReturnEventHandler<bool, Guid> AllowDocumentTypeOnSubdocumentList;

        /// <summary>
        /// Offers the actions (one button each) on the selected linked document.
        /// </summary>
        protected void InitializeActions(IListedDetailedElementTypeAction[] actions)
        {
            buttons.Controls.Clear();
            foreach (IListedDetailedElementTypeAction action in actions)
            {
                IListedDetailedElementTypeAction current = action;
                Button button = new Button();
                button.AutoSize = true;
                button.Text = current.ButtonName;
                button.Click += (s, e) =>
                {
                    List<IListedDetailedElement> selected = new List<IListedDetailedElement>();
                    if (SelectedElement != null)
                        selected.Add(SelectedElement);
                    if (selected.Count > 0 || current.AllowEmptyAction)
                        Messenger.ShowResult(selected.Count > 0 ? current.Perform(selected) : current.Perform());
                };
                buttons.Controls.Add(button);
            }
        }

        /// <summary>
        /// Opens the linked document of the element in its document window.
        /// </summary>
        protected void PreviewDocument(IListedDetailedElement element)
        {
            if (element == null || !IsAllowed(DocumentOperation.OpenLinkedDocument))
                return;
            IDocument linked;
            if (!FDocuments.GetDocument(new CIdentifier(element.Identifier), out linked).Success || linked == null)
                return;
            Control control = DocumentsUIManager.GetDocumentControl(linked);
            if (control != null)
                DetailedWindowManagement.ShowAndRegisterDetailForm(control, linked.ToString(), this);
        }

        protected override IEnumerable<object> GetLines(IDocument document)
        {
            foreach (IIdentifier id in document.SubDocuments)
            {
                IDocument linked;
                if (!FDocuments.GetDocument(id, out linked).Success || linked == null)
                    continue;
                ReturnEventHandler<bool, Guid> allow = AllowDocumentTypeOnSubdocumentList;
                if (allow != null && !allow(linked.TypeId.GuidId))
                    continue;
                yield return new LinkedDocumentElement(linked);
            }
        }

        private IListedDetailedElement SelectedElement
        {
            get { return list.SelectedItem as IListedDetailedElement; }
        }

        /// <summary>
        /// A linked document as a list element (its identifier; its text is the document's).
        /// </summary>
        private class LinkedDocumentElement : IListedDetailedElement
        {
            private readonly IDocument document;

            public LinkedDocumentElement(IDocument document)
            {
                this.document = document;
            }

            public Guid Identifier { get { return document.Id.GuidId; } }

            public IListedDetailedElementType Type { get { return null; } }

            public string GetFeatureValue(Guid featureIdentifier)
            {
                return document.ToString();
            }

            public override string ToString()
            {
                return document.ToString();
            }
        }
    }

    /// <summary>
    /// The action opening the selected linked document for preview: it hands the element to whoever handles
    /// <see cref="PreviewElement"/>.
    /// </summary>
    public class SubDocOpenAction : IListedDetailedElementTypeAction
    {
        public event NotifyEventHandler<IListedDetailedElement> PreviewElement;

        public string Name { get { return "Otwórz"; } }

        public string ButtonName { get { return "Otwórz"; } }

        public Image ButtonImage { get { return null; } }

        public Image ContextMenuImage { get { return null; } }

        public RefreshMode RefreshModeAfterAction { get { return RefreshMode.Element; } }

        public bool AllowEmptyAction { get { return false; } }

        public bool GetEnableState(IList<IListedDetailedElement> elements)
        {
            return elements != null && elements.Count == 1;
        }

        public IResult Perform(List<IListedDetailedElement> elements)
        {
            CResult result = new CResult("SubDocOpenAction.Perform");
            try
            {
                if (PreviewElement != null && elements != null)
                    foreach (IListedDetailedElement element in elements)
                        PreviewElement(element);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        public IResult Perform()
        {
            return new CResult("SubDocOpenAction.Perform");
        }
    }
}
