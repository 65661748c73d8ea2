/*
 * A WinForms base control that edits a bank document through a BindingSource and shows validation
 * results on its DevExpress editors. After the first load, every editor returned by GetEditors
 * gets two handlers. Edit-value changes mark the document as changed and raise DocumentChanged
 * once. Validating runs ValidateDataAndSetErrorsOnEditors, which calls the overridable
 * ValidateDocument and places its property-named errors and warnings on the editors whose bindings
 * name that property. IsDocumentChanged is the shared latch: the Document setter suppresses change
 * tracking, and SetDocumentUnchanged resets the latch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PrilaDex.Documents;
using DevExpress.XtraEditors;
using Lorvomex.Common.Defs;
using DevExpress.XtraEditors.DXErrorProvider;
using System.ComponentModel;

namespace PrilaDex.BankTransfer.UI
{
    public class BankDocumentControl : BaseUserControl, IDocumentControl, IDocumentCreateControl
    {
        /// <summary>
        /// Its DataSource is the edited document; the designer sets it to the BankDocument type
        /// until a real document is assigned through Document.
        /// </summary>
        protected System.Windows.Forms.BindingSource bindingSource;
        protected DXErrorProvider errorProvider;
        /// <summary>
        /// True only while the Document setter swaps the data source, so the edit-value changes
        /// caused by rebinding are not counted as user edits in OnDocumentChanged.
        /// </summary>
        protected bool InternalDataSourceSetting = false;

        public BankDocumentControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Handlers are attached here rather than in the constructor because the base constructor
        /// runs before a derived control creates its editors; each further call would attach them
        /// again.
        /// </summary>
        protected override void OnFirstLoad()
        {
            base.OnFirstLoad();
            this.AttachHandlersToEditorsEvents();
        }

        public virtual Control NewDocumentControl
        {
            get { return this; }
        } 

        #region IDocumentControl Members
        public void PreselectSubject(IDocumentSubject documentSubject, bool lockChange)
        {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual IDocument Document
        {
            // Returns null while the data source is still the designer's type, or anything else
            // that does not implement IDocument.
            get { return bindingSource.DataSource as IDocument; }
            set
            {
                // The finally block resets the flag even if rebinding throws, so change tracking
                // is not left switched off.
                try
                {
                    InternalDataSourceSetting = true;
                    bindingSource.DataSource = value;
                }
                finally
                {
                    InternalDataSourceSetting = false;
                }
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual Control DocumentControl
        {
            get { return this; }
        }
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;
        /// <summary>
        /// Clears the latch so the next edit raises DocumentChanged again, and recomputes Editable
        /// from MayEdit.
        /// </summary>
        public virtual void SetDocumentUnchanged()
        {
            this.IsDocumentChanged = false;
            this.Editable = this.MayEdit();
        }
        public virtual System.Drawing.Size MinimalRequiredSize
        {
            get
            {
                // A fixed size, whatever editors a derived control adds.
                return new System.Drawing.Size(900, 350);
            }
        }

        protected void AttachHandlersToEditorsEvents()
        {
            List<BaseEdit> listOfEditors = GetEditors(this.Controls);
            foreach (BaseEdit be in listOfEditors)
            {
                be.EditValueChanged += OnDocumentChanged;
                be.Validating += Editor_Validating;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDocumentChanged
        {
            get;
            set;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDocumentNew
        {
            get;
            set;
        }

        /// <summary>
        /// Raises DocumentChanged only for the first edit since the latch was last cleared; later
        /// edits find IsDocumentChanged already true. Edits made while no document is bound are
        /// ignored.
        /// </summary>
        private void OnDocumentChanged(object sender, EventArgs e)
        {
            if (InternalDataSourceSetting) return;
            if (Document != null)
            {
                if (!IsDocumentChanged)
                {
                    IsDocumentChanged = true;
                    if (DocumentChanged != null)
                    {
                        DocumentChanged(this, new DocumentChangedEventArgs(Document));
                    }

                }
            }
        }

        /// <summary>
        /// Runs when the whole control validates; the sender is this control, so every editor with
        /// a matching error or warning is marked.
        /// </summary>
        private void Control_Validating(object sender, CancelEventArgs e)
        {
            EVRIVIKCancelEventArgs evrivikCancelEventArgs = new EVRIVIKCancelEventArgs();
            this.ValidateDataAndSetErrorsOnEditors(sender, evrivikCancelEventArgs);
            e.Cancel = evrivikCancelEventArgs.Cancel;
        }
        /// <summary>
        /// Runs for a single editor; the sender is that editor, so only its own messages are set or
        /// cleared.
        /// </summary>
        private void Editor_Validating(object sender, CancelEventArgs e)
        {
            EVRIVIKCancelEventArgs evrivikCancelEventArgs = new EVRIVIKCancelEventArgs();
            this.ValidateDataAndSetErrorsOnEditors(sender, evrivikCancelEventArgs);
            e.Cancel = evrivikCancelEventArgs.Cancel;
        }

        /// <summary>
        /// The base version returns an empty result, so no editor gets a message; overrides return
        /// ObjectValidationException errors and ObjectValidationWarning warnings keyed by property
        /// name.
        /// </summary>
        protected virtual IResult ValidateDocument()
        {
            return Lorvomex.Common.Defs.CResult.New("");
        }

        protected bool ValidateDataAndSetErrorsOnEditors(object sender, EVRIVIKCancelEventArgs e)
        {
            // With nothing edited, all editor messages are removed and validation passes without
            // calling ValidateDocument.
            if (IsDocumentChanged == false)
            {
                errorProvider.ClearErrors();
                return true;
            }
            IResult result = this.ValidateDocument();
            // A null result is treated as one with no errors or warnings.
            if (result == null) result = new CResult("");

            Lorvomex.Common.Defs.ObjectValidationException[] ovets = result.GetErrors<Lorvomex.Common.Defs.ObjectValidationException>(true);
            EVRIVIKWarning[] ovetws = result.GetWarnings(true, new System.Type[] { typeof(Lorvomex.Common.Defs.ObjectValidationWarning) });

            List<BaseEdit> listOfEditors = this.GetEditors(this.Controls);
            foreach (BaseEdit be in listOfEditors)
            {
                bool errorSet = false;
                bool warningSet = false;
                foreach (System.Windows.Forms.Binding b in be.DataBindings)
                {
                    // Refreshes the editor from the data source before matching, so it shows the
                    // value the document currently holds.
                    b.ReadValue();

                    foreach (Lorvomex.Common.Defs.ObjectValidationException ovet in ovets)
                    {
                        // An error matches when its PropertyName equals either the binding's field
                        // or its full member path; for a member Recipient.Account, both Account
                        // and Recipient.Account match.
                        if (
                            String.Equals(b.BindingMemberInfo.BindingField, ovet.PropertyName) ||
                            String.Equals(b.BindingMemberInfo.BindingMember, ovet.PropertyName))
                        {
                            if (sender == be)
                            {
                                errorProvider.SetError(be, ovet.Message);
                                if (sender == this)
                                {
                                    e.CancelEvent(ovet.Message);
                                }
                                errorSet = true;
                            }
                            else if (sender == this)
                            {
                                errorProvider.SetError(be, ovet.Message);
                                errorProvider.SetErrorType(be, ErrorType.Default);
                                errorSet = true;
                            }
                        }
                    }

                    // errorSet persists across all bindings of one editor, so once an error is
                    // found, warnings are skipped for that editor's later bindings.
                    if (errorSet == false)
                    {

                        foreach (EVRIVIKWarning ovetw in ovetws)
                        {
                            Lorvomex.Common.Defs.ObjectValidationWarning ov = (Lorvomex.Common.Defs.ObjectValidationWarning)ovetw;
                            // Warnings are matched on the binding field only, not on the full
                            // member path.
                            if (String.Equals(b.BindingMemberInfo.BindingField, ov.PropertyName))
                            {
                                if (sender == be ||
                                   sender == this)
                                {
                                    errorProvider.SetError(be, ov.Message);
                                    errorProvider.SetErrorType(be, ErrorType.Warning);
                                    warningSet = true;
                                }
                            }
                        }
                    }

                }
                // Old text is cleared only when this editor or the whole control is being
                // validated, so validating one editor leaves the other editors' messages in place.
                if (!errorSet && !warningSet)
                {
                    if (!string.IsNullOrEmpty(errorProvider.GetError(be)) && (sender == be || sender == this))
                        errorProvider.SetError(be, string.Empty);
                }
            }
            return e.Cancel == false;
        }

        /// <summary>
        /// Unlike OnDocumentChanged, this raises DocumentChanged even when the document is already
        /// marked changed or a data source is being set.
        /// </summary>
        public void ForceDocumentChanged()
        {
            IsDocumentChanged = true;
            if (DocumentChanged != null) DocumentChanged(this, new DocumentChangedEventArgs(Document));
        }

        /// <summary>
        /// A false result from Validate, or any exception it throws, is collected into the returned
        /// result instead of propagating, so callers check the result before saving.
        /// </summary>
        public virtual IResult SavingValidate()
        {
            CResult ret = new CResult("SavingValidate");
            try
            {
                if (!this.Validate())
                {
                    ret.Add(new Exception("Dokument zawiera błędy"));
                }
            }
            catch (Exception e)
            {
                ret.Add(e);
            }
            return ret;
        }
        #endregion

        #region Component Designer generated code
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
            // Disposes the designer container, which owns the binding source and the error
            // provider.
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
            this.components = new System.ComponentModel.Container();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSource = typeof(PrilaDex.BankTransfer.Service.BankDocument);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // BankDocumentControl
            // 
            this.LookAndFeel.SkinName = "Lilian";
            this.Name = "BankDocumentControl";
            this.Size = new System.Drawing.Size(162, 152);
            this.Validating += new System.ComponentModel.CancelEventHandler(this.Control_Validating);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        /// <summary>
        /// Explicit interface implementation that forwards to the base Validate, the same call
        /// SavingValidate makes.
        /// </summary>
        bool IDocumentCreateControl.Validate()
        {
            return base.Validate();
        }

    }
}
