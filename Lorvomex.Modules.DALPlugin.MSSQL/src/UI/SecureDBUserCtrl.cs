using DevExpress.XtraEditors.DXErrorProvider;
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using System.Windows.Forms;
using System.Security;
using Lorvomex.Common.UI.Controls;
using sLabel = Lorvomex.Common.UI.Controls.DaltedorLabel;
using sTextBox = Lorvomex.Common.UI.Controls.DaltedorTextBox;
using sPanel = Lorvomex.Common.UI.Controls.DaltedorPanel;

namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    /// <summary>
    /// Umożliwia zdefiniowanie danych użytkownika SecureDB zdefiniowanego w bazie danych
    /// </summary>
    public partial class SecureDBUserCtrl : DaltedorUIBaseControl
    {
        /// <summary>
        /// Set through IsCurrentPasswordVisible so that the panel visibility stays in step with
        /// this flag.
        /// </summary>
        private bool isCurrentPasswordVisible = false;
        private bool allowEmptyPassword = false;
        /// <summary>
        /// Set by the radio handlers whenever the sign-in mode is changed. Typing in the user or
        /// password box sets it only while enableDataChange is true.
        /// </summary>
        private bool dataChanged = false; // zmienna określa czy zmieniono dane w jakimś kontrolce
        /// <summary>
        /// Turning this off also resets dataChanged to false, through the EnableDataChange setter.
        /// </summary>
        private bool enableDataChange = false; // zmienna określa czy ma zwracać uwagę na to czy dokonano zmian we wprowadzonych wartościach w kontrolkach
        private bool enableIntegrated = false;

        public SecureDBUserCtrl()
        {
            InitializeComponent();            
            //możliwe jest zmienianie danych użytkownika
            textBoxUser.Enabled = textBoxPassword.Enabled = radioSQL.Checked;
            // The designer checks radioSQL by default, so the control starts in SQL mode with the
            // user and password boxes enabled.
            radioWindows.Checked = !this.radioSQL.Checked;
            ManageCurrentPassword();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Subscribed here rather than in the constructor, so text assigned before the control
            // loads does not change dataChanged.
            textBoxUser.TextChanged += new System.EventHandler(this.TextBoxChanged);
            textBoxPassword.TextChanged += new System.EventHandler(this.TextBoxChanged);
        }

        /// <summary>
        /// Funkcja weryfikującą poprawność wprowadzonego hasła do programu
        /// </summary>
        public IsPasswordCorrect IsCurrentPasswordCorrectFun { get; set; }

        /// <summary>
        /// Określa czy panel wymagający wprowadzenia aktualnego hasła jest widoczny
        /// </summary>
        public bool IsCurrentPasswordVisible
        {
            get { return isCurrentPasswordVisible; }
            set
            {
                isCurrentPasswordVisible = value;
                ManageCurrentPassword();
            }
        }
        
        /// <summary>
        /// Określa czy dopuszczalne jest puste hasło do SQL
        /// </summary>
        public bool AllowEmptyPassword
        {
            get { return allowEmptyPassword; }
            set { allowEmptyPassword = value; }
        }

        /// <summary>
        /// Określa czy jest dostępny wybór sposobu uwierzytelniania logowania do bazy (SQL lub Windows)
        /// </summary>
        public bool EnableIntegrated
        {
            get{ return enableIntegrated; }
            set
            {
                // Disabling the choice forces SQL mode first. At this point enableIntegrated still
                // holds its old value, and Integrated = false applies in either case.
                if (!value)
                {
                    radioSQL.Checked = true;
                    this.Integrated = false;
                }
                this.SuspendLayout();
                enableIntegrated = value;
                // Only one of the two panels is ever shown: the radio choice, or the fixed SQL
                // sign-in caption.
                daltedorPanelAuthorization.Visible = enableIntegrated;
                daltedorPanelLabelSQLAuth.Visible = !enableIntegrated;
                this.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Główna etykieta w kontrolce
        /// </summary>
        public string LabelMain
        {
            get { return labelMain.Text; }
            set
            {
                labelMain.Text = value;
                // A null, empty or whitespace caption hides the whole caption panel.
                daltedorPanelLabelMain.Visible = !string.IsNullOrWhiteSpace(value);
            }
        }

        /// <summary>
        /// Określa etykietę aktualnego hasła
        /// </summary>
        public string CurrentPasswordLabel
        {
            get { return labelCurrentPassword.Text; }
            set { labelCurrentPassword.Text = value; }
        }

        /// <summary>
        /// Kontrolka edycyjna do wprowadzenia nazwy użytkownika
        /// </summary>
        public DaltedorTextBox UserTextBox
        {
            get { return this.textBoxUser; }
        }

        /// <summary>
        /// Określa czy nazwa użytkownika do bazy powinna być widoczna na ekranie
        /// </summary>
        public bool IsUserHidden
        { 
            set
            {
                // The user name can be masked like a password, for example when it should not be
                // read off the screen.
                this.textBoxUser.UseSystemPasswordChar = value;
            }
            get
            {
                return this.textBoxUser.UseSystemPasswordChar;
            }
        }

        /// <summary>
        /// Określa czy dostęp do bazy danych ma być odbywać się poprzez wykorzystanie
        /// uwierzytelniania Windows
        /// </summary>
        public bool Integrated 
        { 
            set
            {                
                // When the mode choice is disabled, any request for Windows sign-in is turned into
                // SQL sign-in.
                if (!EnableIntegrated)
                {
                    //wartość zwracana musi być fałszem
                    value = false;
                }

                // Only the radio that matches the requested mode is checked here. The getter reads
                // radioWindows alone.
                if (value)
                {                    
                    radioWindows.Checked = value;
                }
                else
                {
                    radioSQL.Checked = !value;
                }
                // The user and password boxes are editable only in SQL mode. The same rule is
                // applied in the constructor and in the radio handlers.
                textBoxUser.Enabled = textBoxPassword.Enabled = radioSQL.Checked;
            }
            get
            {
                return this.radioWindows.Checked;
            }
        }
        
        /// <summary>
        /// Określa nazwę użytkownika bazy danych do której łączy się aplikacja klienta
        /// </summary>
        public string User 
        { 
            get
            {
                var ret = String.Empty;
                // In Windows mode this returns an empty string, whatever text is still in the box.
                if (!Integrated)
                {
                    ret = textBoxUser.Text;
                }
                return ret;
            }
            set
            {
                textBoxUser.Text = value;
            }
        }
        
        /// <summary>
        /// Określa hasło dostępu do bazy danych w przypadku wykorzystania serwera bazy danych MS SQL
        /// </summary>
        public string Password 
        { 
            get
            {
                var ret = String.Empty;
                // In Windows mode this returns an empty string, so callers never receive a
                // password for integrated sign-in.
                if (!Integrated)
                {
                    ret = textBoxPassword.Text;
                }
                return ret;
            }
            set
            {                
            }
        }

        public DaltedorTextBox PasswordTextBox
        {
            get { return this.textBoxPassword; }
        }

        public DaltedorTextBox CurrentPasswordTextBox
        {
            get
            {
                return textBoxCurrentPassword;
            }
        }

        public void ClearPassword()
        {
            textBoxPassword.Text = string.Empty;            
        }

        public string ErrorMessage
        {
            get { return labelErrorMsg.Text; }
            set
            {
                labelErrorMsg.Text = value;
                // Assigning null, empty or whitespace text hides the error panel.
                daltedorPanelError.Visible = !string.IsNullOrWhiteSpace(value);
            }
        }

        public bool EnableDataChange 
        {
            get { return enableDataChange; } 
            set
            {
                // Disabling change tracking also discards any change that was already recorded.
                if (!value)
                {
                    dataChanged = false;
                }
                this.enableDataChange = value;
            }
        }

        #region private methods

        /// <summary>
        /// Obsługa zdarzenia załączenia wykorzystania uwierzytelnienia Windows
        /// </summary>
        private void _radioWindows_Click(object sender, EventArgs e)
        {
            dataChanged = true;
            textBoxUser.Enabled = textBoxPassword.Enabled = false;
        }

        /// <summary>
        /// Obsługa zdarzenia załączenia wykorzystania uwierzytelnienia Windows
        /// </summary>
        private void _radioWindows_KeyDown(object sender, KeyEventArgs e)
        {
            // Space and Enter select the option from the keyboard. They repeat the click handler
            // and also set the check explicitly.
            if ((e.KeyCode == Keys.Space) ||
                (e.KeyCode == Keys.Enter))
            {
                dataChanged = true;
                textBoxUser.Enabled = textBoxPassword.Enabled = false;
                radioWindows.Checked = true;
            }
        }

        /// <summary>
        /// Obsługa zdarzenia wyłączenia wykorzystania uwierzytelnienia Windows
        /// </summary>
        private void _radioSQL_Click(object sender, EventArgs e)
        {
            dataChanged = true;
            textBoxUser.Enabled = textBoxPassword.Enabled = true;
        }

        /// <summary>
        /// Obsługa zdarzenia wyłączenia wykorzystania uwierzytelnienia Windows
        /// </summary>
        private void _radioSQL_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard counterpart of _radioSQL_Click. It sets the check explicitly because no
            // click event is raised.
            if ((e.KeyCode == Keys.Space) ||
                (e.KeyCode == Keys.Enter))
            {
                dataChanged = true;
                textBoxUser.Enabled = textBoxPassword.Enabled = true;
                radioSQL.Checked = true;
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// Zarządza widocznością kontrolki do wprowadzenia aktualnego hasła
        /// </summary>
        private void ManageCurrentPassword()
        {
            daltedorPanelCurrentPassword.Visible = isCurrentPasswordVisible;
            // Showing the panel also re-enables it. Hiding it leaves its Enabled state unchanged.
            if (isCurrentPasswordVisible)
            {
                daltedorPanelCurrentPassword.Enabled = true;
            }            
        }
        #endregion

        #region public methods
        /// <summary>
        /// Walidacja danych w kontrolce
        /// </summary>
        public bool Validate()
        {
            bool result = true;
            // Clears the markers and the message from the previous run, so only the errors of this
            // call remain visible.
            ErrorProvider.Clear();

            ErrorMessage = "";
            // In Windows mode nothing is checked and the result is always true.
            if (!Integrated)
            {
                // A user name made only of spaces counts as empty.
                if (String.IsNullOrEmpty(User.Trim()))
                {
                    ErrorProvider.SetError(textBoxUser, Resource.EmptyDBUserName);
                    result = false;
                }
                // An empty password is accepted only when AllowEmptyPassword is set.
                if (!AllowEmptyPassword && String.IsNullOrEmpty(Password))
                {
                    ErrorProvider.SetError(textBoxPassword, "Hasło nie może być puste.");
                    result = false;
                }
                // The current password is checked only in SQL mode and only while its panel is
                // shown.
                if (IsCurrentPasswordVisible)
                {
                    //walidacja poprawności aktualnego hasła
                    if (IsCurrentPasswordCorrectFun == null || !IsCurrentPasswordCorrectFun(textBoxCurrentPassword.Text))
                    {
                        // A missing verification delegate is treated like a wrong password, so
                        // validation cannot pass without one.
                        ErrorProvider.SetError(textBoxCurrentPassword, Resource.CurrentPasswordIsIncorrect);
                        result = false;
                    }
                }
            }     
            return result;
        }

        /// <summary>
        /// Funkcja sprawdzająca czy błąd był związany z parametrem użytkownik do bazy danych
        /// </summary>
        public IResult CheckErrorRefersToUserName(DALPluginParameterIncorrectException ex, out bool valid)
        {
            // Returns a result that holds a warning only when the parameter name is UserName or
            // SAUser. In every other case the result is empty and valid is true.
            CResult result = new CResult(Resource.FRes_MSSQLPlugin_Validate);

            if (ex != null && !String.IsNullOrWhiteSpace(ex.ParamName))
            {
                // Only these two parameter names are tied to the user box. Other names, a null
                // exception, or a blank name leave the UI unchanged.
                if (ex.ParamName == "UserName" || ex.ParamName == "SAUser")
                {
                    ErrorProvider.SetError(textBoxUser, Resource.WrongDBUserName);
                    result.Add(new ObjectValidationWarning(Resource.WrongDBUserName, ex.ParamName));
                    valid = false;                    
                }
                else
                {
                    valid = true;       
                }
            }
            else
            {
                valid = true;
            }

            return result;
        }
        #endregion

        private void TextBoxChanged(object sender, EventArgs e)
        {
            // While tracking is off, typing sets dataChanged back to false instead of leaving it
            // unchanged.
            dataChanged = this.enableDataChange;
        }
    }
}
