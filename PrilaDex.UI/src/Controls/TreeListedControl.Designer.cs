using System.Windows.Forms;

namespace PrilaDex.UI.Controls
   {
   partial class TreeListedControl
      {
      /// <summary> 
      /// Wymagana zmienna projektanta.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Wyczyść wszystkie używane zasoby.
      /// </summary>
      /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz, jeżeli nie.</param>
      protected override void Dispose(bool disposing)
         {
         if (disposing && (components != null))
            {
            components.Dispose();
            }
         base.Dispose(disposing);
         }

      #region Kod generowany przez Projektanta składników

      /// <summary> 
      /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
      /// jej zawartości w edytorze kodu.
      /// </summary>
      private void InitializeComponent()
         {
         this.scMain = new System.Windows.Forms.SplitContainer();
         this.pnlNavigation = new System.Windows.Forms.Panel();
         this.ctrlTree = new PrilaDex.UI.Controls.ListedDetailedElementTypeTree();
         this.pnlRight = new System.Windows.Forms.Panel();
         this.ctrlListed = new PrilaDex.UI.Controls.Listed();
         this.scMain.Panel1.SuspendLayout();
         this.scMain.Panel2.SuspendLayout();
         this.scMain.SuspendLayout();
         this.pnlNavigation.SuspendLayout();
         this.pnlRight.SuspendLayout();
         this.SuspendLayout();
         // 
         // scMain
         // 
         this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
         this.scMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
         this.scMain.Location = new System.Drawing.Point(0, 0);
         this.scMain.Name = "scMain";
         // 
         // scMain.Panel1
         // 
         this.scMain.Panel1.Controls.Add(this.pnlNavigation);
         this.scMain.Panel1.Padding = new System.Windows.Forms.Padding(4, 4, 0, 4);
         this.scMain.Panel1MinSize = 64;
         // 
         // scMain.Panel2
         // 
         this.scMain.Panel2.Controls.Add(this.pnlRight);
         this.scMain.Panel2.Padding = new System.Windows.Forms.Padding(0, 4, 4, 4);
         this.scMain.Panel2MinSize = 0;
         this.scMain.Size = new System.Drawing.Size(875, 524);
         this.scMain.SplitterDistance = 220;
         this.scMain.TabIndex = 3;
         // 
         // pnlNavigation
         // 
         this.pnlNavigation.BackColor = System.Drawing.SystemColors.Control;
         this.pnlNavigation.Controls.Add(this.ctrlTree);
         this.pnlNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
         this.pnlNavigation.Location = new System.Drawing.Point(4, 4);
         this.pnlNavigation.Margin = new System.Windows.Forms.Padding(0);
         this.pnlNavigation.Name = "pnlNavigation";
         this.pnlNavigation.Padding = new System.Windows.Forms.Padding(1);
         this.pnlNavigation.Size = new System.Drawing.Size(216, 516);
         this.pnlNavigation.TabIndex = 1;
         // 
         // ctrlTree
         // 
         this.ctrlTree.Dock = System.Windows.Forms.DockStyle.Fill;
         this.ctrlTree.Location = new System.Drawing.Point(1, 1);
         this.ctrlTree.Name = "ctrlTree";
         this.ctrlTree.Padding = new System.Windows.Forms.Padding(1);
         this.ctrlTree.Size = new System.Drawing.Size(214, 514);
         this.ctrlTree.TabIndex = 1;
         this.ctrlTree.Selecting += new PrilaDex.UI.NotifyEventHandler<System.ComponentModel.CancelEventArgs>(this.ctrlTree_Selecting);
         this.ctrlTree.Selected += new PrilaDex.UI.NotifyEventHandler(this.ctrlTree_Selected);
         // 
         // pnlRight
         // 
         this.pnlRight.BackColor = System.Drawing.Color.Transparent;
         this.pnlRight.Controls.Add(this.ctrlListed);
         this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
         this.pnlRight.Location = new System.Drawing.Point(0, 4);
         this.pnlRight.Name = "pnlRight";
         this.pnlRight.Size = new System.Drawing.Size(647, 516);
         this.pnlRight.TabIndex = 0;
         // 
         // ctrlListed
         // 
         this.ctrlListed.Dock = System.Windows.Forms.DockStyle.Fill;
         this.ctrlListed.Location = new System.Drawing.Point(0, 0);
         this.ctrlListed.Margin = new System.Windows.Forms.Padding(0);
         this.ctrlListed.Name = "ctrlListed";
         this.ctrlListed.Size = new System.Drawing.Size(647, 516);
         this.ctrlListed.TabIndex = 1;
         this.ctrlListed.DoubleClickSelection += new PrilaDex.UI.NotifyEventHandler<PrilaDex.UI.ListedEventArgs>(this.ctrlListed_DoubleClickSelection);
         // 
         // TreeListedControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.scMain);
         this.Name = "TreeListedControl";
         this.Size = new System.Drawing.Size(875, 524);
         this.scMain.Panel1.ResumeLayout(false);
         this.scMain.Panel2.ResumeLayout(false);
         this.scMain.ResumeLayout(false);
         this.pnlNavigation.ResumeLayout(false);
         this.pnlRight.ResumeLayout(false);
         this.ResumeLayout(false);

         }

      #endregion

      private SplitContainer scMain;
      private Panel pnlNavigation;
      private ListedDetailedElementTypeTree ctrlTree;
      private Panel pnlRight;
      private Listed ctrlListed;
      }
   }
