/*
 * A login page that checks a user against the firm, either by name and password or by the current
 * Windows account. Validate opens a firm session and tries the user. When Check4Admin is set, it
 * then looks up the user's id and checks for the admin role. The first failure is shown on the
 * user box through the error provider. A passing login is written to
 * DividingCompanyScope.Instance, and the session is always closed before the method returns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.Users;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
	/// <summary>
	/// Login page control that tries the entered user against the firm. With Check4Admin set it
	/// also requires the administrator role. On success it stores the login in
	/// DividingCompanyScope.
	/// </summary>
	public class TryAppUserCtrl : global::Lorvomex.Common.UI.Controls.DaltedorUIControl
	{
		private IContainer components;

		private global::System.Windows.Forms.CheckBox uwCheckBox;

		private global::System.Windows.Forms.Label userLabel;

		private global::Lorvomex.Common.UI.Controls.DaltedorTextBox userTextBox;

		private global::Lorvomex.Common.UI.Controls.DaltedorTextBox passwordTextBox;

		private global::System.Windows.Forms.Label passwordLabel;

		private global::Lorvomex.Common.UI.Controls.DaltedorTextBox companyNameTextBox;

		private global::System.Windows.Forms.Label label1;

		public TryAppUserCtrl()
		{
			this.InitializeComponent();
			// The setter enables the login boxes itself, because CheckedChanged does not fire when
			// the value stays false.
			this.Integrated = false;
			this.Check4Admin = false;
		}

		/// <summary>
		/// Setting the check box raises CheckedChanged only when the value changes; that handler
		/// fills or clears the boxes. The line after it then sets the enabled state again, either
		/// way.
		/// </summary>
		public bool Integrated
		{
			get
			{
				return this.uwCheckBox.Checked;
			}
			set
			{
				this.uwCheckBox.Checked = value;
				this.userTextBox.Enabled = (this.passwordTextBox.Enabled = !this.uwCheckBox.Checked);
			}
		}

		public bool Check4Admin
		{
			get;
			set;
		}

		/// <summary>
		/// Write-only. The value is shown in a box that InitializeComponent disables, so the user
		/// can't edit it.
		/// </summary>
		public string TryingCompanyName
		{
			set
			{
				this.companyNameTextBox.Text = value;
			}
		}

		private void uwCheckBox_CheckedChanged_1(object sender, EventArgs e)
		{
			bool @checked = this.uwCheckBox.Checked;
			if (@checked)
			{
				string userDomainName = Environment.UserDomainName;
				this.userTextBox.Text = ((userDomainName == Environment.MachineName) ? Environment.UserName : (userDomainName + "\\" + Environment.UserName));
				this.userTextBox.Enabled = false;
				this.passwordTextBox.Text = string.Empty;
				this.passwordTextBox.Enabled = false;
			}
			else
			{
				this.userTextBox.Text = string.Empty;
				this.passwordTextBox.Text = string.Empty;
				this.userTextBox.Enabled = true;
				this.passwordTextBox.Enabled = true;
			}
		}

		/// <summary>
		/// valid starts true and is cleared by each failing step. Callers need both outputs,
		/// because valid and the result's error state can differ.
		/// </summary>
		public IResult Validate(out bool valid)
		{
			var result = new CResult("Validate");
			valid = true;
			using (new CursorScope(this, Cursors.WaitCursor))
			{
				try
				{
					// A whitespace-only name counts as empty. This check runs before FirmLogOn, so
					// the early return needs no logoff.
					bool userNameEmpty = string.IsNullOrEmpty(this.userTextBox.Text.Trim());
					if (userNameEmpty)
					{
						this.ErrorProvider.SetError(this.userTextBox, Resource.EmptyDBUserName);
						valid = false;
						return result;
					}
					// The firm session opened here is closed in the finally below, even when a
					// check fails or throws.
					result.Check(FApplication.FirmLogOn());
					try
					{
						result.Check(FUsers.TryUser(this.userTextBox.Text, new CUserPassword(this.passwordTextBox.Text), this.uwCheckBox.Checked));
						// The first user error message is shown if there is one, otherwise a
						// generic login error.
						var userErrors = result.GetErrors<UsersGeneralException>(true);
						bool error = result.Error;
						if (error)
						{
							bool hasUserErrors = userErrors != null && userErrors.Length != 0;
							if (hasUserErrors)
							{
								this.ErrorProvider.SetError(this.userTextBox, userErrors[0].Message);
							}
							else
							{
								this.ErrorProvider.SetError(this.userTextBox, "Błąd logowania użytkownika");
							}
							valid = false;
						}
						else
						{
							bool checkAdmin = this.Check4Admin;
							if (checkAdmin)
							{
								// Clears any earlier message before the admin checks, since a
								// passing user check leaves the box's error untouched.
								this.ErrorProvider.SetError(this.userTextBox, null);
								IIdentifier userId;
								result.Check(FUsers.GetUser(this.userTextBox.Text, out userId));
								bool isAdmin = false;
								bool success = result.Success;
								// When the user lookup fails, the role check is skipped and
								// isAdmin stays false.
								if (success)
								{
									result.Check(FRoles.HasAdminRole(userId, out isAdmin));
								}
								EVRIVIKException[] roleErrors = result.GetErrors<EVRIVIKException>(true);
								bool error2 = result.Error;
								if (error2)
								{
									bool hasRoleErrors = roleErrors != null && roleErrors.Length != 0;
									if (hasRoleErrors)
									{
										this.ErrorProvider.SetError(this.userTextBox, roleErrors[0].Message);
									}
									else
									{
										this.ErrorProvider.SetError(this.userTextBox, "Błąd weryfikacji zestawu praw użytkownika");
									}
									valid = false;
								}
								else
								{
									// A user who is not an admin makes the page invalid, but
									// nothing is added to the result, so the result can still
									// report success.
									bool notAdmin = !isAdmin;
									if (notAdmin)
									{
										this.ErrorProvider.SetError(this.userTextBox, "Użytkownik nie jest administratorem");
										valid = false;
									}
								}
							}
						}
						// The login is stored only when every check passed. The password is kept
						// only for a non-Windows login.
						bool storeLogin = valid && DividingCompanyScope.Instance != null;
						if (storeLogin)
						{
							DividingCompanyScope.Instance.AppUserIntegrated = this.uwCheckBox.Checked;
							DividingCompanyScope.Instance.AppUserLogin = this.userTextBox.Text;
							bool storePassword = !this.uwCheckBox.Checked;
							if (storePassword)
							{
								DividingCompanyScope.Instance.AppUserPwd = this.passwordTextBox.Text;
							}
						}
					}
					finally
					{
						// A logoff failure is recorded in the result but does not change valid.
						result.Check(FApplication.FirmLogOff());
					}
				}
				catch (Exception ex)
				{
					// Any exception makes the page invalid and is carried in the result.
					valid = false;
					// This also catches exceptions thrown by FirmLogOn. In that case the inner
					// finally was never entered, so no logoff is attempted.
					result.Add(ex);
				}
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			bool disposeComponents = disposing && this.components != null;
			if (disposeComponents)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: company box at the top, then the Windows check box, user box and
		/// password box. The password box masks input with the system password character. Tab order
		/// runs user 1, password 2, check box 6, company 7. It also attaches the CheckedChanged
		/// handler the Integrated setter relies on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			this.barDockControlTop = new global::DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new global::DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new global::DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new global::DevExpress.XtraBars.BarDockControl();
			this.barManager = new global::DevExpress.XtraBars.BarManager(this.components);
			this.uwCheckBox = new global::System.Windows.Forms.CheckBox();
			this.userLabel = new global::System.Windows.Forms.Label();
			this.userTextBox = new global::Lorvomex.Common.UI.Controls.DaltedorTextBox();
			this.passwordTextBox = new global::Lorvomex.Common.UI.Controls.DaltedorTextBox();
			this.passwordLabel = new global::System.Windows.Forms.Label();
			this.companyNameTextBox = new global::Lorvomex.Common.UI.Controls.DaltedorTextBox();
			this.label1 = new global::System.Windows.Forms.Label();
			((ISupportInitialize)this.barManager).BeginInit();
			((ISupportInitialize)this.errorProvider).BeginInit();
			this.userTextBox.Properties.BeginInit();
			this.passwordTextBox.Properties.BeginInit();
			this.companyNameTextBox.Properties.BeginInit();
			base.SuspendLayout();
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new global::System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new global::System.Drawing.Size(376, 0);
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = global::System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new global::System.Drawing.Point(0, 180);
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new global::System.Drawing.Size(376, 0);
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = global::System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new global::System.Drawing.Point(0, 0);
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new global::System.Drawing.Size(0, 180);
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = global::System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new global::System.Drawing.Point(376, 0);
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new global::System.Drawing.Size(0, 180);
			this.barManager.AllowCustomization = false;
			this.barManager.AllowQuickCustomization = false;
			this.barManager.AllowShowToolbarsPopup = false;
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.MaxItemId = 0;
			this.uwCheckBox.AutoSize = true;
			this.uwCheckBox.BackColor = global::System.Drawing.Color.Transparent;
			this.uwCheckBox.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
			this.uwCheckBox.Location = new global::System.Drawing.Point(129, 56);
			this.uwCheckBox.Name = "uwCheckBox";
			this.uwCheckBox.Size = new global::System.Drawing.Size(186, 21);
			this.uwCheckBox.TabIndex = 6;
			this.uwCheckBox.Text = "Uwierzytelnianie Windows";
			this.uwCheckBox.UseVisualStyleBackColor = false;
			this.uwCheckBox.CheckedChanged += new global::System.EventHandler(this.uwCheckBox_CheckedChanged_1);
			this.userLabel.AutoSize = true;
			this.userLabel.BackColor = global::System.Drawing.Color.Transparent;
			this.userLabel.Location = new global::System.Drawing.Point(30, 87);
			this.userLabel.Name = "userLabel";
			this.userLabel.Size = new global::System.Drawing.Size(82, 17);
			this.userLabel.TabIndex = 1;
			this.userLabel.Text = "Użytkownik:";
			this.userTextBox.Location = new global::System.Drawing.Point(120, 84);
			this.userTextBox.MaxLength = 0;
			this.userTextBox.Name = "userTextBox";
			this.userTextBox.PasswordChar = '\0';
			this.userTextBox.Size = new global::System.Drawing.Size(205, 20);
			this.userTextBox.TabIndex = 1;
			this.userTextBox.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Left;
			this.userTextBox.UseSystemPasswordChar = false;
			this.passwordTextBox.Location = new global::System.Drawing.Point(120, 117);
			this.passwordTextBox.MaxLength = 0;
			this.passwordTextBox.Name = "passwordTextBox";
			this.passwordTextBox.PasswordChar = '\0';
			this.passwordTextBox.Properties.UseSystemPasswordChar = true;
			this.passwordTextBox.Size = new global::System.Drawing.Size(205, 22);
			this.passwordTextBox.TabIndex = 2;
			this.passwordTextBox.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Left;
			this.passwordTextBox.UseSystemPasswordChar = true;
			this.passwordLabel.AutoSize = true;
			this.passwordLabel.BackColor = global::System.Drawing.Color.Transparent;
			this.passwordLabel.Location = new global::System.Drawing.Point(30, 120);
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.Size = new global::System.Drawing.Size(48, 17);
			this.passwordLabel.TabIndex = 2;
			this.passwordLabel.Text = "Hasło:";
			this.companyNameTextBox.Enabled = false;
			this.companyNameTextBox.Location = new global::System.Drawing.Point(120, 27);
			this.companyNameTextBox.MaxLength = 0;
			this.companyNameTextBox.Name = "companyNameTextBox";
			this.companyNameTextBox.PasswordChar = '\0';
			this.companyNameTextBox.Size = new global::System.Drawing.Size(205, 20);
			this.companyNameTextBox.TabIndex = 7;
			this.companyNameTextBox.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Left;
			this.companyNameTextBox.UseSystemPasswordChar = false;
			this.label1.AutoSize = true;
			this.label1.BackColor = global::System.Drawing.Color.Transparent;
			this.label1.Location = new global::System.Drawing.Point(30, 29);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(47, 17);
			this.label1.TabIndex = 8;
			this.label1.Text = "Firma:";
			base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
			base.Controls.Add(this.label1);
			base.Controls.Add(this.companyNameTextBox);
			base.Controls.Add(this.passwordTextBox);
			base.Controls.Add(this.passwordLabel);
			base.Controls.Add(this.userTextBox);
			base.Controls.Add(this.userLabel);
			base.Controls.Add(this.uwCheckBox);
			this.DoubleBuffered = true;
			base.Name = "TryAppUserCtrl";
			base.Size = new global::System.Drawing.Size(376, 180);
			((ISupportInitialize)this.barManager).EndInit();
			((ISupportInitialize)this.errorProvider).EndInit();
			this.userTextBox.Properties.EndInit();
			this.passwordTextBox.Properties.EndInit();
			this.companyNameTextBox.Properties.EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
