/*
 * Shows a bank statement's header summary (statement number, account number, period start and end
 * dates, opening and closing balances) as caption/value label pairs in a four-column, four-row
 * grid, and hosts that view as the first page of a tabbed document view. Assigning Document wraps
 * the statement in a BankStatementControlData adapter and makes it the data source of
 * bindingSourceExt. Each value label binds its Text to one adapter property, so data flows from
 * the document through the adapter to the labels on every assignment. The adapter reads the
 * statement's Header and Footer on each getter call and formats balances with a minus sign for
 * debits plus the currency. BankStatementTabControl builds the statement view, copies its colours
 * and help settings onto the tab strip, then appends operations, attachments and history pages.
 */
using PrilaDex.Documents;
using PrilaDex.UI;
using PrilaDex.UI.Controls;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.UI.Controls;


namespace PrilaDex.BankTransfer.UI
{
  [DaltedorHelpSettings(HelpKeyWord = "160060")]
  public class BankStatementControl : BankDocumentControl, IDocumentControl, IDocumentCreateControl
  {
    #region zmienne

    /// <summary>
    /// Holds whatever was last assigned, even a document of another type, and the getter hands it
    /// back unchanged.
    /// </summary>
    private IDocument document;
    /// <summary>
    /// Owns bindingSourceExt, which is created with this container, so disposing it in Dispose
    /// releases the binding source too.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    #region Pola

    private CustomTableLayout customTableLayout1;
    private DevExpress.XtraEditors.LabelControl labelStatemenNumber;
    private DevExpress.XtraEditors.LabelControl labelCloseBalanceData;
    private DevExpress.XtraEditors.LabelControl labelTo;
    private DevExpress.XtraEditors.LabelControl labelToData;
    private DevExpress.XtraEditors.LabelControl labelFrom;
    private DevExpress.XtraEditors.LabelControl labelCloseBalance;
    private DevExpress.XtraEditors.LabelControl labelFromData;
    private DevExpress.XtraEditors.LabelControl labelOpenBalanceData;
    private DevExpress.XtraEditors.LabelControl labelAccountNumber;
    private DevExpress.XtraEditors.LabelControl labelOpenBalance;
    private DevExpress.XtraEditors.LabelControl labelAccountNumberData;
    private DevExpress.XtraEditors.LabelControl labelStatemenNumberData;
    /// <summary>
    /// Its design-time DataSource is the adapter type, so the bindings resolve property names such
    /// as CloseBalance before any document is assigned.
    /// </summary>
    private BindingSource bindingSourceExt;
    #endregion //Pola

    #endregion //zmienne
    #region Konstruktory itd...

    public BankStatementControl()
    {
      // Must run before Document is set, because the setter writes to bindingSourceExt, which is
      // null until this call creates it.
      InitializeComponent();
    }

    #endregion //Konstruktory itd...

    #region IDocumentControl Members

    public override IDocument Document
    {
      // Returns the stored document, not the adapter the labels read from.
      get { return document; }
      set
      {
        document = value;
        // The "as" cast yields null for any document that is not a BankStatementDocument. The
        // wrapper accepts it, but every property getter then throws when the labels bind. The
        // labels bind to bindingSourceExt, so replacing this wrapper is what refreshes them. The
        // base bindingSource is not involved.
        bindingSourceExt.DataSource = new BankStatementControlData(value as global::PrilaDex.BankTransfer.Service.BankStatementDocument);
      }
    }



    #endregion

    /// <summary>
    /// Czyszczenie zasobów przy usuwaniu
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Owned components are released only on an explicit Dispose, not on the finalizer path.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      // Runs after the owned container is disposed, so base cleanup happens last.
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Metoda wymagana dla inicjalizacji projektanta
    /// - nie należy modyfikować jej zawartości w edytorze kodu.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.customTableLayout1 = new PrilaDex.UI.Controls.CustomTableLayout();
      this.labelCloseBalanceData = new DevExpress.XtraEditors.LabelControl();
      this.bindingSourceExt = new System.Windows.Forms.BindingSource(this.components);
      this.labelTo = new DevExpress.XtraEditors.LabelControl();
      this.labelToData = new DevExpress.XtraEditors.LabelControl();
      this.labelFrom = new DevExpress.XtraEditors.LabelControl();
      this.labelCloseBalance = new DevExpress.XtraEditors.LabelControl();
      this.labelFromData = new DevExpress.XtraEditors.LabelControl();
      this.labelOpenBalanceData = new DevExpress.XtraEditors.LabelControl();
      this.labelAccountNumber = new DevExpress.XtraEditors.LabelControl();
      this.labelStatemenNumber = new DevExpress.XtraEditors.LabelControl();
      this.labelOpenBalance = new DevExpress.XtraEditors.LabelControl();
      this.labelAccountNumberData = new DevExpress.XtraEditors.LabelControl();
      this.labelStatemenNumberData = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.customTableLayout1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceExt)).BeginInit();
      this.SuspendLayout();
      // 
      // bindingSource
      // 
      this.bindingSource.DataSource = typeof(global::PrilaDex.BankTransfer.Service.BankStatementDocument);
      // 
      // customTableLayout1
      // 
      this.customTableLayout1.ColumnCount = 4;
      this.customTableLayout1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
      this.customTableLayout1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
      this.customTableLayout1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 85F));
      this.customTableLayout1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 568F));
      this.customTableLayout1.Controls.Add(this.labelCloseBalanceData, 3, 3);
      this.customTableLayout1.Controls.Add(this.labelTo, 2, 2);
      this.customTableLayout1.Controls.Add(this.labelToData, 3, 2);
      this.customTableLayout1.Controls.Add(this.labelFrom, 0, 2);
      this.customTableLayout1.Controls.Add(this.labelCloseBalance, 2, 3);
      this.customTableLayout1.Controls.Add(this.labelFromData, 1, 2);
      this.customTableLayout1.Controls.Add(this.labelOpenBalanceData, 1, 3);
      this.customTableLayout1.Controls.Add(this.labelAccountNumber, 0, 1);
      this.customTableLayout1.Controls.Add(this.labelStatemenNumber, 0, 0);
      this.customTableLayout1.Controls.Add(this.labelOpenBalance, 0, 3);
      this.customTableLayout1.Controls.Add(this.labelAccountNumberData, 1, 1);
      this.customTableLayout1.Controls.Add(this.labelStatemenNumberData, 1, 0);
      this.customTableLayout1.Location = new System.Drawing.Point(6, 7);
      this.customTableLayout1.Name = "customTableLayout1";
      this.customTableLayout1.RemoveLowBorder = true;
      this.customTableLayout1.RemoveTopBorder = true;
      this.customTableLayout1.RowCount = 4;
      this.customTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.customTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.customTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.customTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.customTableLayout1.Size = new System.Drawing.Size(923, 81);
      this.customTableLayout1.TabIndex = 0;
      // 
      // labelCloseBalanceData
      // 
      this.labelCloseBalanceData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "CloseBalance", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelCloseBalanceData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelCloseBalanceData.Location = new System.Drawing.Point(428, 63);
      this.labelCloseBalanceData.Name = "labelCloseBalanceData";
      this.labelCloseBalanceData.Size = new System.Drawing.Size(562, 15);
      this.labelCloseBalanceData.TabIndex = 11;
      // 
      // bindingSourceExt
      // 
      this.bindingSourceExt.DataSource = typeof(PrilaDex.BankTransfer.UI.BankStatementControlData);
      // 
      // labelTo
      // 
      this.labelTo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelTo.Location = new System.Drawing.Point(343, 43);
      this.labelTo.Name = "labelTo";
      this.labelTo.Size = new System.Drawing.Size(79, 14);
      this.labelTo.TabIndex = 6;
      this.labelTo.Text = "Do:";
      // 
      // labelToData
      // 
      this.labelToData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "CloseBalanceDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelToData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelToData.Location = new System.Drawing.Point(428, 43);
      this.labelToData.Name = "labelToData";
      this.labelToData.Size = new System.Drawing.Size(562, 14);
      this.labelToData.TabIndex = 7;
      // 
      // labelFrom
      // 
      this.labelFrom.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelFrom.Location = new System.Drawing.Point(3, 43);
      this.labelFrom.Name = "labelFrom";
      this.labelFrom.Size = new System.Drawing.Size(114, 14);
      this.labelFrom.TabIndex = 4;
      this.labelFrom.Text = "Wyciąg za okres od:";
      // 
      // labelCloseBalance
      // 
      this.labelCloseBalance.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelCloseBalance.Location = new System.Drawing.Point(343, 63);
      this.labelCloseBalance.Name = "labelCloseBalance";
      this.labelCloseBalance.Size = new System.Drawing.Size(79, 15);
      this.labelCloseBalance.TabIndex = 10;
      this.labelCloseBalance.Text = "Saldo końcowe:";
      // 
      // labelFromData
      // 
      this.labelFromData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "OpenBalanceDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelFromData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelFromData.Location = new System.Drawing.Point(123, 43);
      this.labelFromData.Name = "labelFromData";
      this.labelFromData.Size = new System.Drawing.Size(214, 14);
      this.labelFromData.TabIndex = 5;
      // 
      // labelOpenBalanceData
      // 
      this.labelOpenBalanceData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "OpenBalance", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelOpenBalanceData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelOpenBalanceData.Location = new System.Drawing.Point(123, 63);
      this.labelOpenBalanceData.Name = "labelOpenBalanceData";
      this.labelOpenBalanceData.Size = new System.Drawing.Size(214, 15);
      this.labelOpenBalanceData.TabIndex = 9;
      // 
      // labelAccountNumber
      // 
      this.labelAccountNumber.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelAccountNumber.Location = new System.Drawing.Point(3, 23);
      this.labelAccountNumber.Name = "labelAccountNumber";
      this.labelAccountNumber.Size = new System.Drawing.Size(114, 14);
      this.labelAccountNumber.TabIndex = 2;
      this.labelAccountNumber.Text = "Numer rachunku:";
      // 
      // labelStatemenNumber
      // 
      this.labelStatemenNumber.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelStatemenNumber.Location = new System.Drawing.Point(3, 3);
      this.labelStatemenNumber.Name = "labelStatemenNumber";
      this.labelStatemenNumber.Size = new System.Drawing.Size(114, 14);
      this.labelStatemenNumber.TabIndex = 1;
      this.labelStatemenNumber.Text = "Numer wyciągu:";
      // 
      // labelOpenBalance
      // 
      this.labelOpenBalance.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelOpenBalance.Location = new System.Drawing.Point(3, 63);
      this.labelOpenBalance.Name = "labelOpenBalance";
      this.labelOpenBalance.Size = new System.Drawing.Size(114, 15);
      this.labelOpenBalance.TabIndex = 8;
      this.labelOpenBalance.Text = "Saldo początkowe:";
      // 
      // labelAccountNumberData
      // 
      this.labelAccountNumberData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "AccountNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelAccountNumberData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelAccountNumberData.Location = new System.Drawing.Point(123, 23);
      this.labelAccountNumberData.Name = "labelAccountNumberData";
      this.labelAccountNumberData.Size = new System.Drawing.Size(214, 14);
      this.labelAccountNumberData.TabIndex = 3;
      // 
      // labelStatemenNumberData
      // 
      this.labelStatemenNumberData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "StatementNumber", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelStatemenNumberData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelStatemenNumberData.Location = new System.Drawing.Point(123, 3);
      this.labelStatemenNumberData.Name = "labelStatemenNumberData";
      this.labelStatemenNumberData.Size = new System.Drawing.Size(214, 14);
      this.labelStatemenNumberData.TabIndex = 1;
      this.labelStatemenNumberData.Text = "   ";
      // 
      // BankStatementControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.customTableLayout1);
      this.LookAndFeel.SkinName = "Lilian";
      this.Name = "BankStatementControl";
      this.Size = new System.Drawing.Size(943, 102);
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.customTableLayout1.ResumeLayout(false);
      this.customTableLayout1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceExt)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    #region IDocumentCreateControl Members

    /// <summary>
    /// Explicit interface member that only forwards to the base validation, so creating and editing
    /// share one set of checks.
    /// </summary>
    bool IDocumentCreateControl.Validate()
    {
      return base.Validate();
    }

    #endregion
  }

  /// <summary>
  /// Read-only adapter that flattens the statement header and footer into bindable properties. It
  /// needs a non-null statement; otherwise each getter throws.
  /// </summary>
  internal class BankStatementControlData
  {
    /// <summary>
    /// Nothing is cached: each getter reads through this reference when it is called.
    /// </summary>
    private global::PrilaDex.BankTransfer.Service.BankStatementDocument statementDocument;

    /// <summary>
    /// No null check here, so a null statement is accepted and fails only when a label reads a
    /// property.
    /// </summary>
    public BankStatementControlData(global::PrilaDex.BankTransfer.Service.BankStatementDocument statementDocument)
    {
      this.statementDocument = statementDocument;
    }

    public string StatementNumber
    {
      // Header must also be non-null, or this and every header-based getter throws.
      get { return this.statementDocument.Header.StatementNumber; }
    }

    public string AccountNumber
    {
      get { return this.statementDocument.Header.AccountNumber; }
    }

    /// <summary>
    /// The opening balance date is shown as the start of the statement period.
    /// </summary>
    public System.DateTime OpenBalanceDate
    {
      get { return this.statementDocument.Header.OpenBalance.Date; }
    }

    /// <summary>
    /// The closing balance date, taken from the footer, is shown as the end of the period.
    /// </summary>
    public System.DateTime CloseBalanceDate
    {
      get { return this.statementDocument.Footer.CloseBalance.Date; }
    }

    /// <summary>
    /// The balance labels bind to the signed text from OpenBalance and CloseBalance, not to these
    /// raw decimals.
    /// </summary>
    public decimal DefaultOpenBalance
    {
      get { return this.statementDocument.Header.OpenBalance.Balance; }
    }

    /// <summary>
    /// Raw, unrounded footer value without a sign, and none of the labels bind to it.
    /// </summary>
    public decimal DefaultCloseBalance
    {
      get { return this.statementDocument.Footer.CloseBalance.Balance; }
    }

    /// <summary>
    /// The minus sign comes only from BalanceSignType, and the printed number is the rounded
    /// Balance as stored.
    /// </summary>
    public string OpenBalance
    {
      get
      {
        // Every branch below reassigns this, so the initial empty value only guards the compiler's
        // definite-assignment check.
        string sign = "";

        // The sign code is matched case-insensitively. "c" and any unrecognised code show no sign,
        // so only a debit is prefixed. A null code throws here.
        switch (statementDocument.Header.OpenBalance.BalanceSignType.ToLower())
        {
          case "c":
            sign = ""; break;

          case "d":
            // Rounding before the zero test keeps a tiny debit from showing as "- 0.00". For
            // example, a debit of 0.004 rounds to 0.00 and gets no sign.
            if (decimal.Round(this.statementDocument.Header.OpenBalance.Balance, 2) != 0 )
              sign = "- ";
            else
              sign = "";
            break;

          default:
            sign = ""; break;
        }
        // A debit of 1234.567 in PLN gives "- 1234.57 PLN". decimal.Round uses banker's rounding
        // by default, so 2.345 becomes 2.34. The number text follows the current culture.
        return sign + (decimal.Round(this.statementDocument.Header.OpenBalance.Balance, 2)).ToString() +
                " " + this.statementDocument.Header.OpenBalance.CurrencyType;
      }
    }

    public string CloseBalance
    {
      get
      {
        string sign = "";

        // Mirrors the opening-balance logic but reads the footer, so Footer and its CloseBalance
        // must be non-null, and a null sign code throws.
        switch (statementDocument.Footer.CloseBalance.BalanceSignType.ToLower())
        {
          case "c":
            sign = ""; break;

          case "d":
            // Same rule as the opening balance: a debit that rounds to zero shows no minus sign.
            if (decimal.Round(this.statementDocument.Footer.CloseBalance.Balance, 2) != 0)
              sign = "- ";
            else
              sign = "";
            break;

          default:
            sign = ""; break;
        }
        // decimal.Round never adds trailing zeros, so a balance stored as 500 prints as "500"
        // followed by a space and the CurrencyType text, while 500.10 keeps "500.10".
        return sign + (decimal.Round(this.statementDocument.Footer.CloseBalance.Balance, 2)).ToString() +
                " " + this.statementDocument.Footer.CloseBalance.CurrencyType;
      }
    }
  }

  /// <summary>
  /// Tab host for a statement: the base supplies tabControl1 with its first page, and this
  /// constructor fills that page and adds the rest.
  /// </summary>
  public class BankStatementTabControl : PrilaDex.Documents.UI.DocumentTabControl
  {
    private System.ComponentModel.IContainer components = null;

    public BankStatementTabControl()
    {
      // Only resizes tabControl1 and this control; the base constructor has already created the
      // tab control it touches.
      InitializeComponent();
      BankStatementControl control = new BankStatementControl();
      control.Dock = DockStyle.Fill;
      // Requires the base to have created at least one tab page; with none, this indexer throws.
      this.tabControl1.TabPages[0].Controls.Add(control);
      // Setting AutoScrollMinSize from the control's minimum size lets the page scroll instead of
      // clipping the fields when the tab is small.
      this.tabControl1.TabPages[0].AutoScrollMinSize = control.MinimumSize;
      // Without a border, the tab view sits flush inside its host.
      base.BorderStyle = BorderStyle.None;

      // Matching the back colours makes the tab area blend with the statement control.
      this.BackColor = control.BackColor;
      this.tabControl1.BackColor = control.BackColor;
      this.tabControl1.TabPages[0].BackColor = control.BackColor;
      // Pierwsza zakładka jest inicjowana w konstruktorze bazowym
      control.HelpProvider.SetHelpNavigator(this.tabControl1, control.HelpProvider.GetHelpNavigator(control));
      // Copying the help settings from the statement control makes F1 on the tab strip open the
      // same help topic.
      control.HelpProvider.SetHelpKeyword(this.tabControl1, control.HelpProvider.GetHelpKeyword(control));
      // The help string and ShowHelp flag are copied too, so all four help settings on the tab
      // strip match the statement control, including a disabled ShowHelp.
      control.HelpProvider.SetHelpString(this.tabControl1, control.HelpProvider.GetHelpString(control));
      control.HelpProvider.SetShowHelp(this.tabControl1, control.HelpProvider.GetShowHelp(control));

      // The remaining tabs are added after the statement page, so their order here is the order
      // the user sees.
      TabPage tabPageOperations = new TabPage("Operacje bankowe");
      // The operations page gets no document or event wiring in this constructor.
      StatementOperationsControl statementOperationsControl = new StatementOperationsControl();
      statementOperationsControl.Dock = DockStyle.Fill;
      tabPageOperations.Controls.Add(statementOperationsControl);
      this.tabControl1.TabPages.Add(tabPageOperations);


      // The page title comes from the document-system display resources rather than a literal,
      // unlike the operations page.
      TabPage tabPageAttachments = new TabPage(DocumentsSystem.UI.DisplayResource.PageAttachments);
      PrilaDex.Documents.UI.PageDocAttachmentsControl pageDocAttachmentsControl = new PrilaDex.Documents.UI.PageDocAttachmentsControl();
      // Original-document attachments can be neither edited nor deleted. The other content types
      // stay editable.
      pageDocAttachmentsControl.EditLockedContentTypes.Add(PrilaDex.DocumentsSystem.DocumentsHierarchy.Dictionaries.AttachmentContentTypes.Elements.OriginalDocument.Guid);
      pageDocAttachmentsControl.DeleteLockedContentTypes.Add(PrilaDex.DocumentsSystem.DocumentsHierarchy.Dictionaries.AttachmentContentTypes.Elements.OriginalDocument.Guid);
      pageDocAttachmentsControl.Dock = DockStyle.Fill;
      // Permission checks for attachment operations go to the shared document-system service.
      pageDocAttachmentsControl.CheckDocumentOperationPermissions +=
        new DocumentPermissions(DocumentsSystem.Services.DocumentsSystemServiceProvider.PerformPermissionsCheck);
      tabPageAttachments.Controls.Add(pageDocAttachmentsControl);
      this.tabControl1.TabPages.Add(tabPageAttachments);

      // Added last, so history is the final tab after statement, operations and attachments.
      TabPage tabPageHistory = new TabPage(DocumentsSystem.UI.DisplayResource.PageDocHistory);
      PrilaDex.Documents.UI.DocumentHistoryControl pageHistoryControl = new PrilaDex.Documents.UI.DocumentHistoryControl();
      pageHistoryControl.Dock = DockStyle.Fill;
      tabPageHistory.Controls.Add(pageHistoryControl);
      this.tabControl1.TabPages.Add(tabPageHistory);
    }

    /// <summary>
    /// Usuwanie elementów interfejsu
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only the container is disposed here; the pages and controls added in the constructor are
      // left to base.Dispose and the normal control tree.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Metoda wymagana do obsługi projektanta 
    /// - nie należy modyfikować zawartości tej metody w 
    /// edytorze kodu!
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.tabControl1.Size = new Size(386, 268);
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "BankStatementTabControl";
      this.Size = new System.Drawing.Size(386, 268);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
