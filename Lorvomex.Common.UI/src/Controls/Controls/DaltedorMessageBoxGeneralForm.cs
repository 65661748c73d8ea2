using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Resources;
using PrilaDex.Common.Styles.Generic;

namespace Lorvomex.Common.UI.Controls.Controls
{
  #region Klasa DaltedorMessageBoxGeneralForm.
  /// <summary>
  /// Klasa DaltedorMessageBoxGeneralForm.
  /// </summary>
  /// <seealso cref="Lorvomex.Common.UI.Controls.DaltedorForm" />
  public class DaltedorMessageBoxGeneralForm : DaltedorForm
  {
    /// <summary>
    /// Zawiera identyfikator do śledzenia zdarzeń pojawiających się w ramach klasy.
    /// </summary>
    [ObsoleteAttribute("Proszę nie używać tego identyikatora, należy podawać łańcuch znaków w postaci NazwaObiektu.NazwaAkcji")]
    [ObsoleteFromAttribute("15.0.508.0")]
    public const string TRACE_ID = "DaltedorMessageBoxGeneralForm";

    private DaltedorMessageBoxControl messageBoxControl;

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Kontrolka MessageBox.
    /// </summary>
    public DaltedorMessageBoxControl MessageBoxControl
    {
      get
      {
        // Lazily finds the first DaltedorMessageBoxControl among the form's Controls and caches it; the
        // protected constructor never sets the field, so derived forms rely on this lookup.
        if (messageBoxControl == null)
        {
          
          foreach (Control c in this.Controls)
	        {
            if (c is DaltedorMessageBoxControl)
            {
              messageBoxControl = (c as DaltedorMessageBoxControl);
              return messageBoxControl;
    					
            }
          }
          // Thrown instead of returning null so DefaultShow can tell a missing control apart from
          // other display errors.
          throw new System.NullReferenceException("Nie została ustawiona kontrolka do wyświetlenia w oknie dialogowym.");
        }
        else return messageBoxControl;
      }

      protected set { messageBoxControl = value; }
    }

    /// <summary>
    /// Wartość <see cref="messageBoxControl"/> style CheckTrue
    /// </summary>
    public bool Checked
    {
      // Reads the field directly, bypassing the lookup in MessageBoxControl, so it throws
      // NullReferenceException if the control was never set or resolved.
      get { return messageBoxControl.Checked; }
    }

    #region Konstruktor klasy.
    /// <summary>
    /// Konstruktor domyślny zabroniony.
    /// </summary>
    protected DaltedorMessageBoxGeneralForm()
      : base()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Konstruktor główny.
    /// </summary>
    public DaltedorMessageBoxGeneralForm(DaltedorMessageBoxControl messageBoxControl)
      : base()
    {
      InitializeComponent();
      // Sets the field before adding the control, so MessageBoxControl returns it without
      // searching Controls.
      this.messageBoxControl = messageBoxControl;
      this.Controls.Add(this.messageBoxControl);
    }
    #endregion

    #region Właściwości.
    /// <summary>
    /// Tytuł formatki.
    /// </summary>
    public new string Title
    {
      get
      {
        return this.Text;
      }
      set
      {
        this.Text = value;
      }
    }
    #endregion

    #region ParametrizationLevel.
    /// <summary>
    /// Wskazuje na zachownaie się formatki przy parametryzacji.
    /// </summary>
    public override ParametrizationLevel ParametrizationLevel
    {
      // Always PerClass, whatever is configured.
      get { return ParametrizationLevel.PerClass; }
    }
    #endregion

    #region Metody.
    #region Show.
    /// <summary>
    /// Wyświetla okno z podanym tekstem.
    /// </summary>
    /// <param name="owner"> The others window. </param>
    /// <param name="message"> The text. </param>
    /// <param name="title"> The title. </param>
    /// <param name="buttons"> Descrption Buttons on form. </param>
    /// <param name="icon"> Picture. </param>
    /// <param name="defaultbutton"> button with focus after open. </param>
    /// <param name="options"> Options of form. </param>
    /// <param name="checkOptions"> CheckBox options of the form. </param>
    /// <returns> DialogResuult of form. </returns>
    /// <exception cref="NullReferenceException">When the Lorvomex.Common.UI.Controls.Controls.DaltedorMessageBoxControl is null.</exception>
    public DialogResult DefaultShow(IWin32Window owner, 
                            string message, 
                            string title, 
                            MessageBoxButtons buttons, 
                            MessageBoxIcon icon, 
                            MessageBoxDefaultButton defaultbutton, 
                            MessageBoxOptions options,
                            CheckBoxOptions checkOptions)
    {
      try
      {
        // Sets the window caption; the same title is also passed to the control.
        this.Title = title;
        // MessageBoxControl throws NullReferenceException when no DaltedorMessageBoxControl is set or
        // found among Controls, which the first catch handles.
        this.MessageBoxControl.SetValues(owner, message, title, buttons, icon, defaultbutton, options, checkOptions);

        bool isValidOwner = false;
        try
        {
          if (owner != null)
          {
            // Reading Handle is only a probe: an owner whose handle cannot be obtained throws
            // InvalidOperationException here and is treated as invalid.
            IntPtr handle = owner.Handle;
            isValidOwner = true;
          }
        }
        catch (InvalidOperationException) { isValidOwner = false; }
        // Passes the owner only when its Handle could be read; a null or unusable owner shows the
        // dialog unparented instead of failing.
        return this.ShowDialog(isValidOwner ? owner : null);
      }
      catch (NullReferenceException ex)
      {
        FTrace.TraceCriticalError(ex.Message, "MessageBox.Show");
        // A missing message box control is logged as critical and rethrown to the caller, while
        // every other failure is logged and returns Cancel.
        throw ex;
      }
      catch (Exception ex)
      {
        FTrace.TraceEvent(EVRIVIKTraceEventType.Error,
                          "MessageBox.Show",
                          EVRIVIKUtility.FormatString("Błąd podczas wyświetlania komunikatu w DaltedorMessageBoxGeneralForm: '{0}'. Oryginalny komunikat: '{1}'", 
                                                  ex.Message, message),
                          icon, title, message, buttons);
        // Callers cannot tell a display failure from the user cancelling, since both yield Cancel.
        return DialogResult.Cancel;
      }
    }
    #endregion
    #endregion

    #region Dispose.
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      
      base.Dispose(disposing);
    }
    #endregion

    #region InitializeComponent.
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // DaltedorMessageBoxGeneralForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(200, 200);
      this.Cursor = System.Windows.Forms.Cursors.Default;
      this.Name = TRACE_ID;
      this.m_HelpProvider.SetShowHelp(this, false);
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.ResumeLayout(false);
    }
    #endregion
  }
  #endregion
}
