/*
 * Drives a DTC configuration and test dialog. The user enters a SQL server, a database and a login
 * mode, and DTCDiagnoser runs a synchronous test against them. On failure the dialog shows the
 * error and may offer to apply a default configuration. That configuration is either run
 * in-process through DTCDiagnoser or split into firewall and MSDTC steps, each run by launching
 * the diagnoser executable with a switch and waiting for it while pumping UI messages. The static
 * helper uses the same launch-and-wait pattern with the /installer switch and disables the calling
 * control while it waits.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Defs;
using System.Diagnostics;
using System.Threading;

namespace Lorvomex.Common.DTCDiagnoser
{
    #region DTCConfigForm

    /// <summary>
    /// Modal dialog whose button handlers create a fresh DTCDiagnoser per click, so no diagnoser
    /// state survives between a test and a later default-config request.
    /// </summary>
    public class DTCConfigForm : Form
    {
        /// <summary>
        /// When true, default configuration passes _ExternalFirewallSetup and _ExternalMSDTCSetup
        /// to SetDefaultConfig so each step runs in a separate diagnoser process; when false, the
        /// two-delegate overload is used.
        /// </summary>
        private bool useExternalCall = false;

        public bool UseExternalCall
        {
            get { return useExternalCall; }
            set { useExternalCall = value; }
        }

        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxNonIntegrated;
        private TextBox textBoxPwd;
        private Label label7;
        private TextBox textBoxUser;
        private Label label5;
        private GroupBox groupBox2;
        private RadioButton radioButtonIntegrated;
        private RadioButton radioButtonNonIntegrated;
        private GroupBox groupBoxSCServer;
        private TextBox textBoxSCHost;
        private Label label3;
        private TextBox textBoxSCPort;
        private Label label8;
        private GroupBox groupBox1;
        private TextBox textBoxSQLSrv;
        private Label label2;
        private TextBox textBoxSQLDB;
        private Label label6;
        private CheckBox checkBoxSCServer;
        private Button btnTest;
        private Button btnOK;
        private Panel panelCtrls;
        private Label label4;
        private Button btnDefaultConfig;

        /// <summary>
        /// InitializeComponent must run first because it creates the host and port text boxes
        /// filled here from FConfig; the group holding them starts hidden and disabled.
        /// </summary>
        public DTCConfigForm()
        {
            InitializeComponent();

            textBoxSCHost.Text = FConfig.Host;
            textBoxSCPort.Text = FConfig.Port.ToString();
        }

        /// <summary>
        /// Setting true disables the integrated option and, if it was selected, switches to
        /// non-integrated, which through LoginTypeRadioButtonCheckedChanged enables the user and
        /// password group. Reading returns the inverse of the radio button's Enabled state.
        /// </summary>
        public bool DisableIntegratedLogin
        {
            get
            {
                return !radioButtonIntegrated.Enabled;
            }
            set
            {
                radioButtonIntegrated.Enabled = !value;
                if (value && radioButtonIntegrated.Checked)
                {
                    radioButtonNonIntegrated.Checked = true;
                }
            }
        }

        private void checkBoxSCServer_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxSCServer.Enabled = checkBoxSCServer.Checked;
        }

        /// <summary>
        /// Both radio buttons share this handler and both fire on a switch; the result depends only
        /// on the non-integrated button's state, so firing order does not matter.
        /// </summary>
        private void LoginTypeRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            groupBoxNonIntegrated.Enabled = radioButtonNonIntegrated.Checked;
        }

        /// <summary>
        /// The test runs on the UI thread. Success shows an information box. Any other result shows
        /// FormError with the diagnoser's last exception and result, then may offer default
        /// configuration. An exception anywhere is shown as an internal error.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            StringBuilder sbResult = new StringBuilder();

            try
            {
                // The panel fills the form, so hiding it reveals the label placed behind it.
                // Refresh repaints immediately because the test blocks the UI thread and no paint
                // messages are processed until it returns.
                this.panelCtrls.Visible = false;
                this.Refresh();

                DTCDiagnoser diag = null;
                DTCTestResults testRes = DTCTestResults.OK;
                try
                {
                    diag = new DTCDiagnoser();
                    string outMessage = string.Empty;
                    int outCode = 0;
                    if (radioButtonIntegrated.Checked)
                    {
                        testRes = diag.TestIntegrated(textBoxSQLSrv.Text, textBoxSQLDB.Text, outMessage, outCode);
                    }
                    else
                    {
                        testRes = diag.TestNonIntegrated(
                            textBoxSQLSrv.Text, textBoxSQLDB.Text, textBoxUser.Text, textBoxPwd.Text, outMessage, outCode
                            );
                    }
                }
                finally
                {
                    // The finally restores the controls even if construction or the test throws;
                    // the exception then reaches the outer catch.
                    this.panelCtrls.Visible = true;
                    this.Refresh();
                }

                if (testRes == DTCTestResults.OK)
                {
                    TopMostMessageBox.Show(Resources.Success, Resources.DTCProperlyConfigured + Environment.NewLine + Environment.NewLine + sbResult,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // diag is non-null here: if its constructor had thrown, control would already
                    // be in the outer catch.
                    FormError fErr = new FormError(diag.GetLastException(), diag.GetLastTestResult());
                    fErr.ShowDialog(this);

                    if (testRes != DTCTestResults.DBLoginFailed &&
                        testRes != DTCTestResults.DBOpeningError)//no point in proposing default config if failure was in database opening
                    {
                        string sEnquireMessage = Resources.TestingFailed;
                        bool isInstalled;

                        // The firewall-specific prompt is used only when the query reports success
                        // and the firewall is installed; a failed query falls back to the generic
                        // prompt.
                        if (Firewall.IsFirewallInstalled(out isInstalled).Success && isInstalled)
                        {
                            sEnquireMessage = Resources.TestingWFirewallFailed;
                        }

                        if (TopMostMessageBox.Show(Resources.DTCDiagnostics,
                            sEnquireMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            if(UseExternalCall)
                                _ExternalDefaultConfig(diag);
                            else
                                diag.SetDefaultConfig(DTCDiagnoserHelpers.DefaultConfigStageDelegate,
                                    DTCDiagnoserHelpers.DefaultConfigExceptionDelegate);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FormError fErr = new FormError(ex, Resources.InternalError);
                fErr.ShowDialog(this);
            }
        }

        /// <summary>
        /// Returns SetDefaultConfig's result; both callers here ignore it.
        /// </summary>
        private bool _ExternalDefaultConfig(DTCDiagnoser diag)
        {
            return diag.SetDefaultConfig(
                            DTCDiagnoserHelpers.DefaultConfigStageDelegate,
                            DTCDiagnoserHelpers.DefaultConfigExceptionDelegate,
                            _ExternalFirewallSetup,
                            _ExternalMSDTCSetup
                            );
        }

        /// <summary>
        /// Runs the diagnoser with /cfgfirewall, waits for it to exit, and returns its exit code as
        /// a DTCTestResults value. Any exception, such as a failed process start, is traced and
        /// yields GenericError.
        /// </summary>
        private DTCTestResults _ExternalFirewallSetup()
        {
            var res = DTCTestResults.GenericError;
            int exitCode = 0;
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(_GetDiagnoserPath(), "/cfgfirewall");
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;

                Process proc = Process.Start(psi);
                // The wait cursor stays on for the whole wait and is reset in the finally even if
                // the loop throws.
                Application.UseWaitCursor = true;
                try
                {
                    while (!proc.HasExited)
                    {
                        // DoEvents keeps the form repainting and responsive while the child
                        // process runs; the 10 ms sleep keeps the loop from spinning the CPU.
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                }
                finally
                {
                    Application.UseWaitCursor = false;
                }

                // The child process reports its outcome through its exit code using
                // DTCTestResults' numeric values; for example, an exit code equal to
                // (int)DTCTestResults.OK is read as success.
                exitCode = proc.ExitCode;
                try
                {
                    res = (DTCTestResults)exitCode;//validate cast
                }
                catch
                {
                    exitCode = -1001;//retval is invalid, something is wrong
                }

                return res;
            }
            catch (Exception ex)
            {
                // The trace records res and exitCode as they stood when the exception occurred, so
                // a failure before the process exits logs GenericError and 0.
                FTrace.TraceEvent(EVRIVIKTraceEventType.Error, "DTCConfig.ExternalFirewallSetup", ex.Message, ex, res, exitCode);
                return DTCTestResults.GenericError;
            }
        }

        /// <summary>
        /// Both external setup methods resolve the executable here, so they always launch the same
        /// binary.
        /// </summary>
        private string _GetDiagnoserPath()
        {
            string path;
            DTCDiagnoser.GetDTCDiagnoserPath(out path, true);//Get full path even if DEBUG mode
            return path;
        }

        /// <summary>
        /// Same launch-and-wait sequence as _ExternalFirewallSetup, using the /cfgmsdtc switch.
        /// </summary>
        private DTCTestResults _ExternalMSDTCSetup()
        {
            var res = DTCTestResults.GenericError;
            int exitCode = 0;
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo(_GetDiagnoserPath(), "/cfgmsdtc");
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;

                Process proc = Process.Start(psi);
                Application.UseWaitCursor = true;
                try
                {
                    while (!proc.HasExited)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                    }
                }
                finally
                {
                    Application.UseWaitCursor = false;
                }

                exitCode = proc.ExitCode;
                try
                {
                    res = (DTCTestResults)exitCode;//validate cast
                }
                catch
                {
                    exitCode = -1002;//retval is invalid, something is wrong
                }

                return (DTCTestResults)proc.ExitCode;
            }
            catch (Exception ex)
            {
                FTrace.TraceEvent(EVRIVIKTraceEventType.Error, "DTCConfig.xternalMSDTCSetup", ex.Message, ex, res, exitCode);
                return DTCTestResults.GenericError;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown modally closes it and returns OK to the caller
            // of ShowDialog.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Applies the default configuration directly, without running a test first; the path taken
        /// depends on UseExternalCall.
        /// </summary>
        private void btnDefaultConfig_Click(object sender, EventArgs e)
        {
            DTCDiagnoser diag = new DTCDiagnoser();
            if (UseExternalCall)
            {
                _ExternalDefaultConfig(diag);
                return;
            }

            diag.SetDefaultConfig(DTCDiagnoserHelpers.DefaultConfigStageDelegate,
                   DTCDiagnoserHelpers.DefaultConfigExceptionDelegate);
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxNonIntegrated = new System.Windows.Forms.GroupBox();
            this.textBoxPwd = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonIntegrated = new System.Windows.Forms.RadioButton();
            this.radioButtonNonIntegrated = new System.Windows.Forms.RadioButton();
            this.groupBoxSCServer = new System.Windows.Forms.GroupBox();
            this.textBoxSCHost = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxSCPort = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.textBoxSQLSrv = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxSQLDB = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.checkBoxSCServer = new System.Windows.Forms.CheckBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.panelCtrls = new System.Windows.Forms.Panel();
            this.btnDefaultConfig = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBoxNonIntegrated.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxSCServer.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panelCtrls.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxNonIntegrated
            // 
            this.groupBoxNonIntegrated.Controls.Add(this.textBoxPwd);
            this.groupBoxNonIntegrated.Controls.Add(this.label7);
            this.groupBoxNonIntegrated.Controls.Add(this.textBoxUser);
            this.groupBoxNonIntegrated.Controls.Add(this.label5);
            this.groupBoxNonIntegrated.Enabled = false;
            this.groupBoxNonIntegrated.Location = new System.Drawing.Point(12, 188);
            this.groupBoxNonIntegrated.Name = "groupBoxNonIntegrated";
            this.groupBoxNonIntegrated.Size = new System.Drawing.Size(259, 83);
            this.groupBoxNonIntegrated.TabIndex = 4;
            this.groupBoxNonIntegrated.TabStop = false;
            this.groupBoxNonIntegrated.Text = "Logowanie niezintegrowane";
            // 
            // textBoxPwd
            // 
            this.textBoxPwd.Location = new System.Drawing.Point(98, 45);
            this.textBoxPwd.Name = "textBoxPwd";
            this.textBoxPwd.PasswordChar = '*';
            this.textBoxPwd.Size = new System.Drawing.Size(136, 20);
            this.textBoxPwd.TabIndex = 3;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Użytkownik:";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(98, 19);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(136, 20);
            this.textBoxUser.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(20, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Hasło:";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButtonIntegrated);
            this.groupBox2.Controls.Add(this.radioButtonNonIntegrated);
            this.groupBox2.Location = new System.Drawing.Point(12, 100);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(259, 82);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Sposób logowania";
            // 
            // radioButtonIntegrated
            // 
            this.radioButtonIntegrated.AutoSize = true;
            this.radioButtonIntegrated.Checked = true;
            this.radioButtonIntegrated.Location = new System.Drawing.Point(23, 20);
            this.radioButtonIntegrated.Name = "radioButtonIntegrated";
            this.radioButtonIntegrated.Size = new System.Drawing.Size(143, 17);
            this.radioButtonIntegrated.TabIndex = 6;
            this.radioButtonIntegrated.TabStop = true;
            this.radioButtonIntegrated.Text = "Logowanie zintegrowane";
            this.radioButtonIntegrated.UseVisualStyleBackColor = true;
            this.radioButtonIntegrated.CheckedChanged += new System.EventHandler(this.LoginTypeRadioButtonCheckedChanged);
            // 
            // radioButtonNonIntegrated
            // 
            this.radioButtonNonIntegrated.AutoSize = true;
            this.radioButtonNonIntegrated.Location = new System.Drawing.Point(23, 46);
            this.radioButtonNonIntegrated.Name = "radioButtonNonIntegrated";
            this.radioButtonNonIntegrated.Size = new System.Drawing.Size(157, 17);
            this.radioButtonNonIntegrated.TabIndex = 7;
            this.radioButtonNonIntegrated.Text = "Logowanie niezintegrowane";
            this.radioButtonNonIntegrated.UseVisualStyleBackColor = true;
            this.radioButtonNonIntegrated.CheckedChanged += new System.EventHandler(this.LoginTypeRadioButtonCheckedChanged);
            // 
            // groupBoxSCServer
            // 
            this.groupBoxSCServer.Controls.Add(this.textBoxSCHost);
            this.groupBoxSCServer.Controls.Add(this.label3);
            this.groupBoxSCServer.Controls.Add(this.textBoxSCPort);
            this.groupBoxSCServer.Controls.Add(this.label8);
            this.groupBoxSCServer.Enabled = false;
            this.groupBoxSCServer.Location = new System.Drawing.Point(277, 188);
            this.groupBoxSCServer.Name = "groupBoxSCServer";
            this.groupBoxSCServer.Size = new System.Drawing.Size(259, 82);
            this.groupBoxSCServer.TabIndex = 1;
            this.groupBoxSCServer.TabStop = false;
            this.groupBoxSCServer.Text = "Lorvomex.Common.Server";
            this.groupBoxSCServer.Visible = false;
            // 
            // textBoxSCHost
            // 
            this.textBoxSCHost.Location = new System.Drawing.Point(98, 19);
            this.textBoxSCHost.Name = "textBoxSCHost";
            this.textBoxSCHost.Size = new System.Drawing.Size(136, 20);
            this.textBoxSCHost.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(20, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(32, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Host:";
            // 
            // textBoxSCPort
            // 
            this.textBoxSCPort.Location = new System.Drawing.Point(98, 45);
            this.textBoxSCPort.Name = "textBoxSCPort";
            this.textBoxSCPort.Size = new System.Drawing.Size(136, 20);
            this.textBoxSCPort.TabIndex = 4;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(20, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "Port:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.textBoxSQLSrv);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBoxSQLDB);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(259, 82);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "MS SQL";
            // 
            // textBoxSQLSrv
            // 
            this.textBoxSQLSrv.Location = new System.Drawing.Point(98, 19);
            this.textBoxSQLSrv.Name = "textBoxSQLSrv";
            this.textBoxSQLSrv.Size = new System.Drawing.Size(136, 20);
            this.textBoxSQLSrv.TabIndex = 2;
            this.textBoxSQLSrv.Text = "(local)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(67, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Serwer SQL:";
            // 
            // textBoxSQLDB
            // 
            this.textBoxSQLDB.Location = new System.Drawing.Point(98, 45);
            this.textBoxSQLDB.Name = "textBoxSQLDB";
            this.textBoxSQLDB.Size = new System.Drawing.Size(136, 20);
            this.textBoxSQLDB.TabIndex = 4;
            this.textBoxSQLDB.Text = "master";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(20, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Baza danych:";
            // 
            // checkBoxSCServer
            // 
            this.checkBoxSCServer.AutoSize = true;
            this.checkBoxSCServer.Location = new System.Drawing.Point(277, 165);
            this.checkBoxSCServer.Name = "checkBoxSCServer";
            this.checkBoxSCServer.Size = new System.Drawing.Size(204, 17);
            this.checkBoxSCServer.TabIndex = 0;
            this.checkBoxSCServer.Text = "Lorvomex.Common.Server jest obecny";
            this.checkBoxSCServer.UseVisualStyleBackColor = true;
            this.checkBoxSCServer.Visible = false;
            this.checkBoxSCServer.CheckedChanged += new System.EventHandler(this.checkBoxSCServer_CheckedChanged);
            // 
            // btnTest
            // 
            this.btnTest.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnTest.Location = new System.Drawing.Point(166, 294);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(106, 23);
            this.btnTest.TabIndex = 6;
            this.btnTest.Text = "Testuj";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnOK.Location = new System.Drawing.Point(196, 332);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panelCtrls
            // 
            this.panelCtrls.Controls.Add(this.groupBoxSCServer);
            this.panelCtrls.Controls.Add(this.btnOK);
            this.panelCtrls.Controls.Add(this.btnDefaultConfig);
            this.panelCtrls.Controls.Add(this.btnTest);
            this.panelCtrls.Controls.Add(this.checkBoxSCServer);
            this.panelCtrls.Controls.Add(this.groupBox1);
            this.panelCtrls.Controls.Add(this.groupBoxNonIntegrated);
            this.panelCtrls.Controls.Add(this.groupBox2);
            this.panelCtrls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCtrls.Location = new System.Drawing.Point(0, 0);
            this.panelCtrls.Name = "panelCtrls";
            this.panelCtrls.Size = new System.Drawing.Size(284, 368);
            this.panelCtrls.TabIndex = 0;
            // 
            // btnDefaultConfig
            // 
            this.btnDefaultConfig.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.btnDefaultConfig.Location = new System.Drawing.Point(20, 294);
            this.btnDefaultConfig.Name = "btnDefaultConfig";
            this.btnDefaultConfig.Size = new System.Drawing.Size(133, 23);
            this.btnDefaultConfig.TabIndex = 5;
            this.btnDefaultConfig.Text = "Domyślna konfiguracja";
            this.btnDefaultConfig.UseVisualStyleBackColor = true;
            this.btnDefaultConfig.Click += new System.EventHandler(this.btnDefaultConfig_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 238);
            this.label4.Location = new System.Drawing.Point(24, 121);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(237, 40);
            this.label4.TabIndex = 23;
            this.label4.Text = "Trwa testowanie usługi DTC,\r\nproszę czekać...";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DTCConfigForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 368);
            this.Controls.Add(this.panelCtrls);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DTCConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Konfiguracja i diagnostyka DTC";
            this.TopMost = true;
            this.groupBoxNonIntegrated.ResumeLayout(false);
            this.groupBoxNonIntegrated.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBoxSCServer.ResumeLayout(false);
            this.groupBoxSCServer.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panelCtrls.ResumeLayout(false);
            this.panelCtrls.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    #endregion

    public static class DTCConfigInstallerHelper
    {
        #region DTCConfigInstallerHelper

        /// <summary>
        /// The out parameters are assigned the current values before anything can throw, so callers
        /// always receive definite values. The diagnoser is launched only when GetDTCDiagnoserPath
        /// reports a path.
        /// </summary>
        public static void ConfigureAndDiagnoseDTC(Control caller, string currentServer, int currentPort, out string selectedHost, out int selectedPort)
        {
            selectedHost = currentServer;
            selectedPort = currentPort;

            int exitCode = 0;
            DTCTestResults res = DTCTestResults.OK;
            try
            {
                string path;
                if (DTCDiagnoser.GetDTCDiagnoserPath(out path, true))//Get full path even if DEBUG mode
                {
                    ProcessStartInfo psi = new ProcessStartInfo(path, "/installer");
                    psi.UseShellExecute = false;
                    psi.CreateNoWindow = true;

                    Process proc = Process.Start(psi);
                    Application.UseWaitCursor = true;
                    // The caller is disabled because DoEvents in the wait loop would otherwise let
                    // the user trigger it again while the child process runs; it is re-enabled in
                    // the finally.
                    if (caller != null)
                        caller.Enabled = false;
                    try
                    {
                        while (!proc.HasExited)
                        {
                            Application.DoEvents();
                            Thread.Sleep(10);
                        }
                    }
                    finally
                    {
                        if (caller != null)
                            caller.Enabled = true;
                        Application.UseWaitCursor = false;
                    }

                    exitCode = proc.ExitCode;
                    try
                    {
                        res = (DTCTestResults)exitCode;//validate cast
                    }
                    catch
                    {
                        exitCode = -1001;//retval is invalid, something is wrong
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are traced and not rethrown, so the caller gets no error indication
                // beyond the unchanged out values.
                FTrace.TraceEvent(EVRIVIKTraceEventType.Error, "DTCConfig.ConfigureAndDiagnoseDTC", ex.Message, ex, res, exitCode);
            }
        }

        /// <summary>
        /// Passes through the IResult from removing the default firewall configuration.
        /// </summary>
        public static Lorvomex.Common.Defs.IResult UninstallDTCDiagnoser()
        {
            return DTCDiagnoser.RemoveDefaultFirewallConfig();
        }

        #endregion
    }
}
