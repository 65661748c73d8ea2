/*
 * Shows message boxes through a modal dialog that hosts a DaltedorMessageBoxControl, and installs
 * that dialog as the program's default message display. The static constructor subscribes to
 * FCommonServer.SessionOpened. When a session opens, the handler attaches display handlers to
 * UserInteraction and DaltedorMessageBox if no handler is reported as set. Each request builds a
 * fresh form, runs DefaultShow, copies checkbox state back to the caller and disposes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls.Controls;

using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Lorvomex.Common.UI.Controls
{
    // MessageBox used in UI Applications
    public class DaltedorMessageBoxForm : Lorvomex.Common.UI.Controls.Controls.DaltedorMessageBoxGeneralForm
    {
        private System.ComponentModel.IContainer components;

        // Used for UserInteraction
        private DaltedorMessageBoxControl daltedorMessageBoxControl1;

        #region Constructor, FormLoad, etc

        static DaltedorMessageBoxForm()
        {
            // The static constructor runs once, so this subscription is made once and stays for
            // the life of the process.
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
        }

        /// <summary>
        /// Calling this forces the static constructor to run; it has to run before SessionOpened
        /// fires, or the handlers are never attached.
        /// </summary>
        static public void StaticConstruct()
        {
            // Here only to make sure the static contructor is called
        }

        // dependency injection for UserInteraction functions:
        static private void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            // A handler already set elsewhere is left in place; this form's handler is added only
            // when none is reported.
            if (!UserInteraction.IsShowMessageHandlerSet)
            {
                UserInteraction.ShowMessageHandler += UserInteraction_ShowMessageHandler;
            }

            if (!DaltedorMessageBox.CustomShowWithUIHandlerSet)
            {
                DaltedorMessageBox.ShowWithUIHandler +=
                    DefaultShowWithUI;
            }
        }

        internal DaltedorMessageBoxForm()
            : base()
        {
            InitializeComponent();
        }
                
        #endregion        

        #region Delegate negotiation

        private static InteractionResult UserInteraction_ShowMessageHandler(
                object owner,
                string message,
                string title,
                PossibleInteractions possibleInteractions,
                InteractionType interactionType,
                DefaultInteraction defaultInteraction)
        {
            // The casts map the interaction enums onto the WinForms enums by numeric value, so
            // their values must line up.
            return (InteractionResult)DefaultShowWithUI(
                owner as IWin32Window, message, title, (MessageBoxButtons)possibleInteractions,
                (MessageBoxIcon)interactionType, (MessageBoxDefaultButton)defaultInteraction, MessageBoxOptions.DefaultDesktopOnly,
                CheckBoxOptions.Empty);
        }

        private static DialogResult DefaultShowWithUI(
            IWin32Window owner,
            string message,
            string title,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            MessageBoxDefaultButton defaultbutton,
            MessageBoxOptions options,
            CheckBoxOptions checkOptions
            )
        {
            using (DaltedorMessageBoxForm dlg = new DaltedorMessageBoxForm())
            {
                // The designer-created control is handed to the inherited MessageBoxControl
                // property before DefaultShow uses the form.
                dlg.MessageBoxControl = dlg.daltedorMessageBoxControl1;

                DialogResult ret = dlg.DefaultShow(owner, message, title, buttons, icon, defaultbutton, options, checkOptions);

                // Checked is copied only when a checkbox was requested, and it is read before the
                // using block disposes the dialog.
                if (checkOptions != null && checkOptions.ShowCheckBox)
                {
                    checkOptions.Checked = dlg.Checked;
                }

                return ret;
            }
        }

        #endregion
               

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion        

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.daltedorMessageBoxControl1 = new Lorvomex.Common.UI.Controls.DaltedorMessageBoxControl();
            this.SuspendLayout();
            // 
            // daltedorMessageBoxControl1
            // 
            this.daltedorMessageBoxControl1.AutoSize = true;
            this.daltedorMessageBoxControl1.ChangesCancelStyle =
                Lorvomex.Common.UI.Controls.ChangesCancelConfirmationStyle.AskForSaveDataAndProceed;
            this.daltedorMessageBoxControl1.DataSupplier = null;
            this.daltedorMessageBoxControl1.Label = "Label not set";
            this.daltedorMessageBoxControl1.Location = new System.Drawing.Point(0, 0);
            this.daltedorMessageBoxControl1.Name = "daltedorMessageBoxControl1";
            this.daltedorMessageBoxControl1.ParentUI = null;
            this.daltedorMessageBoxControl1.PreferredSize = new System.Drawing.Size(0, 0);
            this.daltedorMessageBoxControl1.Size = new System.Drawing.Size(258, 99);
            this.daltedorMessageBoxControl1.TabIndex = 0;
            this.daltedorMessageBoxControl1.Verbose = true;
            // 
            // DaltedorMessageBoxForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(289, 135);
            this.Controls.Add(this.daltedorMessageBoxControl1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DaltedorMessageBox";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
