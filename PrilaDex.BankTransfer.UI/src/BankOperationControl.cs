/*
 * Shows one statement bank operation as read-only caption and value labels in a table of four
 * columns and ten rows. Captions sit in columns 0 and 2 and values in columns 1 and 3; the last
 * four values span three columns. The value labels bind their Text to bindingSourceExt, and the
 * Document setter replaces that source's DataSource with a BankOperationControlData built from the
 * document. The base class's bindingSource is given just the BankOperationDocument type here.
 */
using PrilaDex.Documents;
using PrilaDex.UI.Controls;
using System.Windows.Forms;
using Lorvomex.Common.UI.Controls;

namespace PrilaDex.BankTransfer.UI
{
  /// <summary>
  /// Read-only view of one bank operation of a statement (the first page of <see cref="BankOperationTabControl"/>):
  /// the operation's fields as <see cref="BankOperationControlData"/> gives them for display.
  /// </summary>
  [DaltedorHelpSettings(HelpKeyWord = "160050")]
  public class BankOperationControl : BankDocumentControl, IDocumentControl, IDocumentCreateControl
  {
    /// <summary>
    /// Holds whatever was last assigned to Document, returned as is even when it is no
    /// BankOperationDocument.
    /// </summary>
    private IDocument document;
    /// <summary>
    /// Owns bindingSourceExt and is disposed in Dispose.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Columns of 130, 220, 130 and 420 pixels add up to the table's width of 900, and ten rows of
    /// 20 pixels give 200 of its height of 201.
    /// </summary>
    private CustomTableLayout customTableLayout1;
    /// <summary>
    /// Each caption label has a matching Data label that binds Text to the BankOperationControlData
    /// property of the same stem, for example labelAmountData to Amount.
    /// </summary>
    private DevExpress.XtraEditors.LabelControl labelOperationType;
    private DevExpress.XtraEditors.LabelControl labelOperationTypeData;
    private DevExpress.XtraEditors.LabelControl labelOperationCodeSWIFT;
    private DevExpress.XtraEditors.LabelControl labelOperationCodeSWIFTData;
    private DevExpress.XtraEditors.LabelControl labelAmount;
    private DevExpress.XtraEditors.LabelControl labelAmountData;
    private DevExpress.XtraEditors.LabelControl labelCurrency;
    private DevExpress.XtraEditors.LabelControl labelCurrencyData;
    private DevExpress.XtraEditors.LabelControl labelAccountingDate;
    private DevExpress.XtraEditors.LabelControl labelAccountingDateData;
    private DevExpress.XtraEditors.LabelControl labelCurrencyDate;
    private DevExpress.XtraEditors.LabelControl labelCurrencyDateData;
    private DevExpress.XtraEditors.LabelControl labelOperationCodeGVC;
    private DevExpress.XtraEditors.LabelControl labelOperationCodeGVCData;
    private DevExpress.XtraEditors.LabelControl labelTransactionReference;
    private DevExpress.XtraEditors.LabelControl labelTransactionReferenceData;
    private DevExpress.XtraEditors.LabelControl labelClientAccount;
    private DevExpress.XtraEditors.LabelControl labelClientAccountData;
    private DevExpress.XtraEditors.LabelControl labelClientReference;
    private DevExpress.XtraEditors.LabelControl labelClientReferenceData;
    private DevExpress.XtraEditors.LabelControl labelContractorAccount;
    private DevExpress.XtraEditors.LabelControl labelContractorAccountData;
    private DevExpress.XtraEditors.LabelControl labelBankReference;
    private DevExpress.XtraEditors.LabelControl labelBankReferenceData;
    private DevExpress.XtraEditors.LabelControl labelContractorName;
    private DevExpress.XtraEditors.LabelControl labelContractorNameData;
    private DevExpress.XtraEditors.LabelControl labelContractorAddress;
    private DevExpress.XtraEditors.LabelControl labelContractorAddressData;
    private DevExpress.XtraEditors.LabelControl labelTitle;
    private DevExpress.XtraEditors.LabelControl labelTitleData;
    private DevExpress.XtraEditors.LabelControl labelAdditionalInfo;
    private DevExpress.XtraEditors.LabelControl labelAdditionalInfoData;
    /// <summary>
    /// Source of every value binding, so replacing its DataSource rebinds all the labels at once.
    /// </summary>
    private BindingSource bindingSourceExt;

    public BankOperationControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The labels bind to bindingSourceExt, so the operation is shown through a new
    /// <see cref="BankOperationControlData"/>; a document that is no operation shows empty fields.
    /// </summary>
    public override IDocument Document
    {
      get { return document; }
      set
      {
        document = value;
        // A new wrapper is made on every assignment, so no value of the previous document stays
        // bound.
        bindingSourceExt.DataSource = new BankOperationControlData(value as global::PrilaDex.BankTransfer.Service.BankOperationDocument);
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Only the container is disposed here, while the layout and labels are child controls that
        // base.Dispose disposes.
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Value labels sit at x 133 and 483, which is the column starts 130 and 480 plus a 3-pixel
    /// margin, and each row moves 20 down from y 3.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.customTableLayout1 = new PrilaDex.UI.Controls.CustomTableLayout();
      this.bindingSourceExt = new System.Windows.Forms.BindingSource(this.components);
      this.labelOperationType = new DevExpress.XtraEditors.LabelControl();
      this.labelOperationTypeData = new DevExpress.XtraEditors.LabelControl();
      this.labelOperationCodeSWIFT = new DevExpress.XtraEditors.LabelControl();
      this.labelOperationCodeSWIFTData = new DevExpress.XtraEditors.LabelControl();
      this.labelAmount = new DevExpress.XtraEditors.LabelControl();
      this.labelAmountData = new DevExpress.XtraEditors.LabelControl();
      this.labelCurrency = new DevExpress.XtraEditors.LabelControl();
      this.labelCurrencyData = new DevExpress.XtraEditors.LabelControl();
      this.labelAccountingDate = new DevExpress.XtraEditors.LabelControl();
      this.labelAccountingDateData = new DevExpress.XtraEditors.LabelControl();
      this.labelCurrencyDate = new DevExpress.XtraEditors.LabelControl();
      this.labelCurrencyDateData = new DevExpress.XtraEditors.LabelControl();
      this.labelOperationCodeGVC = new DevExpress.XtraEditors.LabelControl();
      this.labelOperationCodeGVCData = new DevExpress.XtraEditors.LabelControl();
      this.labelTransactionReference = new DevExpress.XtraEditors.LabelControl();
      this.labelTransactionReferenceData = new DevExpress.XtraEditors.LabelControl();
      this.labelClientAccount = new DevExpress.XtraEditors.LabelControl();
      this.labelClientAccountData = new DevExpress.XtraEditors.LabelControl();
      this.labelClientReference = new DevExpress.XtraEditors.LabelControl();
      this.labelClientReferenceData = new DevExpress.XtraEditors.LabelControl();
      this.labelContractorAccount = new DevExpress.XtraEditors.LabelControl();
      this.labelContractorAccountData = new DevExpress.XtraEditors.LabelControl();
      this.labelBankReference = new DevExpress.XtraEditors.LabelControl();
      this.labelBankReferenceData = new DevExpress.XtraEditors.LabelControl();
      this.labelContractorName = new DevExpress.XtraEditors.LabelControl();
      this.labelContractorNameData = new DevExpress.XtraEditors.LabelControl();
      this.labelContractorAddress = new DevExpress.XtraEditors.LabelControl();
      this.labelContractorAddressData = new DevExpress.XtraEditors.LabelControl();
      this.labelTitle = new DevExpress.XtraEditors.LabelControl();
      this.labelTitleData = new DevExpress.XtraEditors.LabelControl();
      this.labelAdditionalInfo = new DevExpress.XtraEditors.LabelControl();
      this.labelAdditionalInfoData = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.customTableLayout1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceExt)).BeginInit();
      this.SuspendLayout();
      // 
      // bindingSource
      // 
      this.bindingSource.DataSource = typeof(global::PrilaDex.BankTransfer.Service.BankOperationDocument);
      // 
      // bindingSourceExt
      // 
      this.bindingSourceExt.DataSource = typeof(PrilaDex.BankTransfer.UI.BankOperationControlData);
      // 
      // customTableLayout1
      // 
      this.customTableLayout1.ColumnCount = 4;
      this.customTableLayout1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
      this.customTableLayout1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 220F));
      this.customTableLayout1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
      this.customTableLayout1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 420F));
      this.customTableLayout1.Controls.Add(this.labelOperationType, 0, 0);
      this.customTableLayout1.Controls.Add(this.labelOperationTypeData, 1, 0);
      this.customTableLayout1.Controls.Add(this.labelOperationCodeSWIFT, 2, 0);
      this.customTableLayout1.Controls.Add(this.labelOperationCodeSWIFTData, 3, 0);
      this.customTableLayout1.Controls.Add(this.labelAmount, 0, 1);
      this.customTableLayout1.Controls.Add(this.labelAmountData, 1, 1);
      this.customTableLayout1.Controls.Add(this.labelCurrency, 2, 1);
      this.customTableLayout1.Controls.Add(this.labelCurrencyData, 3, 1);
      this.customTableLayout1.Controls.Add(this.labelAccountingDate, 0, 2);
      this.customTableLayout1.Controls.Add(this.labelAccountingDateData, 1, 2);
      this.customTableLayout1.Controls.Add(this.labelCurrencyDate, 2, 2);
      this.customTableLayout1.Controls.Add(this.labelCurrencyDateData, 3, 2);
      this.customTableLayout1.Controls.Add(this.labelOperationCodeGVC, 0, 3);
      this.customTableLayout1.Controls.Add(this.labelOperationCodeGVCData, 1, 3);
      this.customTableLayout1.Controls.Add(this.labelTransactionReference, 2, 3);
      this.customTableLayout1.Controls.Add(this.labelTransactionReferenceData, 3, 3);
      this.customTableLayout1.Controls.Add(this.labelClientAccount, 0, 4);
      this.customTableLayout1.Controls.Add(this.labelClientAccountData, 1, 4);
      this.customTableLayout1.Controls.Add(this.labelClientReference, 2, 4);
      this.customTableLayout1.Controls.Add(this.labelClientReferenceData, 3, 4);
      this.customTableLayout1.Controls.Add(this.labelContractorAccount, 0, 5);
      this.customTableLayout1.Controls.Add(this.labelContractorAccountData, 1, 5);
      this.customTableLayout1.Controls.Add(this.labelBankReference, 2, 5);
      this.customTableLayout1.Controls.Add(this.labelBankReferenceData, 3, 5);
      this.customTableLayout1.Controls.Add(this.labelContractorName, 0, 6);
      this.customTableLayout1.Controls.Add(this.labelContractorNameData, 1, 6);
      this.customTableLayout1.SetColumnSpan(this.labelContractorNameData, 3);
      this.customTableLayout1.Controls.Add(this.labelContractorAddress, 0, 7);
      this.customTableLayout1.Controls.Add(this.labelContractorAddressData, 1, 7);
      this.customTableLayout1.SetColumnSpan(this.labelContractorAddressData, 3);
      this.customTableLayout1.Controls.Add(this.labelTitle, 0, 8);
      this.customTableLayout1.Controls.Add(this.labelTitleData, 1, 8);
      this.customTableLayout1.SetColumnSpan(this.labelTitleData, 3);
      this.customTableLayout1.Controls.Add(this.labelAdditionalInfo, 0, 9);
      this.customTableLayout1.Controls.Add(this.labelAdditionalInfoData, 1, 9);
      this.customTableLayout1.SetColumnSpan(this.labelAdditionalInfoData, 3);
      this.customTableLayout1.Location = new System.Drawing.Point(6, 7);
      this.customTableLayout1.Name = "customTableLayout1";
      this.customTableLayout1.RemoveLowBorder = true;
      this.customTableLayout1.RemoveTopBorder = true;
      this.customTableLayout1.RowCount = 10;
      this.customTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.customTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.customTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.customTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.customTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.customTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.customTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.customTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.customTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.customTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.customTableLayout1.Size = new System.Drawing.Size(900, 201);
      this.customTableLayout1.TabIndex = 0;
      // 
      // labelOperationType
      // 
      this.labelOperationType.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelOperationType.Location = new System.Drawing.Point(3, 3);
      this.labelOperationType.Name = "labelOperationType";
      this.labelOperationType.TabIndex = 1;
      this.labelOperationType.Text = "Typ operacji:";
      // 
      // labelOperationTypeData
      // 
      this.labelOperationTypeData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "OperationType", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelOperationTypeData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelOperationTypeData.Location = new System.Drawing.Point(133, 3);
      this.labelOperationTypeData.Name = "labelOperationTypeData";
      this.labelOperationTypeData.TabIndex = 2;
      // 
      // labelOperationCodeSWIFT
      // 
      this.labelOperationCodeSWIFT.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelOperationCodeSWIFT.Location = new System.Drawing.Point(353, 3);
      this.labelOperationCodeSWIFT.Name = "labelOperationCodeSWIFT";
      this.labelOperationCodeSWIFT.TabIndex = 3;
      this.labelOperationCodeSWIFT.Text = "Kod SWIFT:";
      // 
      // labelOperationCodeSWIFTData
      // 
      this.labelOperationCodeSWIFTData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "OperationCodeSWIFT", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelOperationCodeSWIFTData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelOperationCodeSWIFTData.Location = new System.Drawing.Point(483, 3);
      this.labelOperationCodeSWIFTData.Name = "labelOperationCodeSWIFTData";
      this.labelOperationCodeSWIFTData.TabIndex = 4;
      // 
      // labelAmount
      // 
      this.labelAmount.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelAmount.Location = new System.Drawing.Point(3, 23);
      this.labelAmount.Name = "labelAmount";
      this.labelAmount.TabIndex = 5;
      this.labelAmount.Text = "Kwota:";
      // 
      // labelAmountData
      // 
      this.labelAmountData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "Amount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelAmountData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelAmountData.Location = new System.Drawing.Point(133, 23);
      this.labelAmountData.Name = "labelAmountData";
      this.labelAmountData.TabIndex = 6;
      // 
      // labelCurrency
      // 
      this.labelCurrency.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelCurrency.Location = new System.Drawing.Point(353, 23);
      this.labelCurrency.Name = "labelCurrency";
      this.labelCurrency.TabIndex = 7;
      this.labelCurrency.Text = "Waluta:";
      // 
      // labelCurrencyData
      // 
      this.labelCurrencyData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "Currency", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelCurrencyData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelCurrencyData.Location = new System.Drawing.Point(483, 23);
      this.labelCurrencyData.Name = "labelCurrencyData";
      this.labelCurrencyData.TabIndex = 8;
      // 
      // labelAccountingDate
      // 
      this.labelAccountingDate.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelAccountingDate.Location = new System.Drawing.Point(3, 43);
      this.labelAccountingDate.Name = "labelAccountingDate";
      this.labelAccountingDate.TabIndex = 9;
      this.labelAccountingDate.Text = "Data księgowania:";
      // 
      // labelAccountingDateData
      // 
      this.labelAccountingDateData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "AccountingDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelAccountingDateData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelAccountingDateData.Location = new System.Drawing.Point(133, 43);
      this.labelAccountingDateData.Name = "labelAccountingDateData";
      this.labelAccountingDateData.TabIndex = 10;
      // 
      // labelCurrencyDate
      // 
      this.labelCurrencyDate.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelCurrencyDate.Location = new System.Drawing.Point(353, 43);
      this.labelCurrencyDate.Name = "labelCurrencyDate";
      this.labelCurrencyDate.TabIndex = 11;
      this.labelCurrencyDate.Text = "Data waluty:";
      // 
      // labelCurrencyDateData
      // 
      this.labelCurrencyDateData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "CurrencyDate", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelCurrencyDateData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelCurrencyDateData.Location = new System.Drawing.Point(483, 43);
      this.labelCurrencyDateData.Name = "labelCurrencyDateData";
      this.labelCurrencyDateData.TabIndex = 12;
      // 
      // labelOperationCodeGVC
      // 
      this.labelOperationCodeGVC.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelOperationCodeGVC.Location = new System.Drawing.Point(3, 63);
      this.labelOperationCodeGVC.Name = "labelOperationCodeGVC";
      this.labelOperationCodeGVC.TabIndex = 13;
      this.labelOperationCodeGVC.Text = "Kod operacji:";
      // 
      // labelOperationCodeGVCData
      // 
      this.labelOperationCodeGVCData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "OperationCodeGVC", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelOperationCodeGVCData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelOperationCodeGVCData.Location = new System.Drawing.Point(133, 63);
      this.labelOperationCodeGVCData.Name = "labelOperationCodeGVCData";
      this.labelOperationCodeGVCData.TabIndex = 14;
      // 
      // labelTransactionReference
      // 
      this.labelTransactionReference.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelTransactionReference.Location = new System.Drawing.Point(353, 63);
      this.labelTransactionReference.Name = "labelTransactionReference";
      this.labelTransactionReference.TabIndex = 15;
      this.labelTransactionReference.Text = "Referencja transakcji:";
      // 
      // labelTransactionReferenceData
      // 
      this.labelTransactionReferenceData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "TransactionReference", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelTransactionReferenceData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelTransactionReferenceData.Location = new System.Drawing.Point(483, 63);
      this.labelTransactionReferenceData.Name = "labelTransactionReferenceData";
      this.labelTransactionReferenceData.TabIndex = 16;
      // 
      // labelClientAccount
      // 
      this.labelClientAccount.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelClientAccount.Location = new System.Drawing.Point(3, 83);
      this.labelClientAccount.Name = "labelClientAccount";
      this.labelClientAccount.TabIndex = 17;
      this.labelClientAccount.Text = "Rachunek klienta:";
      // 
      // labelClientAccountData
      // 
      this.labelClientAccountData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "ClientAccount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelClientAccountData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelClientAccountData.Location = new System.Drawing.Point(133, 83);
      this.labelClientAccountData.Name = "labelClientAccountData";
      this.labelClientAccountData.TabIndex = 18;
      // 
      // labelClientReference
      // 
      this.labelClientReference.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelClientReference.Location = new System.Drawing.Point(353, 83);
      this.labelClientReference.Name = "labelClientReference";
      this.labelClientReference.TabIndex = 19;
      this.labelClientReference.Text = "Referencja klienta:";
      // 
      // labelClientReferenceData
      // 
      this.labelClientReferenceData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "ClientReference", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelClientReferenceData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelClientReferenceData.Location = new System.Drawing.Point(483, 83);
      this.labelClientReferenceData.Name = "labelClientReferenceData";
      this.labelClientReferenceData.TabIndex = 20;
      // 
      // labelContractorAccount
      // 
      this.labelContractorAccount.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelContractorAccount.Location = new System.Drawing.Point(3, 103);
      this.labelContractorAccount.Name = "labelContractorAccount";
      this.labelContractorAccount.TabIndex = 21;
      this.labelContractorAccount.Text = "Rachunek kontrahenta:";
      // 
      // labelContractorAccountData
      // 
      this.labelContractorAccountData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "ContractorAccount", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelContractorAccountData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelContractorAccountData.Location = new System.Drawing.Point(133, 103);
      this.labelContractorAccountData.Name = "labelContractorAccountData";
      this.labelContractorAccountData.TabIndex = 22;
      // 
      // labelBankReference
      // 
      this.labelBankReference.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelBankReference.Location = new System.Drawing.Point(353, 103);
      this.labelBankReference.Name = "labelBankReference";
      this.labelBankReference.TabIndex = 23;
      this.labelBankReference.Text = "Referencja banku:";
      // 
      // labelBankReferenceData
      // 
      this.labelBankReferenceData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "BankReference", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelBankReferenceData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelBankReferenceData.Location = new System.Drawing.Point(483, 103);
      this.labelBankReferenceData.Name = "labelBankReferenceData";
      this.labelBankReferenceData.TabIndex = 24;
      // 
      // labelContractorName
      // 
      this.labelContractorName.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelContractorName.Location = new System.Drawing.Point(3, 123);
      this.labelContractorName.Name = "labelContractorName";
      this.labelContractorName.TabIndex = 25;
      this.labelContractorName.Text = "Nazwa kontrahenta:";
      // 
      // labelContractorNameData
      // 
      this.labelContractorNameData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "ContractorName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelContractorNameData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelContractorNameData.Location = new System.Drawing.Point(133, 123);
      this.labelContractorNameData.Name = "labelContractorNameData";
      this.labelContractorNameData.TabIndex = 26;
      // 
      // labelContractorAddress
      // 
      this.labelContractorAddress.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelContractorAddress.Location = new System.Drawing.Point(3, 143);
      this.labelContractorAddress.Name = "labelContractorAddress";
      this.labelContractorAddress.TabIndex = 27;
      this.labelContractorAddress.Text = "Adres kontrahenta:";
      // 
      // labelContractorAddressData
      // 
      this.labelContractorAddressData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "ContractorAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelContractorAddressData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelContractorAddressData.Location = new System.Drawing.Point(133, 143);
      this.labelContractorAddressData.Name = "labelContractorAddressData";
      this.labelContractorAddressData.TabIndex = 28;
      // 
      // labelTitle
      // 
      this.labelTitle.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelTitle.Location = new System.Drawing.Point(3, 163);
      this.labelTitle.Name = "labelTitle";
      this.labelTitle.TabIndex = 29;
      this.labelTitle.Text = "Tytuł:";
      // 
      // labelTitleData
      // 
      this.labelTitleData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "Title", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelTitleData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelTitleData.Location = new System.Drawing.Point(133, 163);
      this.labelTitleData.Name = "labelTitleData";
      this.labelTitleData.TabIndex = 30;
      // 
      // labelAdditionalInfo
      // 
      this.labelAdditionalInfo.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelAdditionalInfo.Location = new System.Drawing.Point(3, 183);
      this.labelAdditionalInfo.Name = "labelAdditionalInfo";
      this.labelAdditionalInfo.TabIndex = 31;
      this.labelAdditionalInfo.Text = "Informacje dodatkowe:";
      // 
      // labelAdditionalInfoData
      // 
      this.labelAdditionalInfoData.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSourceExt, "AdditionalInfo", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.labelAdditionalInfoData.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labelAdditionalInfoData.Location = new System.Drawing.Point(133, 183);
      this.labelAdditionalInfoData.Name = "labelAdditionalInfoData";
      this.labelAdditionalInfoData.TabIndex = 32;
      // 
      // BankOperationControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.customTableLayout1);
      this.LookAndFeel.SkinName = "Lilian";
      this.MinimumSize = new System.Drawing.Size(912, 215);
      this.Name = "BankOperationControl";
      this.Size = new System.Drawing.Size(920, 221);
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.customTableLayout1.ResumeLayout(false);
      this.customTableLayout1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSourceExt)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// Forwards the creation interface's Validate to the inherited validation, adding no checks of
    /// its own.
    /// </summary>
    bool IDocumentCreateControl.Validate()
    {
      return base.Validate();
    }
  }
}
