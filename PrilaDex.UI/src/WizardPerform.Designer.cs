namespace PrilaDex.UI
   {
   partial class WizardPerform
      {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
         {
         if (disposing && (components != null))
            {
            components.Dispose();
            }
         base.Dispose(disposing);
         }

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
         {
         this.grpMain = new System.Windows.Forms.GroupBox();
         this.lblFinished = new System.Windows.Forms.Label();
         this.progressMain = new System.Windows.Forms.ProgressBar();
         this.grpMain.SuspendLayout();
         this.SuspendLayout();
         // 
         // grpMain
         // 
         this.grpMain.Controls.Add(this.lblFinished);
         this.grpMain.Controls.Add(this.progressMain);
         this.grpMain.Dock = System.Windows.Forms.DockStyle.Fill;
         this.grpMain.Location = new System.Drawing.Point(0, 0);
         this.grpMain.Margin = new System.Windows.Forms.Padding(12);
         this.grpMain.Name = "grpMain";
         this.grpMain.Padding = new System.Windows.Forms.Padding(12);
         this.grpMain.Size = new System.Drawing.Size(546, 210);
         this.grpMain.TabIndex = 0;
         this.grpMain.TabStop = false;
         this.grpMain.Text = "groupBox1";
         // 
         // lblFinished
         // 
         this.lblFinished.AutoSize = true;
         this.lblFinished.Location = new System.Drawing.Point(15, 78);
         this.lblFinished.Name = "lblFinished";
         this.lblFinished.Size = new System.Drawing.Size(0, 13);
         this.lblFinished.TabIndex = 1;
         // 
         // progressMain
         // 
         this.progressMain.Dock = System.Windows.Forms.DockStyle.Top;
         this.progressMain.Location = new System.Drawing.Point(12, 25);
         this.progressMain.Name = "progressMain";
         this.progressMain.Size = new System.Drawing.Size(522, 23);
         this.progressMain.Style = System.Windows.Forms.ProgressBarStyle.Blocks;
         this.progressMain.TabIndex = 0;
         // 
         // WizardPerform
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.grpMain);
         this.Name = "WizardPerform";
         this.Size = new System.Drawing.Size(546, 210);
         this.grpMain.ResumeLayout(false);
         this.grpMain.PerformLayout();
         this.ResumeLayout(false);

         }

      #endregion

      private System.Windows.Forms.GroupBox grpMain;
      private System.Windows.Forms.Label lblFinished;
      private System.Windows.Forms.ProgressBar progressMain;
      }
   }
