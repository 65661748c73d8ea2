/*
 * A user-control for entering SQL Server login settings. The user picks Windows or SQL
 * authentication, types a user name and password, and can be asked to repeat the password. The two
 * radio buttons hold the authentication choice, and every path that changes it also enables or
 * disables the user and password boxes to match. Validate and CheckErrorRefersToUserName mark
 * faulty boxes through the inherited ErrorProvider. Hosts set IsCloudDb and IsAccountCreator
 * before calling Validate so the password strength rule can apply.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.UI.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
  public class DBUserCtrl : DaltedorUIBaseControl
  {
    /// <summary>
    /// Controls both whether the repeat row is visible and whether Validate compares and checks the
    /// repeat box.
    /// </summary>
    private bool showPasswordRepeat;
    private bool allowEmptyPassword;
    /// <summary>
    /// Radio clicks and key presses set this to true unconditionally, while text edits follow
    /// enableDataChange.
    /// </summary>
    private bool dataChanged;
    private bool enableDataChange;
    /// <summary>
    /// These are plain public fields, so setting them changes nothing on screen. Validate is the
    /// only code here that reads them.
    /// </summary>
    public bool IsCloudDb;
    public bool IsAccountCreator;
    /// <summary>
    /// Defaults to false, so the Integrated setter turns every request into SQL authentication
    /// until EnableIntegrated is set to true.
    /// </summary>
    private bool enableIntegrated;
    private System.ComponentModel.IContainer components;
    private DaltedorPanel daltedorPanelLabelMain;
    private DaltedorLabel labelMain;
    private DaltedorPanel daltedorPanelAuthorization;
    private DaltedorRadioButton radioSQL;
    private DaltedorRadioButton radioWindows;
    private DaltedorPanel daltedorPanelLabelSQLAuth;
    private DaltedorLabel labelSQLAuth;
    private DaltedorPanel daltedorPanelUser;
    private DaltedorTextBox textBoxUser;
    private DaltedorLabel labelUser;
    private DaltedorPanel daltedorPanelPassword;
    private DaltedorTextBox textBoxPassword;
    private DaltedorLabel labelPassword;
    private DaltedorPanel daltedorPanelRepeatPassword;
    private DaltedorLabel labelPasswordRpt;
    private DaltedorTextBox textBoxPasswordRpt;
    private DaltedorPanel daltedorPanelError;
    private DaltedorLabel labelErrorMsg;
    private DaltedorFlowLayoutPanel flowLayoutPanel;

    public DBUserCtrl()
    {
      this.InitializeComponent();
      // The edit boxes start enabled only if the designer checked SQL login, and Windows login is
      // checked to match.
      this.textBoxUser.Enabled = this.textBoxPassword.Enabled = this.radioSQL.Checked;
      this.radioWindows.Checked = !this.radioSQL.Checked;
      // showPasswordRepeat starts false, so this call hides the repeat row until
      // ShowPasswordRepeat is set.
      this.ManagePasswordRepeat();
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      // The handlers are attached in OnLoad, after construction, so text set during construction
      // does not count as a change.
      this.textBoxUser.TextChanged += new EventHandler(this.TextBoxChanged);
      this.textBoxPassword.TextChanged += new EventHandler(this.TextBoxChanged);
      this.textBoxPasswordRpt.TextChanged += new EventHandler(this.TextBoxChanged);
    }

    public bool ShowPasswordRepeat
    {
      get => this.showPasswordRepeat;
      set
      {
        this.showPasswordRepeat = value;
        this.ManagePasswordRepeat();
      }
    }

    public bool AllowEmptyPassword
    {
      get => this.allowEmptyPassword;
      set => this.allowEmptyPassword = value;
    }

    public bool EnableIntegrated
    {
      get => this.enableIntegrated;
      set
      {
        // Switching to SQL login happens before enableIntegrated is updated, while Integrated
        // still sees the old value of EnableIntegrated. Setting false afterwards forces it to
        // false anyway.
        if (!value)
        {
          this.radioSQL.Checked = true;
          this.Integrated = false;
        }
        // Suspending layout lets the two visibility changes below reflow the flow panel once
        // instead of twice.
        this.SuspendLayout();
        this.enableIntegrated = value;
        // Exactly one of the two rows is shown: the radio choice when integrated login is enabled,
        // otherwise the static SQL-authentication label.
        this.daltedorPanelAuthorization.Visible = this.enableIntegrated;
        this.daltedorPanelLabelSQLAuth.Visible = !this.enableIntegrated;
        this.ResumeLayout(true);
      }
    }

    public string LabelMain
    {
      get => this.labelMain.Text;
      set
      {
        this.labelMain.Text = value;
        // The row is hidden for null, empty or whitespace text such as "  ", so the flow layout
        // closes the gap.
        this.daltedorPanelLabelMain.Visible = !string.IsNullOrWhiteSpace(value);
      }
    }

    public bool Integrated
    {
      // There is no backing field; the radio button state is the only storage, so the value always
      // reflects the screen.
      get => this.radioWindows.Checked;
      set
      {
        // While integrated login is disabled, any request for Windows authentication becomes SQL
        // authentication.
        if (!this.EnableIntegrated)
          value = false;
        // Each branch sets only the chosen radio to true and leaves the other radio untouched
        // here.
        if (value)
          this.radioWindows.Checked = value;
        else
          this.radioSQL.Checked = !value;
        // The user and password boxes are editable only under SQL authentication.
        this.textBoxUser.Enabled = this.textBoxPassword.Enabled = this.radioSQL.Checked;
      }
    }

    public string User
    {
      // Under Windows authentication both User and Password return empty strings, whatever the
      // boxes hold.
      get => this.Integrated ? "" : this.textBoxUser.Text;
      // Writing a name under Windows authentication still fills the box, but the getter keeps
      // returning "" until SQL authentication is chosen.
      set => this.textBoxUser.Text = value;
    }

    public string Password
    {
      get => this.Integrated ? "" : this.textBoxPassword.Text;
      // The setter ignores its value, so the password box is filled only by typing or through
      // PasswordTextBox.
      set {}
    }

    /// <summary>
    /// Reading Text through this box returns the typed password even under Windows authentication,
    /// unlike Password.
    /// </summary>
    public DaltedorTextBox PasswordTextBox => this.textBoxPassword;

    /// <summary>
    /// Only the main box is cleared, not the repeat box. After OnLoad the resulting TextChanged
    /// event marks the data changed if tracking is on.
    /// </summary>
    public void ClearPassword() => this.textBoxPassword.Text = string.Empty;

    public string ErrorMessage
    {
      get => this.labelErrorMsg.Text;
      set
      {
        this.labelErrorMsg.Text = value;
        // Validate sets this to "" at the start, which hides the error row before any new checks
        // run.
        this.daltedorPanelError.Visible = !string.IsNullOrWhiteSpace(value);
      }
    }

    public bool EnableDataChange
    {
      get => this.enableDataChange;
      set
      {
        // Turning change tracking off also drops any change already recorded.
        if (!value)
          this.dataChanged = false;
        this.enableDataChange = value;
      }
    }

    /// <summary>
    /// A mouse click checks the radio by itself, so this handler only records the change and locks
    /// the credential boxes.
    /// </summary>
    private void _radioWindows_Click(object sender, EventArgs e)
    {
      this.dataChanged = true;
      this.textBoxUser.Enabled = this.textBoxPassword.Enabled = false;
    }

    private void _radioWindows_KeyDown(object sender, KeyEventArgs e)
    {
      // Only Space and Enter select the option. The handler checks the radio itself because,
      // unlike a click, a key press does not.
      if (e.KeyCode != Keys.Space && e.KeyCode != Keys.Return)
        return;
      this.dataChanged = true;
      this.textBoxUser.Enabled = this.textBoxPassword.Enabled = false;
      this.radioWindows.Checked = true;
    }

    private void _radioSQL_Click(object sender, EventArgs e)
    {
      this.dataChanged = true;
      this.textBoxUser.Enabled = this.textBoxPassword.Enabled = true;
    }

    private void _radioSQL_KeyDown(object sender, KeyEventArgs e)
    {
      // Mirrors _radioWindows_KeyDown, but it selects SQL authentication and unlocks the boxes.
      if (e.KeyCode != Keys.Space && e.KeyCode != Keys.Return)
        return;
      this.dataChanged = true;
      this.textBoxUser.Enabled = this.textBoxPassword.Enabled = true;
      this.radioSQL.Checked = true;
    }

    private void ManagePasswordRepeat() => this.daltedorPanelRepeatPassword.Visible = this.showPasswordRepeat;

    /// <summary>
    /// Clears earlier errors and the message first, so every call reports only the current input.
    /// With Windows authentication it always returns true.
    /// </summary>
    public bool Validate()
    {
      bool valid = true;
      this.ErrorProvider.Clear();
      this.ErrorMessage = "";
      if (!this.Integrated)
      {
        // The check goes through User, and Trim makes a name of only spaces fail. For example "
        // " becomes "" and gets the empty-name error.
        if (string.IsNullOrEmpty(this.User.Trim()))
        {
          this.ErrorProvider.SetError(this.textBoxUser, Lorvomex.Modules.DALPlugin.MSSQL.Resource.EmptyDBUserName);
          valid = false;
        }
        // Texts are compared only when the repeat row is shown.
        if (this.showPasswordRepeat && this.textBoxPassword.Text != this.textBoxPasswordRpt.Text)
        {
          this.ErrorProvider.SetError(this.textBoxPasswordRpt, Lorvomex.Modules.DALPlugin.MSSQL.Resource.PasswordsAreNotEquals);
          valid = false;
        }
        // Both boxes must pass the strength rule, but the repeat box counts only while its row is
        // shown. The rule is applied only when IsCloudDb and IsAccountCreator are both set.
        if ((!this.ValidatePassword(this.textBoxPassword.Text) || this.showPasswordRepeat && !this.ValidatePassword(this.textBoxPasswordRpt.Text)) && this.IsCloudDb && this.IsAccountCreator)
        {
          // All three checks run without stopping early, so several boxes can be marked at once. A
          // strength failure is shown on the main box even when only the repeat box failed.
          this.ErrorProvider.SetError(this.textBoxPassword, Lorvomex.Modules.DALPlugin.MSSQL.Resource.PasswordPolicyNotCorrect);
          valid = false;
        }
      }
      return valid;
    }

    /// <summary>
    /// Needs at least 8 characters with at least one upper-case letter, one lower-case letter and
    /// one digit. For example "Abcdefg1" passes, while "abcdefg1" and "Abcdefgh" fail. Characters
    /// of any other kind are accepted but count toward none of the three.
    /// </summary>
    private bool ValidatePassword(string input)
    {
      if (string.IsNullOrEmpty(input) || input.Length < 8)
        return false;
      bool hasUpper = false;
      bool hasLower = false;
      bool hasDigit = false;
      // char.IsUpper and char.IsLower use Unicode categories, so non-ASCII letters such as 'Ä'
      // also count. char.IsDigit accepts any Unicode decimal digit.
      foreach (char c in input)
      {
        // The else-if chain tests each character against one class only, and a letter never also
        // counts as a digit.
        if (char.IsUpper(c))
          hasUpper = true;
        else if (char.IsLower(c))
          hasLower = true;
        else if (char.IsDigit(c))
          hasDigit = true;
      }
      // For example "ABCDEFG1" has upper-case letters and a digit but no lower-case letter, so it
      // returns false.
      return hasUpper && hasLower && hasDigit;
    }

    /// <summary>
    /// Only the ParamName values "UserName" and "SAUser" mark the user box and add a warning. Every
    /// other case, including a null exception, sets valid to true and returns an empty result.
    /// </summary>
    public IResult CheckErrorRefersToUserName(DALPluginParameterIncorrectException ex, out bool valid)
    {
      // The result is returned even when nothing was added, so callers get an empty result rather
      // than null when the error is unrelated.
      CResult result = new CResult(Lorvomex.Modules.DALPlugin.MSSQL.Resource.FRes_MSSQLPlugin_Validate);
      // The comparison is exact and case-sensitive, so "username" does not match.
      if (ex != null && !string.IsNullOrWhiteSpace(ex.ParamName) && (ex.ParamName == "UserName" || ex.ParamName == "SAUser"))
      {
        this.ErrorProvider.SetError(this.textBoxUser, Lorvomex.Modules.DALPlugin.MSSQL.Resource.WrongDBUserName);
        // The warning carries the offending parameter name next to the message shown on the box.
        result.Add(new ObjectValidationWarning(Lorvomex.Modules.DALPlugin.MSSQL.Resource.WrongDBUserName, ex.ParamName));
        valid = false;
      }
      else
        valid = true;
      return result;
    }

    /// <summary>
    /// Typing marks the data as changed only while EnableDataChange is true.
    /// </summary>
    private void TextBoxChanged(object sender, EventArgs e) => this.dataChanged = this.enableDataChange;

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the child controls and sets them up inside BeginInit/SuspendLayout pairs. It stacks
    /// the panels top-down in this order: main label, SQL-auth label, radio row, user, password,
    /// repeat password, error. radioSQL's EditValue is set to true here, and the constructor reads
    /// that value to decide the starting authentication mode.
    /// </summary>
    private void InitializeComponent()
    {
      this.daltedorPanelLabelMain = new DaltedorPanel();
      this.labelMain = new DaltedorLabel();
      this.daltedorPanelAuthorization = new DaltedorPanel();
      this.radioSQL = new DaltedorRadioButton();
      this.radioWindows = new DaltedorRadioButton();
      this.daltedorPanelLabelSQLAuth = new DaltedorPanel();
      this.labelSQLAuth = new DaltedorLabel();
      this.daltedorPanelUser = new DaltedorPanel();
      this.textBoxUser = new DaltedorTextBox();
      this.labelUser = new DaltedorLabel();
      this.daltedorPanelPassword = new DaltedorPanel();
      this.textBoxPassword = new DaltedorTextBox();
      this.labelPassword = new DaltedorLabel();
      this.daltedorPanelRepeatPassword = new DaltedorPanel();
      this.labelPasswordRpt = new DaltedorLabel();
      this.textBoxPasswordRpt = new DaltedorTextBox();
      this.daltedorPanelError = new DaltedorPanel();
      this.labelErrorMsg = new DaltedorLabel();
      this.flowLayoutPanel = new DaltedorFlowLayoutPanel();
      ((System.ComponentModel.ISupportInitialize) this.errorProvider).BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.daltedorPanelLabelMain).BeginInit();
            daltedorPanelLabelMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.daltedorPanelAuthorization).BeginInit();
            daltedorPanelAuthorization.SuspendLayout();
      this.radioSQL.Properties.BeginInit();
      this.radioWindows.Properties.BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.daltedorPanelLabelSQLAuth).BeginInit();
            daltedorPanelLabelSQLAuth.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize) this.daltedorPanelUser).BeginInit();
            daltedorPanelUser.SuspendLayout();
      this.textBoxUser.Properties.BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.daltedorPanelPassword).BeginInit();
            daltedorPanelPassword.SuspendLayout();
      this.textBoxPassword.Properties.BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.daltedorPanelRepeatPassword).BeginInit();
            daltedorPanelRepeatPassword.SuspendLayout();
      this.textBoxPasswordRpt.Properties.BeginInit();
      ((System.ComponentModel.ISupportInitialize) this.daltedorPanelError).BeginInit();
            daltedorPanelError.SuspendLayout();
            flowLayoutPanel.SuspendLayout();
      this.SuspendLayout();
            daltedorPanelLabelMain.AutoSize = true;
      this.daltedorPanelLabelMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.daltedorPanelLabelMain.BorderStyle = BorderStyles.NoBorder;
            daltedorPanelLabelMain.Controls.Add(labelMain);
            daltedorPanelLabelMain.Location = new Point(3, 3);
            daltedorPanelLabelMain.Name = "daltedorPanelLabelMain";
            daltedorPanelLabelMain.Size = new Size(191, 31);
            daltedorPanelLabelMain.TabIndex = 28;
      this.daltedorPanelLabelMain.UseDisabledStatePainter = false;
      this.labelMain.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
      this.labelMain.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            labelMain.Location = new Point(3, 3);
            labelMain.Name = "labelMain";
            labelMain.Padding = new Padding(0, 6, 0, 6);
            labelMain.Size = new Size(185, 25);
            labelMain.TabIndex = 10;
            labelMain.Text = "Parametry logowania użytkownika SQL";
      this.labelMain.TextAlign = ContentAlignment.TopLeft;
            daltedorPanelAuthorization.AutoSize = true;
      this.daltedorPanelAuthorization.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.daltedorPanelAuthorization.BorderStyle = BorderStyles.NoBorder;
            daltedorPanelAuthorization.Controls.Add(radioSQL);
            daltedorPanelAuthorization.Controls.Add(radioWindows);
            daltedorPanelAuthorization.Location = new Point(3, 77);
            daltedorPanelAuthorization.MaximumSize = new Size(0, 54);
            daltedorPanelAuthorization.MinimumSize = new Size(0, 54);
            daltedorPanelAuthorization.Name = "daltedorPanelAuthorization";
            daltedorPanelAuthorization.Size = new Size(188, 54);
            daltedorPanelAuthorization.TabIndex = 29;
      this.daltedorPanelAuthorization.UseDisabledStatePainter = false;
            radioSQL.Cursor = Cursors.Default;
      this.radioSQL.EditValue = true;
            radioSQL.Location = new Point(12, 27);
            radioSQL.Name = "radioSQL";
      this.radioSQL.Properties.Caption = "Uwierzytelnianie SQL";
            radioSQL.Size = new Size(173, 19);
            radioSQL.TabIndex = 12;
            radioSQL.Click += new EventHandler(this._radioSQL_Click);
            radioSQL.KeyDown += new KeyEventHandler(this._radioSQL_KeyDown);
            radioWindows.Cursor = Cursors.Default;
            radioWindows.Location = new Point(12, 6);
            radioWindows.Name = "radioWindows";
      this.radioWindows.Properties.Caption = "Uwierzytelnianie Windows";
            radioWindows.Size = new Size(173, 19);
            radioWindows.TabIndex = 11;
            radioWindows.Click += new EventHandler(this._radioWindows_Click);
            radioWindows.KeyDown += new KeyEventHandler(this._radioWindows_KeyDown);
            daltedorPanelLabelSQLAuth.AutoSize = true;
      this.daltedorPanelLabelSQLAuth.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.daltedorPanelLabelSQLAuth.BorderStyle = BorderStyles.NoBorder;
            daltedorPanelLabelSQLAuth.Controls.Add(labelSQLAuth);
            daltedorPanelLabelSQLAuth.Location = new Point(3, 40);
            daltedorPanelLabelSQLAuth.Name = "daltedorPanelLabelSQLAuth";
            daltedorPanelLabelSQLAuth.Size = new Size(125, 31);
            daltedorPanelLabelSQLAuth.TabIndex = 27;
      this.daltedorPanelLabelSQLAuth.UseDisabledStatePainter = false;
      this.labelSQLAuth.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
      this.labelSQLAuth.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            labelSQLAuth.Location = new Point(12, 9);
            labelSQLAuth.Margin = new Padding(9);
            labelSQLAuth.Name = "labelSQLAuth";
            labelSQLAuth.Size = new Size(104, 13);
            labelSQLAuth.TabIndex = 20;
            labelSQLAuth.Text = "Uwierzytelnianie SQL:";
      this.labelSQLAuth.TextAlign = ContentAlignment.TopLeft;
            daltedorPanelUser.AutoSize = true;
      this.daltedorPanelUser.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.daltedorPanelUser.BorderStyle = BorderStyles.NoBorder;
            daltedorPanelUser.Controls.Add(textBoxUser);
            daltedorPanelUser.Controls.Add(labelUser);
            daltedorPanelUser.Location = new Point(3, 137);
            daltedorPanelUser.Name = "daltedorPanelUser";
            daltedorPanelUser.Size = new Size(340, 27);
            daltedorPanelUser.TabIndex = 30;
      this.daltedorPanelUser.UseDisabledStatePainter = false;
            textBoxUser.Location = new Point(118, 4);
            textBoxUser.Margin = new Padding(3, 3, 30, 3);
      this.textBoxUser.MaxLength = 0;
            textBoxUser.Name = "textBoxUser";
      this.textBoxUser.PasswordChar = char.MinValue;
      this.textBoxUser.Properties.Appearance.Options.UseTextOptions = true;
      this.textBoxUser.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
      this.textBoxUser.Properties.BorderStyle = BorderStyles.Simple;
            textBoxUser.Size = new Size(192, 20);
            textBoxUser.TabIndex = 13;
      this.textBoxUser.TextAlign = HorizontalAlignment.Left;
      this.textBoxUser.UseSystemPasswordChar = false;
      this.labelUser.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      this.labelUser.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            labelUser.Location = new Point(54, 7);
            labelUser.Name = "labelUser";
            labelUser.Size = new Size(58, 13);
            labelUser.TabIndex = 14;
            labelUser.Text = "Użytkownik:";
      this.labelUser.TextAlign = ContentAlignment.TopRight;
            daltedorPanelPassword.AutoSize = true;
      this.daltedorPanelPassword.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.daltedorPanelPassword.BorderStyle = BorderStyles.NoBorder;
            daltedorPanelPassword.Controls.Add(textBoxPassword);
            daltedorPanelPassword.Controls.Add(labelPassword);
            daltedorPanelPassword.Location = new Point(3, 170);
            daltedorPanelPassword.Name = "daltedorPanelPassword";
            daltedorPanelPassword.Size = new Size(340, 27);
            daltedorPanelPassword.TabIndex = 31;
      this.daltedorPanelPassword.UseDisabledStatePainter = false;
            textBoxPassword.Location = new Point(118, 4);
            textBoxPassword.Margin = new Padding(3, 3, 30, 3);
      this.textBoxPassword.MaxLength = 0;
            textBoxPassword.Name = "textBoxPassword";
      this.textBoxPassword.PasswordChar = '*';
      this.textBoxPassword.Properties.Appearance.Options.UseTextOptions = true;
      this.textBoxPassword.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
      this.textBoxPassword.Properties.BorderStyle = BorderStyles.Simple;
      this.textBoxPassword.Properties.PasswordChar = '*';
            textBoxPassword.Size = new Size(192, 20);
            textBoxPassword.TabIndex = 15;
      this.textBoxPassword.TextAlign = HorizontalAlignment.Left;
      this.textBoxPassword.UseSystemPasswordChar = false;
      this.labelPassword.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      this.labelPassword.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            labelPassword.Location = new Point(81, 7);
            labelPassword.Name = "labelPassword";
            labelPassword.Size = new Size(31, 13);
            labelPassword.TabIndex = 16;
            labelPassword.Text = "Hasło:";
      this.labelPassword.TextAlign = ContentAlignment.TopRight;
            daltedorPanelRepeatPassword.AutoSize = true;
      this.daltedorPanelRepeatPassword.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.daltedorPanelRepeatPassword.BorderStyle = BorderStyles.NoBorder;
            daltedorPanelRepeatPassword.Controls.Add(labelPasswordRpt);
            daltedorPanelRepeatPassword.Controls.Add(textBoxPasswordRpt);
            daltedorPanelRepeatPassword.Location = new Point(3, 203);
            daltedorPanelRepeatPassword.MaximumSize = new Size(0, 27);
            daltedorPanelRepeatPassword.MinimumSize = new Size(0, 27);
            daltedorPanelRepeatPassword.Name = "daltedorPanelRepeatPassword";
            daltedorPanelRepeatPassword.Size = new Size(340, 27);
            daltedorPanelRepeatPassword.TabIndex = 32;
      this.daltedorPanelRepeatPassword.UseDisabledStatePainter = false;
      this.labelPasswordRpt.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
      this.labelPasswordRpt.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            labelPasswordRpt.Location = new Point(40, 7);
            labelPasswordRpt.Name = "labelPasswordRpt";
            labelPasswordRpt.Size = new Size(72, 13);
            labelPasswordRpt.TabIndex = 18;
            labelPasswordRpt.Text = "Powtórz hasło:";
      this.labelPasswordRpt.TextAlign = ContentAlignment.TopRight;
            textBoxPasswordRpt.Location = new Point(118, 4);
            textBoxPasswordRpt.Margin = new Padding(3, 3, 30, 3);
      this.textBoxPasswordRpt.MaxLength = 0;
            textBoxPasswordRpt.Name = "textBoxPasswordRpt";
      this.textBoxPasswordRpt.PasswordChar = '*';
      this.textBoxPasswordRpt.Properties.Appearance.Options.UseTextOptions = true;
      this.textBoxPasswordRpt.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
      this.textBoxPasswordRpt.Properties.BorderStyle = BorderStyles.Simple;
      this.textBoxPasswordRpt.Properties.PasswordChar = '*';
            textBoxPasswordRpt.Size = new Size(192, 20);
            textBoxPasswordRpt.TabIndex = 17;
      this.textBoxPasswordRpt.TextAlign = HorizontalAlignment.Left;
      this.textBoxPasswordRpt.UseSystemPasswordChar = false;
            daltedorPanelError.AutoSize = true;
      this.daltedorPanelError.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.daltedorPanelError.BorderStyle = BorderStyles.NoBorder;
            daltedorPanelError.Controls.Add(labelErrorMsg);
            daltedorPanelError.Location = new Point(3, 236);
            daltedorPanelError.Name = "daltedorPanelError";
            daltedorPanelError.Size = new Size(90, 31);
            daltedorPanelError.TabIndex = 33;
      this.daltedorPanelError.UseDisabledStatePainter = false;
      this.labelErrorMsg.Appearance.ForeColor = Color.Red;
      this.labelErrorMsg.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
      this.labelErrorMsg.Appearance.TextOptions.VAlignment = VertAlignment.Top;
            labelErrorMsg.Location = new Point(12, 9);
            labelErrorMsg.Margin = new Padding(9);
            labelErrorMsg.Name = "labelErrorMsg";
            labelErrorMsg.Size = new Size(69, 13);
            labelErrorMsg.TabIndex = 19;
            labelErrorMsg.Text = "Error message";
      this.labelErrorMsg.TextAlign = ContentAlignment.TopLeft;
            flowLayoutPanel.AutoSize = true;
      this.flowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flowLayoutPanel.Controls.Add(daltedorPanelLabelMain);
            flowLayoutPanel.Controls.Add(daltedorPanelLabelSQLAuth);
            flowLayoutPanel.Controls.Add(daltedorPanelAuthorization);
            flowLayoutPanel.Controls.Add(daltedorPanelUser);
            flowLayoutPanel.Controls.Add(daltedorPanelPassword);
            flowLayoutPanel.Controls.Add(daltedorPanelRepeatPassword);
            flowLayoutPanel.Controls.Add(daltedorPanelError);
      this.flowLayoutPanel.FlowDirection = FlowDirection.TopDown;
            flowLayoutPanel.Location = new Point(0, 0);
            flowLayoutPanel.Name = "flowLayoutPanel";
            flowLayoutPanel.Size = new Size(346, 270);
            flowLayoutPanel.TabIndex = 35;
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.AutoSize = true;
      this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.Controls.Add(flowLayoutPanel);
      this.Margin = new Padding(0);
      this.MinimumSize = new Size(100, 100);
      this.Name = "DBUserCtrl";
      this.Size = new Size(349, 273);
      this.Controls.SetChildIndex(flowLayoutPanel, 0);
      ((System.ComponentModel.ISupportInitialize) this.errorProvider).EndInit();
      ((System.ComponentModel.ISupportInitialize) this.daltedorPanelLabelMain).EndInit();
            daltedorPanelLabelMain.ResumeLayout(false);
            daltedorPanelLabelMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize) this.daltedorPanelAuthorization).EndInit();
            daltedorPanelAuthorization.ResumeLayout(false);
      this.radioSQL.Properties.EndInit();
      this.radioWindows.Properties.EndInit();
      ((System.ComponentModel.ISupportInitialize) this.daltedorPanelLabelSQLAuth).EndInit();
            daltedorPanelLabelSQLAuth.ResumeLayout(false);
            daltedorPanelLabelSQLAuth.PerformLayout();
      ((System.ComponentModel.ISupportInitialize) this.daltedorPanelUser).EndInit();
            daltedorPanelUser.ResumeLayout(false);
            daltedorPanelUser.PerformLayout();
      this.textBoxUser.Properties.EndInit();
      ((System.ComponentModel.ISupportInitialize) this.daltedorPanelPassword).EndInit();
            daltedorPanelPassword.ResumeLayout(false);
            daltedorPanelPassword.PerformLayout();
      this.textBoxPassword.Properties.EndInit();
      ((System.ComponentModel.ISupportInitialize) this.daltedorPanelRepeatPassword).EndInit();
            daltedorPanelRepeatPassword.ResumeLayout(false);
            daltedorPanelRepeatPassword.PerformLayout();
      this.textBoxPasswordRpt.Properties.EndInit();
      ((System.ComponentModel.ISupportInitialize) this.daltedorPanelError).EndInit();
            daltedorPanelError.ResumeLayout(false);
            daltedorPanelError.PerformLayout();
            flowLayoutPanel.ResumeLayout(false);
            flowLayoutPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
