/*
 * Builds the tabbed editor for a bank operation document. The first tab page of the inherited tab
 * control receives a BankOperationControl. Pages for linked documents, history and, on one product
 * line, subjects are then appended in that order. The linked-documents page is a read-only variant
 * whose one action opens an element in preview.
 */
using System.ComponentModel;
using System.Windows.Forms;
using PrilaDex.Documents;
using PrilaDex.Documents.Service;
using PrilaDex.Documents.UI;
using PrilaDex.DocumentsSystem.Services;
using PrilaDex.DocumentsSystem.UI;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using PrilaDex.UI;

namespace PrilaDex.BankTransfer.UI
{
	public class BankOperationTabControl : DocumentTabControl
	{
		private IContainer components = null;

		public BankOperationTabControl()
		{
			InitializeComponent();
			var childControl = new BankOperationControl { Dock = DockStyle.Fill };
			tabControl1.TabPages[0].Controls.Add(childControl);
			// Setting the scroll minimum to the child's minimum size makes the page show scroll
			// bars rather than squeeze the docked child below that size.
			tabControl1.TabPages[0].AutoScrollMinSize = childControl.MinimumSize;
			// The control, the tab control and the first page all take the child's background
			// color, so no differing color shows around the child.
			BackColor = childControl.BackColor;
			tabControl1.BackColor = childControl.BackColor;
			tabControl1.TabPages[0].BackColor = childControl.BackColor;

			// Copying these four help settings from the child to the tab control lets help
			// requested on the tab strip show the same topic as the child.
			childControl.HelpProvider.SetHelpNavigator(tabControl1, childControl.HelpProvider.GetHelpNavigator(childControl));
			childControl.HelpProvider.SetHelpKeyword(tabControl1, childControl.HelpProvider.GetHelpKeyword(childControl));
			childControl.HelpProvider.SetHelpString(tabControl1, childControl.HelpProvider.GetHelpString(childControl));
			childControl.HelpProvider.SetShowHelp(tabControl1, childControl.HelpProvider.GetShowHelp(childControl));

			var docSubDocsTabPage = new TabPage(DisplayResource.PageLinkedDocs);
			var docSubDocsControl = new PageDocSubDocsControlReadonly {Dock = DockStyle.Fill};
			docSubDocsControl.CheckDocumentOperationPermissions += DocumentsSystemServiceProvider.PerformPermissionsCheck;
			docSubDocsControl.AllowDocumentTypeOnSubdocumentList += DocumentsSystemManager.CheckDocumentTypeAuthorization;
			docSubDocsTabPage.Controls.Add(docSubDocsControl);
			tabControl1.TabPages.Add(docSubDocsTabPage);

			var historyTabPage = new TabPage(DisplayResource.PageDocHistory);
			var docHistoryControl = new DocumentHistoryControl { Dock = DockStyle.Fill };
			historyTabPage.Controls.Add(docHistoryControl);
			tabControl1.TabPages.Add(historyTabPage);

			// The subjects page is created only for the CDNXL product line; elsewhere the appended
			// pages end with history.
			if (FConfig.ConfigurationProductLine == EConfigurationProductLine.CDNXL)
			{
				var subjectsTabPage = new TabPage(DisplayResource.PageSubjects);
				var subjectsControl = new PageDocSubjectsControl { Dock = DockStyle.Fill };
				subjectsTabPage.Controls.Add(subjectsControl);
				subjectsControl.CheckDocumentOperationPermissions +=
					DocumentsSystemServiceProvider.PerformPermissionsCheck;
				tabControl1.TabPages.Add(subjectsTabPage);
			}
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			AutoScaleMode = AutoScaleMode.Font;
		}
	}

	public class PageDocSubDocsControlReadonly : PageDocSubDocsControl
	{
		public PageDocSubDocsControlReadonly() : base(false)
		{
			// Each instance installs its actions once, here; ActionList creates a new open action
			// and a new handler on every call.
			this.InitializeActions(this.ActionList());
		}

		public IListedDetailedElementTypeAction[] ActionList()
		{
			var subDocOpenAction = new SubDocOpenAction();
			// Previewing an element from the list is forwarded to this control's PreviewDocument.
			subDocOpenAction.PreviewElement += element =>
			{
				PreviewDocument(element);
			};

			return new IListedDetailedElementTypeAction[] { subDocOpenAction };
		}
	}
}
