/*
 * Options dialog that lists the option pages of configurable modules in a tree on the left and
 * shows the selected page in the panel on the right. On Load the tree is built: one root node per
 * module that implements IWinFormsConfigurableModule with non-null Options, and one child per
 * IOptionsItem whose Tag holds an OptionItem pairing the module with the item. Selecting a child
 * swaps its page control into the panel, while selecting a node without a Tag shows a prompt label
 * instead. Apply and Defaults act on the selected node; OK, Cancel and Defaults for all walk the
 * whole tree through PerformActionForAllNodes.
 */
namespace Lorvomex.Modules.Options
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using Lorvomex.Common.Defs;
	using Lorvomex.Common.UI.Controls;
	using Lorvomex.Common.UI.Controls.Interfaces;

	public class FormModulesOptions : DaltedorForm
	{
		/// <summary>
		/// Prompt shown in the panel when the selected node has no Tag; it is built in the
		/// constructor rather than in InitializeComponent and only attached on selection.
		/// </summary>
		private DaltedorLabel lblSelectNode;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private TreeView treeViewCategories;
		private DaltedorPanel panelOptionsControl;
		private DaltedorButton daltedorButtonOK;
		private DaltedorButton daltedorButtonCancel;
		private DaltedorButton daltedorButtonApply;
		private DaltedorButton daltedorButtonDefaultsForAll;
		private DaltedorButton daltedorButtonDefaults;
		private DaltedorPanel daltedorPanelMain;
		private DaltedorSplitter daltedorSplitter;

		private List<IModule> allModules;

		public FormModulesOptions(IEnumerable<IModule> allModules)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The modules are copied once, so the tree reflects the sequence as it was when the
			// form was constructed.
			this.allModules = new List<IModule>(allModules);

			this.lblSelectNode = new DaltedorLabel();
			this.lblSelectNode.Font = new System.Drawing.Font("Arial CE", 14, System.Drawing.FontStyle.Bold);
			this.lblSelectNode.AutoSize = false;
			this.lblSelectNode.Text = "Proszę wybrać element";
			this.lblSelectNode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lblSelectNode.BackColor = System.Drawing.Color.Transparent;				
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private TreeNode[] GetModulesNodes()
		{
			List<TreeNode> nodes = new List<TreeNode>();

			foreach (IModule module in allModules)
			{
                // Modules that are not IWinFormsConfigurableModule or have null Options get no
                // node at all; a module with an empty Options list still gets a root node with no
                // children.
                if (module is IWinFormsConfigurableModule configurableModule && configurableModule.Options != null)
				{				
					// Create normal node
					TreeNode moduleNode = new TreeNode(module.Name);

					// Fill in child nodes...
					foreach(IOptionsItem optionsItem in configurableModule.Options)
					{
						TreeNode node = new TreeNode(optionsItem.Title);
						node.Tag = new OptionItem(module, optionsItem);
						moduleNode.Nodes.Add(node);
					}

					nodes.Add(moduleNode);
				}
			}

			return nodes.ToArray();
		}

		private void BuildCategoryTree()
		{
			this.treeViewCategories.Nodes.Clear();
			this.treeViewCategories.Nodes.AddRange(this.GetModulesNodes());
		}

		private void FormModulesOptions_Load(object sender, System.EventArgs e)
		{
			this.BuildCategoryTree();
		}

		private void treeViewCategories_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			TreeNode selectedNode = this.treeViewCategories.SelectedNode;

			// Czyścimy to

			if (selectedNode != null && selectedNode.Tag != null)
			{
				OptionItem item = selectedNode.Tag as OptionItem;

				// An OptionItem with no item returns early and leaves the page shown so far in the
				// panel.
				if(item.Item == null)
					return;
			
				this.panelOptionsControl.SuspendLayout();

				try
				{
					// Clear detaches the previous page without disposing it, so it can be shown
					// again when its node is picked later.
					this.panelOptionsControl.Controls.Clear();
                
					// Podpinamy

					Control control = item.Item.Control.GetControl();

					if(control != null)
					{
						// A page reads its data as it becomes visible: it is added hidden and shown
						// in the panel, so VisibleChanged is raised for it.
						control.Visible = false;
						this.panelOptionsControl.Controls.Add(control);

						control.Dock = DockStyle.Fill;
						control.Visible = true;
					}
				}
				finally
				{
					// ResumeLayout(true) forces a layout pass so the newly docked page is sized at
					// once.
					this.panelOptionsControl.ResumeLayout(true);
				}
			}
			else
			{
				// Jeżeli nie to czyścimy to... i wyświetlimy prośbę

				this.panelOptionsControl.SuspendLayout();

				try
				{
					this.panelOptionsControl.Controls.Clear();
                
					this.panelOptionsControl.Controls.Add(this.lblSelectNode);

					this.lblSelectNode.Dock = DockStyle.Fill;
				}
				finally
				{
					this.panelOptionsControl.ResumeLayout(true);
				}
			}
		}

		private OptionItem ExtractOptionItem(TreeNode node)
		{
			// Root module nodes have a null Tag, so they yield null and the per-node actions skip
			// them.
			if(node == null || node.Tag == null)
				return null;

			return (node.Tag as OptionItem);
		}

		private void ApplyChangesOnNode(TreeNode node)
		{
			OptionItem item = this.ExtractOptionItem(node);

			if (item != null)
			{
				item.Item.ApplyChanges();
			}
		}

		private void CancelChangesOnNode(TreeNode node)
		{
			OptionItem item = this.ExtractOptionItem(node);

			if (item != null)
			{
				item.Item.CancelChanges();
			}
		}

		private void RestoreDefaultsOnNode(TreeNode node)
		{
			OptionItem item = this.ExtractOptionItem(node);

			if (item != null)
			{
				item.Item.RestoreDefaults();
			}
		}

		private void daltedorButtonApply_Click(object sender, System.EventArgs e)
		{
			// Acts only on the selected node; with a module node or nothing selected, nothing
			// happens.
			this.ApplyChangesOnNode(treeViewCategories.SelectedNode);
		}

		private void daltedorButtonDefaults_Click(object sender, System.EventArgs e)
		{
			this.RestoreDefaultsOnNode(treeViewCategories.SelectedNode);
		}

		
		private delegate void OnNodeAction(TreeNode node);
		
		/// <summary>
		/// Passes only the descendants of root to action, depth first with each node before its
		/// children. For module A with pages P1 and P2, action runs for P1 and then P2, never for
		/// A.
		/// </summary>
		private void GoRecursive(TreeNode root, OnNodeAction action)
		{
			foreach (TreeNode node in root.Nodes)
			{
				action(node);
				GoRecursive(node, action);
			}
		}

		private void PerformActionForAllNodes(OnNodeAction action)
		{
			foreach (TreeNode rootNode in this.treeViewCategories.Nodes)
			{
				GoRecursive(rootNode, action);
			}
		}
	
		private void daltedorButtonDefaultsForAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				// An exception from any page stops the walk at that node, so later pages are left
				// untouched, and the message is shown.
				PerformActionForAllNodes(new OnNodeAction(RestoreDefaultsOnNode));
			}
			catch (Exception ex)
			{	
				UserInteraction.ShowMessage(ex.Message);
			}
		}

		private void daltedorButtonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				PerformActionForAllNodes(new OnNodeAction(ApplyChangesOnNode));
				// DialogResult is set only after every page applied without an exception; if one
				// fails, the dialog stays open.
				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			catch (Exception ex)
			{	
				UserInteraction.ShowMessage(ex.Message);
			}		
		}

		private void daltedorButtonCancel_Click(object sender, System.EventArgs e)
		{	
			try
			{
				PerformActionForAllNodes(new OnNodeAction(CancelChangesOnNode));
			}
			catch (Exception ex)
			{	
				UserInteraction.ShowMessage(ex.Message);
			}
			// Set outside the try, so the dialog closes with Cancel even when cancelling a page
			// failed.
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.treeViewCategories = new System.Windows.Forms.TreeView();
			this.panelOptionsControl = new DaltedorPanel();
			this.daltedorButtonOK = new DaltedorButton();
			this.daltedorButtonCancel = new DaltedorButton();
			this.daltedorButtonApply = new DaltedorButton();
			this.daltedorButtonDefaultsForAll = new DaltedorButton();
			this.daltedorButtonDefaults = new DaltedorButton();
			this.daltedorPanelMain = new DaltedorPanel();
			this.daltedorSplitter = new DaltedorSplitter();
			this.daltedorPanelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// treeViewCategories
			// 
			this.treeViewCategories.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeViewCategories.Location = new System.Drawing.Point(0, 0);
			this.treeViewCategories.Name = "treeViewCategories";
			this.treeViewCategories.Size = new System.Drawing.Size(182, 338);
			this.treeViewCategories.TabIndex = 0;
			this.treeViewCategories.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCategories_AfterSelect);
			// 
			// panelOptionsControl
			// 
			this.panelOptionsControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOptionsControl.Location = new System.Drawing.Point(188, 0);
			this.panelOptionsControl.Name = "panelOptionsControl";
			this.panelOptionsControl.Size = new System.Drawing.Size(373, 338);
			this.panelOptionsControl.TabIndex = 1;
			// 
			// daltedorButtonOK
			// 
			this.daltedorButtonOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.daltedorButtonOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.daltedorButtonOK.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.daltedorButtonOK.InformAboutColorSchemeChange = true;
			this.daltedorButtonOK.Location = new System.Drawing.Point(336, 356);
			this.daltedorButtonOK.Name = "daltedorButtonOK";
			this.daltedorButtonOK.RotationState = 0;
			this.daltedorButtonOK.Shortcut = System.Windows.Forms.Keys.None;
			this.daltedorButtonOK.ShowFocusFrame = true;
			this.daltedorButtonOK.Size = new System.Drawing.Size(75, 31);
			this.daltedorButtonOK.TabIndex = 2;
			this.daltedorButtonOK.Text = "OK";
			this.daltedorButtonOK.ToolbarButton = false;
			this.daltedorButtonOK.UseVisualStyleBackColor = true;
			this.daltedorButtonOK.Click += new System.EventHandler(this.daltedorButtonOK_Click);
			// 
			// daltedorButtonCancel
			// 
			this.daltedorButtonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.daltedorButtonCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.daltedorButtonCancel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.daltedorButtonCancel.InformAboutColorSchemeChange = true;
			this.daltedorButtonCancel.Location = new System.Drawing.Point(417, 356);
			this.daltedorButtonCancel.Name = "daltedorButtonCancel";
			this.daltedorButtonCancel.RotationState = 0;
			this.daltedorButtonCancel.Shortcut = System.Windows.Forms.Keys.None;
			this.daltedorButtonCancel.ShowFocusFrame = true;
			this.daltedorButtonCancel.Size = new System.Drawing.Size(75, 31);
			this.daltedorButtonCancel.TabIndex = 3;
			this.daltedorButtonCancel.Text = "Anuluj";
			this.daltedorButtonCancel.ToolbarButton = false;
			this.daltedorButtonCancel.UseVisualStyleBackColor = true;
			this.daltedorButtonCancel.Click += new System.EventHandler(this.daltedorButtonCancel_Click);
			// 
			// daltedorButtonApply
			// 
			this.daltedorButtonApply.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.daltedorButtonApply.DialogResult = System.Windows.Forms.DialogResult.None;
			this.daltedorButtonApply.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.daltedorButtonApply.InformAboutColorSchemeChange = true;
			this.daltedorButtonApply.Location = new System.Drawing.Point(498, 356);
			this.daltedorButtonApply.Name = "daltedorButtonApply";
			this.daltedorButtonApply.RotationState = 0;
			this.daltedorButtonApply.Shortcut = System.Windows.Forms.Keys.None;
			this.daltedorButtonApply.ShowFocusFrame = true;
			this.daltedorButtonApply.Size = new System.Drawing.Size(75, 31);
			this.daltedorButtonApply.TabIndex = 4;
			this.daltedorButtonApply.Text = "Zastosuj";
			this.daltedorButtonApply.ToolbarButton = false;
			this.daltedorButtonApply.UseVisualStyleBackColor = true;
			this.daltedorButtonApply.Click += new System.EventHandler(this.daltedorButtonApply_Click);
			// 
			// daltedorButtonDefaultsForAll
			// 
			this.daltedorButtonDefaultsForAll.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.daltedorButtonDefaultsForAll.DialogResult = System.Windows.Forms.DialogResult.None;
			this.daltedorButtonDefaultsForAll.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.daltedorButtonDefaultsForAll.InformAboutColorSchemeChange = true;
			this.daltedorButtonDefaultsForAll.Location = new System.Drawing.Point(93, 356);
			this.daltedorButtonDefaultsForAll.Name = "daltedorButtonDefaultsForAll";
			this.daltedorButtonDefaultsForAll.RotationState = 0;
			this.daltedorButtonDefaultsForAll.Shortcut = System.Windows.Forms.Keys.None;
			this.daltedorButtonDefaultsForAll.ShowFocusFrame = true;
			this.daltedorButtonDefaultsForAll.Size = new System.Drawing.Size(152, 31);
			this.daltedorButtonDefaultsForAll.TabIndex = 6;
			this.daltedorButtonDefaultsForAll.Text = "Domyślne dla wszystkich";
			this.daltedorButtonDefaultsForAll.ToolbarButton = false;
			this.daltedorButtonDefaultsForAll.UseVisualStyleBackColor = true;
			this.daltedorButtonDefaultsForAll.Click += new System.EventHandler(this.daltedorButtonDefaultsForAll_Click);
			// 
			// daltedorButtonDefaults
			// 
			this.daltedorButtonDefaults.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.daltedorButtonDefaults.DialogResult = System.Windows.Forms.DialogResult.None;
			this.daltedorButtonDefaults.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
			this.daltedorButtonDefaults.InformAboutColorSchemeChange = true;
			this.daltedorButtonDefaults.Location = new System.Drawing.Point(12, 356);
			this.daltedorButtonDefaults.Name = "daltedorButtonDefaults";
			this.daltedorButtonDefaults.RotationState = 0;
			this.daltedorButtonDefaults.Shortcut = System.Windows.Forms.Keys.None;
			this.daltedorButtonDefaults.ShowFocusFrame = true;
			this.daltedorButtonDefaults.Size = new System.Drawing.Size(75, 31);
			this.daltedorButtonDefaults.TabIndex = 5;
			this.daltedorButtonDefaults.Text = "Domyślne";
			this.daltedorButtonDefaults.ToolbarButton = false;
			this.daltedorButtonDefaults.UseVisualStyleBackColor = true;
			this.daltedorButtonDefaults.Click += new System.EventHandler(this.daltedorButtonDefaults_Click);
			// 
			// daltedorPanelMain
			// 
			this.daltedorPanelMain.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
			this.daltedorPanelMain.Controls.Add(this.panelOptionsControl);
			this.daltedorPanelMain.Controls.Add(this.daltedorSplitter);
			this.daltedorPanelMain.Controls.Add(this.treeViewCategories);
			this.daltedorPanelMain.Location = new System.Drawing.Point(12, 12);
			this.daltedorPanelMain.Name = "daltedorPanelMain";
			this.daltedorPanelMain.Size = new System.Drawing.Size(561, 338);
			this.daltedorPanelMain.TabIndex = 7;
			// 
			// daltedorSplitter
			// 
			this.daltedorSplitter.Dock = System.Windows.Forms.DockStyle.Left;
			this.daltedorSplitter.Location = new System.Drawing.Point(182, 0);
			this.daltedorSplitter.MarkLength = 50;
			this.daltedorSplitter.Name = "daltedorSplitter";
			this.daltedorSplitter.Size = new System.Drawing.Size(6, 338);
			this.daltedorSplitter.TabIndex = 2;
			// 
			// FormModulesOptions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(585, 399);
			this.Controls.Add(this.daltedorPanelMain);
			this.Controls.Add(this.daltedorButtonDefaultsForAll);
			this.Controls.Add(this.daltedorButtonDefaults);
			this.Controls.Add(this.daltedorButtonApply);
			this.Controls.Add(this.daltedorButtonCancel);
			this.Controls.Add(this.daltedorButtonOK);
			this.MinimumSize = new System.Drawing.Size(511, 365);
			this.Name = "FormModulesOptions";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Ustawienia";
			this.Load += new System.EventHandler(this.FormModulesOptions_Load);
			this.daltedorPanelMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
