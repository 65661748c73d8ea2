using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using PrilaDex.UI;
using PrilaDex.UI.Controls;
using PrilaDex.Documents;
using PrilaDex.UI.UserControls.SystemTools;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Defs;
using PrilaDex.DocumentsSystem.Services;
using PrilaDex.DocumentsSystem.UI;
using PrilaDex.BankTransfer.Service;
using PrilaDex.DocumentsSystem.UI.Controls;
using PrilaDex.Subjects.Interfaces;

namespace PrilaDex.BankTransfer.UI {
    /// <summary>
    ///  Const Help...
    /// </summary>
    [DaltedorHelpSettingsAttribute(HelpKeyWord = "160061")]
    public class StatementOperationsControl : BaseUserControl, IDocumentControl 
    {
        /// <summary>
        /// Listed
        /// </summary>
        private PrilaDex.UI.Controls.Listed listed1;
        private bool wasShown = false;
        private StatementOperationsFilter filter = null;
        private StatementOperationsElementType documentType = new StatementOperationsElementType();
        
        #region Members

        /// <summary>
        /// Wymagane przez projektanta zmienne.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor, initializes components controls.
        /// </summary>
        public StatementOperationsControl () : base () {
            InitializeComponent ();

            this.VisibleChanged += new EventHandler(visibleChanged);
            
            listed1.DoubleClickSelection += new NotifyEventHandler<ListedEventArgs>(listed_DoubleClickSelection);
        }

        private void listed_DoubleClickSelection(PrilaDex.UI.ListedEventArgs source) {
            BankOperationDocument doc;
            CResult.Verify(FBankOperations.GetBankOperation(new CIdentifier(source.Element.Identifier), out doc));
            if (doc != null) {
                DocumentPanelControl control = DocumentsUIManager.GetDocumentControl(doc);

                if (control != null) {
                    string title = doc.ToString();
                    if ((doc.DocumentsType != null) && (!string.IsNullOrEmpty(doc.DocumentsType.Name))) title = doc.DocumentsType.Name;
                    DetailedWindowManagement.ShowAndRegisterDetailForm(control, "Szczegóły: " + title, this);
                }

            }
        }

        private void visibleChanged(object sender, EventArgs e) {
            if (this.Visible && (StatementDocument != null) && (!wasShown)) {
                wasShown = true;
                List<IListedDetailedElementFeatureGroupValue> filters = new List<IListedDetailedElementFeatureGroupValue>();
                if (filter == null) {
                    filter = new StatementOperationsFilter();
                    filters.Add(new BaseListedDetailedElementFeatureFilterGroup(true, filter));
                    listed1.InitializeByType(documentType, filters, true, false, false, false, false, false, false, false, false);
                }
                else listed1.RefreshData();
            }
            
        }

        public Size MinimalRequiredSize {
            get { return new Size(600, 250); }
        }

        public IDocument Document {
            get { return StatementDocument; }
            set {
                if (value is BankStatementDocument) {
                    StatementDocument = value as BankStatementDocument;
                }
            }
        }

        public BankStatementDocument StatementDocument {
            get { return documentType.StatementDocument; }
            set {
                if (documentType.StatementDocument != value) {
                    bool isFirstRead = documentType.StatementDocument == null;
                    documentType.StatementDocument = value;
                    wasShown = false;
                    if ((this.Visible) || isFirstRead) {
                        wasShown = true;
                        List<IListedDetailedElementFeatureGroupValue> filters = new List<IListedDetailedElementFeatureGroupValue>();

                        if (filter == null) {
                            filter = new StatementOperationsFilter();
                            filters.Add(new BaseListedDetailedElementFeatureFilterGroup(true, filter));
                            listed1.InitializeByType(documentType, filters,true, true, false);
                        }
                        else{
                            listed1.RefreshData();
                        }
                    }
                }

            }
        }
        
        public Control DocumentControl {
            get {
                return this;
            }
        }

        /// <summary>
        /// Informuje o zmianie danych na kontrolce.
        /// </summary>
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;

        public void SetDocumentUnchanged () {
          
        }

        public void ForceDocumentChanged() {            
            if (DocumentChanged != null)
                DocumentChanged(this, new DocumentChangedEventArgs(Document));
        }

        /// <summary>
        /// Funkcja weryfikuje zawartość kontrolki. Jeżeli błędna, zwraca False i
        /// zaznacza na czerwono odpowiedni kontrolkę.
        /// </summary>
        public IResult SavingValidate () {
            CResult result = new CResult("SavingValidate");
            try
            {
                if (!base.Validate())
                {
                    result.Add(new Exception("Dokument zawiera błędy"));
                }
            } catch (Exception exc) {
                result.Add(exc);
            }

            return result;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Metoda generowana przez kreator.
        /// </summary>
        private void InitializeComponent() {
            this.listed1 = new PrilaDex.UI.Controls.Listed();
            this.SuspendLayout();
            // 
            // listed1
            // 
            this.listed1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listed1.Location = new System.Drawing.Point(0, 0);
            this.listed1.Margin = new System.Windows.Forms.Padding(0);
            this.listed1.Name = "listed1";
            this.listed1.Size = new System.Drawing.Size(810, 569);
            this.listed1.TabIndex = 0;
            // 
            // DocumentHistoryControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listed1);
            this.Name = "DocumentHistoryControl";
            this.Size = new System.Drawing.Size(810, 569);
            this.ResumeLayout(false);

        }
        #endregion
        
    }
}
