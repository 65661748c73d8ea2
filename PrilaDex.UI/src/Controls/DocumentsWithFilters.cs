/*
 * Lays out a document tree above a filter navigation panel in a horizontal split and exposes both,
 * so a host can wire the filters to the tree. At design size the tree pane takes 286 of 423 pixels
 * and the filters fill the rest. SetLDETNavigationPoint only forwards an element identifier to the
 * tree and returns the tree's result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrilaDex.Common;
using Lorvomex.Common.Users.UI;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using PrilaDex.UI.Presentation;

namespace PrilaDex.UI.Controls
{
    /// <summary>
    /// Udostępnia kontrolkę, która pozwala na filtrowanie wyświetlanej listy dokumentów
    /// </summary>
    public class DocumentsWithFilters : UserControl
    {
        public DocumentsWithFilters()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Obiekt implementujący interfejs IListedDetailedTree zawierający drzewo wyświetlające listę dokumentów
        /// </summary>
        public ListedDetailedSimpleElementTypeTree ListedDetailedElementTree
        { get { return detailedElementTree; } }

        /// <summary>
        /// Obiekt implementujący interfejs IFiltersNavigation zawierający nawigację dla filtrów
        /// </summary>
        public FilterNavigation FiltersNavigation
        { get { return filterNavigation; } }

        /// <summary>
        /// Ustawia punkt nawigacji na podstawie identyfikatora elementu
        /// </summary>
        public IResult SetLDETNavigationPoint(Guid navigationElementIdentifier)
        {
            return detailedElementTree.SetNavigationPoint(navigationElementIdentifier);
        }

        #region components

        private System.Windows.Forms.SplitContainer spMain;
        private Panel panel1;
        /// <summary>
        /// Both are exposed read-only through the properties above; the instances are created only
        /// in InitializeComponent.
        /// </summary>
        private FilterNavigation filterNavigation;
        private ListedDetailedSimpleElementTypeTree detailedElementTree;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panel1MinSize and Panel2MinSize of zero let the splitter shrink either pane away
        /// entirely.
        /// </summary>
        private void InitializeComponent()
        {
            this.spMain = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.detailedElementTree = new ListedDetailedSimpleElementTypeTree();
            this.filterNavigation = new FilterNavigation();
            ((System.ComponentModel.ISupportInitialize)(this.spMain)).BeginInit();
            this.spMain.Panel1.SuspendLayout();
            this.spMain.Panel2.SuspendLayout();
            this.spMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // spMain
            // 
            this.spMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spMain.Location = new System.Drawing.Point(0, 0);
            this.spMain.Name = "spMain";
            this.spMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.spMain.Panel1.Controls.Add(this.panel1);
            this.spMain.Panel1MinSize = 0;
            this.spMain.Panel2.Controls.Add(this.filterNavigation);
            this.spMain.Panel2MinSize = 0;
            this.spMain.Size = new System.Drawing.Size(191, 423);
            this.spMain.SplitterDistance = 286;
            this.spMain.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.detailedElementTree);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(191, 286);
            this.panel1.TabIndex = 0;
            // 
            // detailedElementTree
            // 
            this.detailedElementTree.BackColor = System.Drawing.SystemColors.Control;
            this.detailedElementTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailedElementTree.ForeColor = System.Drawing.Color.FromArgb(192, 64, 0);
            this.detailedElementTree.Location = new System.Drawing.Point(0, 0);
            this.detailedElementTree.Margin = new System.Windows.Forms.Padding(4);
            this.detailedElementTree.Name = "detailedElementTree";
            this.detailedElementTree.Padding = new System.Windows.Forms.Padding(1);
            this.detailedElementTree.Size = new System.Drawing.Size(191, 286);
            this.detailedElementTree.TabIndex = 0;
            // 
            // filterNavigation
            // 
            this.filterNavigation.AutoSize = true;
            this.filterNavigation.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.filterNavigation.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.filterNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filterNavigation.Location = new System.Drawing.Point(0, 0);
            this.filterNavigation.Margin = new System.Windows.Forms.Padding(4);
            this.filterNavigation.Name = "filterNavigation";
            this.filterNavigation.Padding = new System.Windows.Forms.Padding(1);
            this.filterNavigation.Size = new System.Drawing.Size(191, 133);
            this.filterNavigation.TabIndex = 2;
            // 
            // DocumentsWithFilters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.spMain);
            this.MinimumSize = new System.Drawing.Size(50, 50);
            this.Name = "DocumentsWithFilters";
            this.Size = new System.Drawing.Size(191, 423);
            this.spMain.Panel1.ResumeLayout(false);
            this.spMain.Panel1.PerformLayout();
            this.spMain.Panel2.ResumeLayout(false);
            this.spMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spMain)).EndInit();
            this.spMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
