/*
 * Edits the SQL Server connection settings of one company: firm name, server, database, and two
 * credential sets, one for the admin account and one for the database user. Values move from the
 * PluginParameters of a CompanyControlData object into the child controls through
 * UpdateControlsData(true) on read and cancel. They move back through UpdateControlsData(false)
 * before validation, writing, change detection and the connection test. Stored passwords are never
 * put in the text boxes; marker texts are shown instead, and the adminName, userName,
 * adminPassword and userPassword fields keep the marker until the user types, so only edited
 * credentials are written back. When a non-integrated admin password is stored, the server and
 * both user names stay hidden until that password is typed into the current-password box. A
 * dataChanged flag, set by handlers wired onto every text box, combo box and radio button, plus
 * comparison with the originalData snapshot, drive the toolbar state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Users;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Resources;
using Lorvomex.Common.DAL;
using System.Drawing;
using DevExpress.XtraEditors;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
  /// <summary>
  /// Plugs into DaltedorMasterControl by overriding its edit-mode, read, write, cancel and validate
  /// hooks; PrepareDataObject makes the data object a CompanyControlData.
  /// </summary>
  [DaltedorADMHelp(HelpKeyWord = "176280")]
  public class CompanyConnDataControl : DaltedorMasterControl
  {
    #region Declarations

    /// <summary>
    /// Marker texts compared by plain string equality; a field or box still equal to its marker
    /// counts as not entered, and UpdateControlsData(false) then leaves the matching stored
    /// parameter unchanged.
    /// </summary>
    const string originalServerNameGuid = "395F1ED6AD994DE9";
    const string originalUserNameGuid = "8F43909AEFD4404D";
    const string originalPasswordGuid = "FF9124X93LPW6f56";

    #region Private fields

    /// <summary>
    /// Once true, IsDataChanged returns it without comparing; it is cleared only by ReadData, a
    /// successful WriteData and CancelChanges.
    /// </summary>
    private bool dataChanged;
    private bool canEnableIntegrated;
    /// <summary>
    /// Copy of the data taken after a read or a successful write; CancelChanges restores from it,
    /// IsDataChanged compares against it, and the admin current-password check reads SAPwd from it.
    /// </summary>
    private CompanyControlData originalData;
    /// <summary>
    /// All four start at a marker so that, until the user edits a box, the stored SAUser, UserName,
    /// SAPwd and Password are not overwritten.
    /// </summary>
    private string adminName = originalUserNameGuid;
    private string userName = originalUserNameGuid;
    private string adminPassword = originalPasswordGuid;
    private string userPassword = originalPasswordGuid;
    #endregion

    #endregion

    #region Controls

    private System.ComponentModel.IContainer components;
    private SecureDBUserCtrl ctrlAdmin;
    private DaltedorGroupControl groupBoxAdmin;
    private SecureDBUserCtrl ctrlUser;
    private DaltedorGroupControl groupUser;
    private Lorvomex.Common.Subjects.UI.FirmCtrl ctrlFirm;
    private DaltedorLabel labelServerName;
    private DBExistingCtrl ctrlDatabase;
    private DBServerCtrl ctrlServerDrop;
    private DaltedorGroupControl groupBoxBasicData;
    private DaltedorFlowLayoutPanel flowLayoutPanel;
    #endregion

    #region ctor

    public CompanyConnDataControl()
    {
      InitializeComponent();
      CopyToClipboardAllowed = false;
      // Starts read-only; EnterEditMode turns the fields on.
      EnableControls(false);
    }

    public override List<IDaltedorToolStripItem> GetToolbarItems(DaltedorToolStripItemLocation location)
    {
      List<IDaltedorToolStripItem> temp = base.GetToolbarItems(location);
      // The test button is placed at the same toolbar location as the save and cancel buttons.
      temp.Add(CreateToolStripButton("Test połączenia", DaltedorStandardIcons.ConnectorIcon, SaveCancelButtonsLocation, OnButtonTest));
      return temp;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      canEnableIntegrated = ControlsSettings.AllowDatabaseUsersWindowsAuthorization;
      ctrlUser.EnableIntegrated = canEnableIntegrated;
      ctrlAdmin.EnableIntegrated = canEnableIntegrated;

      // Checks typed text against the admin password in the snapshot, not in the edited data, so
      // it relies on ReadData having set originalData first.
      ctrlAdmin.IsCurrentPasswordCorrectFun = p => { return originalData.PluginParameters.GetHoldedStringValue("SAPwd").Equals(p); };

      #region Event Users
      //Admina
      this.ctrlAdmin.UserTextBox.TextChanged += new EventHandler(this.adminUserTextBox_TextChanged);
      // Enter and Leave pairs clear the marker when the box gets focus and put it back when the
      // user leaves without typing.
      this.ctrlAdmin.UserTextBox.Enter += new EventHandler(this.adminUserTextBox_Enter);
      this.ctrlAdmin.UserTextBox.Leave += new EventHandler(this.adminUserTextBox_Leave);

      this.ctrlAdmin.PasswordTextBox.TextChanged += new EventHandler(this.adminPasswordTextBox_TextChanged);
      this.ctrlAdmin.PasswordTextBox.Enter += new EventHandler(this.adminPasswordTextBox_Enter);
      this.ctrlAdmin.PasswordTextBox.Leave += new EventHandler(this.adminPasswordTextBox_Leave);

      this.ctrlAdmin.CurrentPasswordTextBox.TextChanged += new EventHandler(this.adminCurrentPasswordTextBox_TextChanged);

      //Usera
      this.ctrlUser.UserTextBox.TextChanged += new System.EventHandler(this.userTextBox_TextChanged);
      this.ctrlUser.UserTextBox.Enter += new System.EventHandler(this.userTextBox_Enter);
      this.ctrlUser.UserTextBox.Leave += new System.EventHandler(this.userTextBox_Leave);

      this.ctrlUser.PasswordTextBox.TextChanged += new System.EventHandler(this.userPasswordTextBox_TextChanged);
      this.ctrlUser.PasswordTextBox.Enter += new System.EventHandler(this.userPasswordTextBox_Enter);
      this.ctrlUser.PasswordTextBox.Leave += new System.EventHandler(this.userPasswordTextBox_Leave);
      #endregion

      //podpinamy obsluge do wszystkich formatek
      IterateControls(this.Controls);
    }

    /// <summary>
    /// Keeps adminName in step with the box on every text change, including changes made by this
    /// class.
    /// </summary>
    private void adminUserTextBox_TextChanged(object sender, EventArgs e)
    {
      adminName = this.ctrlAdmin.User;
    }

    /// <summary>
    /// After the box is cleared, adminName is set back to the marker so the name still counts as
    /// unedited until the user types; the name is also unhidden.
    /// </summary>
    private void adminUserTextBox_Enter(object sender, EventArgs e)
    {
      if (adminName == originalUserNameGuid)
      {
        this.ctrlAdmin.UserTextBox.Text = string.Empty;
        adminName = originalUserNameGuid;
        if (this.ctrlAdmin.IsUserHidden == true)
        {
          this.ctrlAdmin.IsUserHidden = false;
        }
      }
    }
    /// <summary>
    /// Restores the marker only when nothing was typed, so an empty box never replaces the stored
    /// name.
    /// </summary>
    private void adminUserTextBox_Leave(object sender, EventArgs e)
    {
      if (adminName == originalUserNameGuid)
      {
        this.ctrlAdmin.UserTextBox.Text = originalUserNameGuid;
      }
    }

    private void adminPasswordTextBox_Leave(object sender, EventArgs e)
    {
      if (adminPassword == originalPasswordGuid)
      {
        this.ctrlAdmin.PasswordTextBox.Text = originalPasswordGuid;
      }
    }

    /// <summary>
    /// Tests the control's Password rather than adminPassword, so the clear happens only while the
    /// box really shows the marker.
    /// </summary>
    private void adminPasswordTextBox_Enter(object sender, EventArgs e)
    {
      if (this.ctrlAdmin.Password == originalPasswordGuid)
      {
        this.ctrlAdmin.PasswordTextBox.Text = string.Empty;
        adminPassword = originalPasswordGuid;
      }
    }

    private void adminPasswordTextBox_TextChanged(object sender, EventArgs e)
    {
      adminPassword = this.ctrlAdmin.Password;
    }

    /// <summary>
    /// Runs on every keystroke; nothing happens on a mismatch, and the first exact match reveals
    /// the hidden fields.
    /// </summary>
    private void adminCurrentPasswordTextBox_TextChanged(object sender, EventArgs e)
    {
      if (ctrlAdmin.IsCurrentPasswordCorrectFun(ctrlAdmin.CurrentPasswordTextBox.Text))
      {
        EnableSecuredControls();
      }
    }

    private void userTextBox_TextChanged(object sender, EventArgs e)
    {
      userName = this.ctrlUser.User;
    }
    private void userTextBox_Enter(object sender, EventArgs e)
    {
      if (userName == originalUserNameGuid)
      {
        this.ctrlUser.UserTextBox.Text = string.Empty;
        userName = originalUserNameGuid;
        if (this.ctrlUser.IsUserHidden==true)
        {
          this.ctrlUser.IsUserHidden = false;
        }
      }
    }
    private void userTextBox_Leave(object sender, EventArgs e)
    {
      if (userName == originalUserNameGuid)
      {
        this.ctrlUser.UserTextBox.Text = originalUserNameGuid;
      }
    }

    private void userPasswordTextBox_Leave(object sender, EventArgs e)
    {
      if (userPassword == originalPasswordGuid)
      {
        this.ctrlUser.PasswordTextBox.Text = originalPasswordGuid;
      }
    }

    private void userPasswordTextBox_Enter(object sender, EventArgs e)
    {
      if (this.ctrlUser.Password == originalPasswordGuid)
      {
        this.ctrlUser.PasswordTextBox.Text = string.Empty;
        userPassword = originalPasswordGuid;
      }
    }

    private void userPasswordTextBox_TextChanged(object sender, EventArgs e)
    {
      userPassword = this.ctrlUser.Password;
    }

    /// <summary>
    /// For each of server, admin and user that is hidden, a box still showing its marker gets the
    /// stored value from the current data object, then it is enabled and unhidden. With enable
    /// false, both user boxes are reset to the marker and unhidden.
    /// </summary>
    private void EnableSecuredControls(bool enable = true)
    {
      if (enable)
      {
        CompanyControlData data = this.ControlDataObject as CompanyControlData;
        
        if (ctrlServerDrop.IsServerNameHidden == true)
        {
          if (ctrlServerDrop.ServerName == originalServerNameGuid)
          {
            ctrlServerDrop.ServerName =  data.PluginParameters.GetHoldedStringValue("SQLServer");
          }
          this.ctrlServerDrop.Enabled = true;
          ctrlServerDrop.IsServerNameHidden = false;
        }
        
        if (ctrlAdmin.IsUserHidden == true)
        {
          if (ctrlAdmin.UserTextBox.Text == originalUserNameGuid)
          {
            ctrlAdmin.UserTextBox.Text = data.PluginParameters.GetHoldedStringValue("SAUser");
          }
          this.ctrlAdmin.Enabled = true;
          ctrlAdmin.IsUserHidden = false;
        }
     
        if (ctrlUser.IsUserHidden == true)
        {
          
          if (ctrlUser.UserTextBox.Text == originalUserNameGuid)
          {
            ctrlUser.UserTextBox.Text = data.PluginParameters.GetHoldedStringValue("UserName");
          }
          this.ctrlUser.Enabled = true;
          ctrlUser.IsUserHidden = false;
        }
      }
      else
      {
        ctrlAdmin.UserTextBox.Text = ctrlUser.UserTextBox.Text = originalUserNameGuid;
        ctrlAdmin.IsUserHidden = ctrlUser.IsUserHidden = false;
        
      }
    }


    /// <summary>
    /// Iteruje rekurencyjne wszystkie zasoby wewnętrzne kontrolki
    /// podpinając obsługę wstawiania znaku edycji na kontrolki wyboru
    /// o których wiadomo, że będą powodować zmianę danych
    /// </summary>
    /// <param name="controls"></param>
    private void IterateControls(Control.ControlCollection controls)
    {
      //trzeba rekurencyjne po wszystkich kontrolkach
      foreach (Control innerControl in controls)
      {
        // The recursion reaches controls nested in group boxes and composite controls, so the
        // inner text boxes of the credential controls are wired too.
        if (innerControl as DaltedorTextBox != null)
        {
          (innerControl as DaltedorTextBox).TextChanged += new EventHandler(CompanyConnDataControlChanged);
        }

        // Combo boxes are wired for both selection and typed text, so either kind of edit marks
        // the data as changed.
        if (innerControl as DaltedorComboBox != null)
        {
          (innerControl as DaltedorComboBox).SelectedIndexChanged += new EventHandler(CompanyConnDataControlChanged);
          (innerControl as DaltedorComboBox).TextChanged += new EventHandler(CompanyConnDataControlChanged);
        }

        if (innerControl as DaltedorRadioButton != null)
        {
          (innerControl as DaltedorRadioButton).Click += new EventHandler(CompanyConnDataControlChanged);
        }

        IterateControls(innerControl.Controls);
      }
    }

    /// <summary>
    /// Any wired edit sets the flag and refreshes the toolbar at once.
    /// </summary>
    private void CompanyConnDataControlChanged(object sender, EventArgs e)
    {
      dataChanged = true;
      ManageToolStripState();
    }

    #endregion

    #region Edit state handling

    public override bool EnterEditMode()
    {
      // The base switch runs first and its result is returned whatever EnableControls does.
      bool result = base.EnterEditMode();
      EnableControls(true);
      return result;
    }

    public override void ExitEditMode()
    {
      base.ExitEditMode();
      EnableControls(false);
    }

    /// <summary>
    /// Zmienia stan włączeniowy wszystkich komponentów, które muszą być zmieniane w zależności od trybu edycji.
    /// </summary>
    /// <param name="enable">Czy włączyć elementy, czy wyłączyć.</param>
    private void EnableControls(bool enable)
    {
      labelServerName.Enabled = enable;
      this.ctrlServerDrop.Enabled = enable;
      this.ctrlAdmin.Enabled = enable;
      this.ctrlUser.Enabled = enable;
      // The firm control gets both its own EnableControls call and its Enabled property.
      this.ctrlFirm.EnableControls(enable);
      this.groupBoxBasicData.Enabled = enable;
      this.groupBoxAdmin.Enabled = enable;
      this.groupUser.Enabled = enable;
      this.ctrlFirm.Enabled = enable;
      this.ctrlDatabase.Enabled = enable;
    }

    #endregion

    #region Data routines

    /// <summary>
    /// When the flag is not yet set, control values are copied into ControlDataObject and compared
    /// with the snapshot; this modifies the data object and may show the current-password box.
    /// </summary>
    public override bool IsDataChanged(IsDataChangedParameters isChangedParams)
    {
      if (!dataChanged && ControlDataObject != null && ControlDataObject is CompanyControlData && originalData != null)
      {
        UpdateControlsData(false);
        dataChanged = !originalData.Equals(ControlDataObject);
      }
      return dataChanged;
    }

    /// <summary>
    /// true copies data into the controls, false copies controls into the data; nothing happens
    /// when ControlDataObject is not a CompanyControlData.
    /// </summary>
    private void UpdateControlsData(bool saveToControls)
    {

      CompanyControlData data = this.ControlDataObject as CompanyControlData;
      
      if (data != null)
      {
        if (saveToControls)
        {
          ctrlFirm.FirmShortName = data.FirmName;
          ctrlDatabase.DBName = data.PluginParameters.GetHoldedStringValue("Database");
          // The current-password box is emptied and hidden on every load, so an earlier unlock
          // does not carry over.
          if (!String.IsNullOrEmpty(this.ctrlAdmin.CurrentPasswordTextBox.Text))
          {
            this.ctrlAdmin.CurrentPasswordTextBox.Text = string.Empty;
          }
          ctrlAdmin.IsCurrentPasswordVisible = false;
          
          ctrlAdmin.Integrated = data.PluginParameters.GetHoldedBoolValue("SAIntegrated");
          
          // The password box always gets the marker, never the stored password.
          ctrlAdmin.PasswordTextBox.Text = originalPasswordGuid;

          string password = data.PluginParameters.GetHoldedStringValue("SAPwd");
          // Names are shown only when the admin logs in integrated or no SA password is stored;
          // for example, SAIntegrated false with a non-blank SAPwd hides the server and both names
          // behind markers until EnableSecuredControls.
          if (ctrlAdmin.Integrated || String.IsNullOrWhiteSpace(password))
          {
            
            ctrlServerDrop.ServerName = data.PluginParameters.GetHoldedStringValue("SQLServer");
            // The name fields take the stored values, so a later write stores ctrlAdmin.User and
            // ctrlUser.User again.
            adminName = data.PluginParameters.GetHoldedStringValue("SAUser");
            userName = data.PluginParameters.GetHoldedStringValue("UserName");
            ctrlAdmin.User = adminName;
            ctrlUser.User = userName;
          }
          else
          {
            
            ctrlServerDrop.IsServerNameHidden = ctrlAdmin.IsUserHidden = ctrlUser.IsUserHidden = true;
            ctrlServerDrop.ServerName = originalServerNameGuid;
            ctrlAdmin.User = originalUserNameGuid;
            ctrlUser.User = originalUserNameGuid;

          }

          ctrlUser.Integrated = data.PluginParameters.GetHoldedBoolValue("Integrated");
          ctrlUser.PasswordTextBox.Text = originalPasswordGuid;
          
        }
        else
        {
          data.FirmName = ctrlFirm.FirmShortName;
          // Server and names are skipped while they still show a marker; database and both
          // integrated flags are always written.
          if (ctrlServerDrop.ServerName != originalServerNameGuid)
          {
            data.PluginParameters.HoldOnStringValue("SQLServer", ctrlServerDrop.ServerName);
          }
          data.PluginParameters.HoldOnStringValue("Database", ctrlDatabase.DBName);
          data.PluginParameters.HoldOnBoolValue("SAIntegrated", ctrlAdmin.Integrated);
          if (adminName != originalUserNameGuid)
          {
            data.PluginParameters.HoldOnStringValue("SAUser", ctrlAdmin.User);
          }
          if (adminPassword != originalPasswordGuid)
          {
            data.PluginParameters.HoldOnStringValue("SAPwd", adminPassword);
          }
          data.PluginParameters.HoldOnBoolValue("Integrated", ctrlUser.Integrated);
          if (userName != originalUserNameGuid)
          {
            data.PluginParameters.HoldOnStringValue("UserName", ctrlUser.User);
          }
          if (userPassword != originalPasswordGuid)
          {
            data.PluginParameters.HoldOnStringValue("Password", userPassword);
          }

          // After values are copied back, an editable control whose snapshot holds a
          // non-integrated, non-blank SA password shows the current-password box so hidden fields
          // can be unlocked.
          bool originalSAIntegrated = originalData.PluginParameters.GetHoldedBoolValue("SAIntegrated");
          string originalSAPassword = originalData.PluginParameters.GetHoldedStringValue("SAPwd");

          if (Editable && !ctrlAdmin.IsCurrentPasswordVisible && !originalSAIntegrated && !String.IsNullOrWhiteSpace(originalSAPassword))
          {
            ctrlAdmin.IsCurrentPasswordVisible = true;
          }
        }
      }
    }

    protected override object PrepareDataObject()
    {
      return new CompanyControlData();
    }

    public override IResult ReadData(ReadDataParameters readParams)
    {
      CResult result = new CResult(base.ReadData(readParams));

      CompanyControlData data = this.ControlDataObject as CompanyControlData;
      if (data != null)
      {
        // The snapshot is a copy made with the copy constructor, so later edits to the data object
        // do not reach it.
        originalData = new CompanyControlData(data);
        dataChanged = false;
      }

      UpdateControlsData(true);
      
      return result;
    }

    public override IResult WriteData(WriteDataParameters writeParams)
    {
      // Control values must be in the data object before the base write saves it.
      UpdateControlsData(false);

      IResult result = base.WriteData(writeParams);

      CompanyControlData data = this.ControlDataObject as CompanyControlData;
      if (data != null && result.Success)
      {
        // On success the written firm, database and server become the new Original values and a
        // fresh snapshot is taken.
        data.OriginalFirmName = data.FirmName;
        data.OriginalDBName = data.PluginParameters.GetHoldedStringValue("Database");
        data.OriginalServer = data.PluginParameters.GetHoldedStringValue("SQLServer");
        originalData = new CompanyControlData(data);
        dataChanged = false;
      }

      ManageToolStripState();

      return result;
    }

    public override IResult CancelChanges(CancelChangesParameters cancelParams)
    {
      IResult baseResult = base.CancelChanges(cancelParams);
      // A fresh copy is used so later edits to ControlDataObject never change the snapshot itself.
      ControlDataObject = new CompanyControlData(originalData);
      UpdateControlsData(true);
      dataChanged = false;
      ManageToolStripState();
      return baseResult;
    }


    #endregion

    #region Validation

    public override IResult ValidateData(ValidateDataParameters validateParams)
    {
      CResult result = new CResult("ValidateData");

      UpdateControlsData(false);

      bool validationResult = ctrlAdmin.Validate();
      // The non-short-circuit & calls every child Validate, so each child shows its own errors;
      // the result is false if any child fails.
      validationResult &= ctrlUser.Validate() & validationResult;
      validationResult &= ctrlFirm.Validate() & validationResult;
      validationResult &= ctrlDatabase.ValidateControls() & validationResult;

      result.Check(base.ValidateData(validateParams));
      if (!validationResult)
      {
        // One general error is added for any failed child check, next to whatever the base
        // validation reported.
        result.Add(new EVRIVIKUserInfo("Wprowadzone dane są niepoprawne", new Exception[] { new EVRIVIKValidationException("Wprowadzone dane są niepoprawne") }));
      }
      
      return result;
    }

    #endregion

    #region Buttons related code
    
    private void OnButtonTest(object sender, EventArgs e)
    {
      CResult result = CResult.New("Test połączenia");
      try
      {
        // Uses the current, unsaved values: they are copied into the data object and applied to
        // the main plugin's registration before the plugins are reinitialized.
        UpdateControlsData(false);

        CompanyControlData data = this.ControlDataObject as CompanyControlData;
        if (data != null)
        {
          IDALPluginRegistrationInfo dalPluginRegistrationInfo;
          result.Check(FDALPlugin.GetMainPluginRegistrationInfo(out dalPluginRegistrationInfo));
          if (result.Success)
          {
            result.Check(FDALPlugin.SetPluginParameters(dalPluginRegistrationInfo.RuntimeRegUId, data.PluginParameters));
          }
          // Runs even if the registration lookup failed; the result is then already failed and the
          // failure message is shown.
          result.Check(DALFInitialization.InitializeDALPlugins());
        }
      }
      catch (Exception ex)
      {
        // Exceptions are gathered into the result instead of propagating, so the user always sees
        // one of the two messages.
        result.Add(ex);
      }

      if (result.Success)
      {
        UserInteraction.ShowMessage("Test połączenia zakończony sukcesem.", "Test połączenia", PossibleInteractions.OK, InteractionType.InfoBalloon);
      }
      else
      {
        UserInteraction.ShowMessage("Test połączenia zakończony niepowodzeniem.\r\nSprawdź poprawność wprowadzonych parametrów.", "Test połączenia", PossibleInteractions.OK, InteractionType.Critical);
      }
    }

    protected override void OnLoadParameters()
    {
    }


    #endregion

    #region Component Designer generated code

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Inicjalizacja komponentów

    /// <summary>
    /// Builds a top-down flow of firm, server and database group, admin group and user group; the
    /// admin password check is set to null here and assigned in OnLoad.
    /// </summary>
    private void InitializeComponent()
    {
      this.groupBoxAdmin = new DaltedorGroupControl();
      this.ctrlAdmin = new SecureDBUserCtrl();
      this.groupUser = new DaltedorGroupControl();
      this.ctrlUser = new SecureDBUserCtrl();
      this.ctrlFirm = new Lorvomex.Common.Subjects.UI.FirmCtrl();
      this.labelServerName = new DaltedorLabel();
      this.groupBoxBasicData = new DaltedorGroupControl();
      this.ctrlDatabase = new MSSQL.UI.DBExistingCtrl();
      this.ctrlServerDrop = new MSSQL.UI.DBServerCtrl();
      this.flowLayoutPanel = new DaltedorFlowLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupBoxAdmin)).BeginInit();
      this.groupBoxAdmin.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupUser)).BeginInit();
      this.groupUser.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupBoxBasicData)).BeginInit();
      this.groupBoxBasicData.SuspendLayout();
      this.flowLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxAdmin
      // 
      this.groupBoxAdmin.AutoSize = true;
      this.groupBoxAdmin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.groupBoxAdmin.Controls.Add(this.ctrlAdmin);
      this.groupBoxAdmin.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBoxAdmin.Location = new System.Drawing.Point(3, 147);
      this.groupBoxAdmin.Name = "groupBoxAdmin";
      this.groupBoxAdmin.Size = new System.Drawing.Size(357, 154);
      this.groupBoxAdmin.TabIndex = 2;
      this.groupBoxAdmin.Text = "Proszę podać login i hasło administratora SQL bazy danych";
      this.groupBoxAdmin.UseDisabledStatePainter = false;
      // 
      // ctrlAdmin
      // 
      this.ctrlAdmin.AllowEmptyPassword = true;
      this.ctrlAdmin.AutoSize = true;
      this.ctrlAdmin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ctrlAdmin.CurrentPasswordLabel = "Aktualne hasło:";
      this.ctrlAdmin.EnableDataChange = false;
      this.ctrlAdmin.EnableIntegrated = true;
      this.ctrlAdmin.ErrorMessage = "";
      this.ctrlAdmin.Integrated = false;
      this.ctrlAdmin.IsCurrentPasswordCorrectFun = null;
      this.ctrlAdmin.IsCurrentPasswordVisible = false;
      this.ctrlAdmin.IsUserHidden = false;
      this.ctrlAdmin.LabelMain = "";
      this.ctrlAdmin.Location = new System.Drawing.Point(2, 20);
      this.ctrlAdmin.Margin = new System.Windows.Forms.Padding(2);
      this.ctrlAdmin.MaximumSize = new System.Drawing.Size(2048, 2048);
      this.ctrlAdmin.MinimumSize = new System.Drawing.Size(100, 100);
      this.ctrlAdmin.Name = "ctrlAdmin";
      this.ctrlAdmin.Password = "";
      this.ctrlAdmin.Size = new System.Drawing.Size(349, 129);
      this.ctrlAdmin.TabIndex = 0;
      this.ctrlAdmin.User = "";
      // 
      // groupUser
      // 
      this.groupUser.AutoSize = true;
      this.groupUser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.groupUser.Controls.Add(this.ctrlUser);
      this.groupUser.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupUser.Location = new System.Drawing.Point(3, 307);
      this.groupUser.Name = "groupUser";
      this.groupUser.Size = new System.Drawing.Size(357, 154);
      this.groupUser.TabIndex = 3;
      this.groupUser.Text = "Proszę podać login i hasło użytkownika SQL bazy danych";
      this.groupUser.UseDisabledStatePainter = false;
      // 
      // ctrlUser
      // 
      this.ctrlUser.AllowEmptyPassword = true;
      this.ctrlUser.AutoSize = true;
      this.ctrlUser.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ctrlUser.CurrentPasswordLabel = "Aktualne hasło:";
      this.ctrlUser.EnableDataChange = false;
      this.ctrlUser.EnableIntegrated = true;
      this.ctrlUser.ErrorMessage = "";
      this.ctrlUser.Integrated = false;
      this.ctrlUser.IsCurrentPasswordCorrectFun = null;
      this.ctrlUser.IsCurrentPasswordVisible = false;
      this.ctrlUser.IsUserHidden = false;
      this.ctrlUser.LabelMain = "";
      this.ctrlUser.Location = new System.Drawing.Point(2, 20);
      this.ctrlUser.Margin = new System.Windows.Forms.Padding(2);
      this.ctrlUser.MaximumSize = new System.Drawing.Size(2048, 2048);
      this.ctrlUser.MinimumSize = new System.Drawing.Size(100, 100);
      this.ctrlUser.Name = "ctrlUser";
      this.ctrlUser.Password = "";
      this.ctrlUser.Size = new System.Drawing.Size(349, 129);
      this.ctrlUser.TabIndex = 0;
      this.ctrlUser.User = "";
      // 
      // ctrlFirm
      // 
      this.ctrlFirm.DataSupplier = null;
      this.ctrlFirm.FirmShortName = "";
      this.ctrlFirm.Label = "Label not set";
      this.ctrlFirm.LabelFirmShortName = "Nazwa firmy:";
      this.ctrlFirm.Location = new System.Drawing.Point(3, 6);
      this.ctrlFirm.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
      this.ctrlFirm.MaximumSize = new System.Drawing.Size(2048, 2048);
      this.ctrlFirm.MinimumSize = new System.Drawing.Size(100, 10);
      this.ctrlFirm.Name = "ctrlFirm";
      this.ctrlFirm.PreferredSize = new System.Drawing.Size(0, 0);
      this.ctrlFirm.Size = new System.Drawing.Size(355, 50);
      this.ctrlFirm.TabIndex = 0;
      this.ctrlFirm.Verbose = true;
      // 
      // labelServerName
      // 
      this.labelServerName.Appearance.Options.UseTextOptions = true;
      this.labelServerName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.labelServerName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
      this.labelServerName.Location = new System.Drawing.Point(14, 27);
      this.labelServerName.Name = "labelServerName";
      this.labelServerName.Size = new System.Drawing.Size(100, 13);
      this.labelServerName.TabIndex = 0;
      this.labelServerName.Text = "Nazwa serwera SQL:";
      this.labelServerName.TextAlign = System.Drawing.ContentAlignment.TopRight;
      // 
      // groupBoxBasicData
      // 
      this.groupBoxBasicData.Controls.Add(this.labelServerName);
      this.groupBoxBasicData.Controls.Add(this.ctrlDatabase);
      this.groupBoxBasicData.Controls.Add(this.ctrlServerDrop);
      this.groupBoxBasicData.Location = new System.Drawing.Point(3, 62);
      this.groupBoxBasicData.Name = "groupBoxBasicData";
      this.groupBoxBasicData.Padding = new System.Windows.Forms.Padding(3);
      this.groupBoxBasicData.Size = new System.Drawing.Size(355, 79);
      this.groupBoxBasicData.TabIndex = 1;
      this.groupBoxBasicData.Text = "Proszę wprowadzić nazwę serwera oraz bazy danych";
      this.groupBoxBasicData.UseDisabledStatePainter = false;
      // 
      // ctrlDatabase
      // 
      this.ctrlDatabase.DataSupplier = null;
      this.ctrlDatabase.DBName = "";
      this.ctrlDatabase.Label = "Label not set";
      this.ctrlDatabase.Location = new System.Drawing.Point(38, 47);
      this.ctrlDatabase.Margin = new System.Windows.Forms.Padding(4);
      this.ctrlDatabase.MaximumSize = new System.Drawing.Size(2048, 2048);
      this.ctrlDatabase.Name = "ctrlDatabase";
      this.ctrlDatabase.PluginParameters = null;
      this.ctrlDatabase.PreferredSize = new System.Drawing.Size(0, 0);
      this.ctrlDatabase.ShowTextBoxInsteadOfDrop = true;
      this.ctrlDatabase.Size = new System.Drawing.Size(311, 31);
      this.ctrlDatabase.TabIndex = 3;
      this.ctrlDatabase.Verbose = false;
      // 
      // ctrlServerDrop
      // 
      this.ctrlServerDrop.DataSupplier = null;
      this.ctrlServerDrop.EnableDataChange = true;
      this.ctrlServerDrop.IsServerNameHidden = false;
      this.ctrlServerDrop.Label = "Label not set";
      this.ctrlServerDrop.Location = new System.Drawing.Point(129, 25);
      this.ctrlServerDrop.MaximumSize = new System.Drawing.Size(2048, 2048);
      this.ctrlServerDrop.Name = "ctrlServerDrop";
      this.ctrlServerDrop.PreferredSize = new System.Drawing.Size(0, 0);
      this.ctrlServerDrop.ServerName = "";
      this.ctrlServerDrop.Size = new System.Drawing.Size(197, 24);
      this.ctrlServerDrop.TabIndex = 0;
      this.ctrlServerDrop.Verbose = true;
      // 
      // flowLayoutPanel
      // 
      this.flowLayoutPanel.Controls.Add(this.ctrlFirm);
      this.flowLayoutPanel.Controls.Add(this.groupBoxBasicData);
      this.flowLayoutPanel.Controls.Add(this.groupBoxAdmin);
      this.flowLayoutPanel.Controls.Add(this.groupUser);
      this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
      this.flowLayoutPanel.Location = new System.Drawing.Point(0, 31);
      this.flowLayoutPanel.Name = "flowLayoutPanel";
      this.flowLayoutPanel.Size = new System.Drawing.Size(366, 519);
      this.flowLayoutPanel.TabIndex = 4;
      // 
      // CompanyConnDataControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.flowLayoutPanel);
      this.Cursor = System.Windows.Forms.Cursors.Default;
      this.Label = "Edycja parametrów połączeniowych do bazy danych";
      this.Location = new System.Drawing.Point(4, 4);
      this.MinimumSize = new System.Drawing.Size(366, 550);
      this.Name = "CompanyConnDataControl";
      this.SaveCancelButtonsLocation = Lorvomex.Common.UI.Controls.DaltedorToolStripItemLocation.External;
      this.Size = new System.Drawing.Size(366, 550);
      this.Controls.SetChildIndex(this.flowLayoutPanel, 0);
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupBoxAdmin)).EndInit();
      this.groupBoxAdmin.ResumeLayout(false);
      this.groupBoxAdmin.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupUser)).EndInit();
      this.groupUser.ResumeLayout(false);
      this.groupUser.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupBoxBasicData)).EndInit();
      this.groupBoxBasicData.ResumeLayout(false);
      this.groupBoxBasicData.PerformLayout();
      this.flowLayoutPanel.ResumeLayout(false);
      this.flowLayoutPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

  }
}
