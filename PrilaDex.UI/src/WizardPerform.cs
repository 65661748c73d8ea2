/*
 * Shows a wizard's perform step: it follows the static OperationProgressScope.ProgressChanged
 * event and shows the operation text on a 0–100 progress bar. The constructor subscribes,
 * ShowPerform shows a marquee until the first report, and FinishPerform unsubscribes, fills the
 * bar, notifies the optional details control and calls the single static finish handler once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lorvomex.Common.UI.Controls.Interfaces;
using Lorvomex.Common.Defs;

namespace PrilaDex.UI
   {
   public partial class WizardPerform : UserControl, IWizardPerformStep
      {

      /// <summary>
      /// Holds at most one handler: adding drops all existing ones first, and removing drops all
      /// whatever is passed.
      /// </summary>
      public static event NotifyEventHandler ShowInfoOnFinish
         {
         add
            {
            if (showInfoOnFinish != null)
               foreach (NotifyEventHandler item in showInfoOnFinish.GetInvocationList())
                  {
                  showInfoOnFinish -= item;
                  }
            showInfoOnFinish += value;
            }
         remove
            {
            if (showInfoOnFinish != null)
               foreach (NotifyEventHandler item in showInfoOnFinish.GetInvocationList())
                  {
                  showInfoOnFinish -= item;
                  }
            }
         }

      IWizardDetails ucDetails;
      private static NotifyEventHandler showInfoOnFinish;

      public WizardPerform()
         {
         InitializeComponent();
         progressMain.Minimum = 0;
         progressMain.Maximum = 100;
         progressMain.Step = 1;
         progressMain.Value = 0;
         // The static event keeps this instance reachable until finish unsubscribes.
         OperationProgressScope.ProgressChanged += _Progress;
         }
      
      public WizardPerform(IWizardDetails detailsCtrl)
         : this()
         {
         // Without a details control the step shows only the group box.
         if (detailsCtrl == null) return;
         ucDetails = detailsCtrl;
         this.Controls.Add(ucDetails.Control); 
         ucDetails.Control.Dock = DockStyle.Bottom;
         }


      private void _Progress(Object sender, Lorvomex.Common.Defs.ProgressChangedEventArgs args)
         {
         try
            {
            if (this.InvokeRequired)
               this.Invoke(new EventHandler<Lorvomex.Common.Defs.ProgressChangedEventArgs>(_Progress), new object[] { sender, args });
            else
               {
               // The first report replaces the marquee from ShowPerform with a real bar.
               if (progressMain.Style == ProgressBarStyle.Marquee)
                  progressMain.Style = ProgressBarStyle.Blocks;
               lblFinished.Text = args.Operation;
               // The label is updated before these checks. Reports above 100 or below the current
               // value are ignored, so the bar only moves forward: at 40, a report of 30 changes
               // just the text.
               if (progressMain.Maximum < args.Progress) return;
               if (progressMain.Value > args.Progress) return;
               progressMain.Value = args.Progress;
               }
            }
         catch (Exception ex)
            {
            throw (ex);
            }
         }

      
      #region IWizardPerformStep Members

      public void ShowPerform(string title)
         {
         grpMain.Text = title;
         lblFinished.Visible = true;
         progressMain.Style = ProgressBarStyle.Marquee;
         if (ucDetails != null)
            ucDetails.ShowPerform();
         }

      public void FinishPerform()
         {
         if (this.InvokeRequired) this.Invoke(new NotifyEventHandler(finish));
         else finish();
         }
      #endregion

      private void finish()
         {
         // Unsubscribing first keeps later reports from moving the filled bar.
         OperationProgressScope.ProgressChanged -= _Progress;

         lblFinished.Text = "Operacja zakończona.\r\n\r";
         lblFinished.Visible = true;
         progressMain.Value = progressMain.Maximum;
         progressMain.Style = ProgressBarStyle.Blocks;

         if (ucDetails != null)
            ucDetails.FinishPerform();
         if (showInfoOnFinish != null)
            {
            showInfoOnFinish();
            // The add accessor removes every handler before adding null, which clears the handler,
            // so it runs only once.
            ShowInfoOnFinish += null;
            }
         }

      #region IUIControl Members

      public Control GetControl()
      {
          return this;
      }

      #endregion
      }
   }
