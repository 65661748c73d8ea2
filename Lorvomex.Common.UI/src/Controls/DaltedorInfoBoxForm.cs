/*
 * Shows messages and results in a modal dialog that hosts a DaltedorInfoBoxControl. When a session
 * opens, a static handler installs DefaultShowWithUI as the display routine for both
 * UserInteraction and DaltedorInfoBox, unless handlers are already set. After that, calls through
 * either route end up here. Each call builds a new form, passes every argument to the hosted
 * control, sizes the window from the control's minimum size and shows it modally. Pressing Escape
 * closes the dialog.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
	/// <summary>
	/// Opakowuje DaltedorInfoBoxControl w okno dialogowe
	/// </summary>
	public class DaltedorInfoBoxForm : DaltedorForm
	{
	 /// <summary>
        /// Niezbędne wywoływanie funkcji obsługujących Designer
        /// </summary>
        private  System.ComponentModel.IContainer components;
	 
		/// <summary>
		/// Runs once, before the type is first used, so the session subscription is added only once
		/// per application domain.
		/// </summary>
		static DaltedorInfoBoxForm()
		{
			FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
		}

		private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
		{
			// Each check skips registration when a handler is already present, so a handler
			// installed elsewhere is kept in place.
			if (!UserInteraction.IsShowResultHandlerSet)
			{
				UserInteraction.ShowResultHandler += new UserInteractionResultHandler(UserInteraction_ShowResultHandler);
			}
			if (!DaltedorInfoBox.CustomShowWithUIHandlerSet)
			{
				DaltedorInfoBox.ShowWithUIHandler += new DaltedorInfoBoxEventHandler(DefaultShowWithUI);
			}
		}
		/// <summary>
		/// The body is empty on purpose: calling this static member forces the static constructor
		/// to run, and that registers the session handler early.
		/// </summary>
		static public void StaticConstruct()
		{
		}

		public DaltedorInfoBoxForm()
		{
			InitializeComponent();
		}
		private void DaltedorInfoBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == (char)System.Windows.Forms.Keys.Escape)
			{
				this.Close();
			}
		}
		/// <summary>
		/// KeyPreview is true, so the form sees Escape before the focused child control does.
		/// </summary>
		private void DaltedorInfoBox_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
				this.Close();
		}
		public override ParametrizationLevel ParametrizationLevel
		{
			get { return ParametrizationLevel.PerClass; }
		}

		/// <summary>
		/// Enum values are cast straight across, so this relies on the two enum sets sharing
		/// numeric values; an owner that is not an IWin32Window is passed on as null.
		/// </summary>
		static private InteractionResult UserInteraction_ShowResultHandler(object owner, string message, string title
				, PossibleInteractions possibleInteractions, InteractionType interactionType, DefaultInteraction defaultInteraction
				, IResult result, bool showSubIResults, int numberOfSubResultsToShow, bool showInnerExceptions, int numberOfInnerExceptionsToShow)
		{
			return (InteractionResult)DefaultShowWithUI(owner as IWin32Window, message, title
				, (MessageBoxButtons)possibleInteractions, (MessageBoxIcon)interactionType, (MessageBoxDefaultButton)defaultInteraction
				, result, showSubIResults, numberOfSubResultsToShow, showInnerExceptions, numberOfInnerExceptionsToShow);
		}
		static private DialogResult DefaultShowWithUI(IWin32Window owner, string message, string title, MessageBoxButtons buttons
			, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton
			, IResult result, bool bShowSubIResults, int iCountSubResultsToShow, bool bShowInnerExceptions, int iCountInnerExceptionsToShow)
		{
			using (DaltedorInfoBoxForm dlg = new DaltedorInfoBoxForm())
			{
				dlg.Text = title;
				dlg.daltedorInfoBoxControl1.SetValues(owner, message, title, buttons, icon, defaultbutton, result, bShowSubIResults
								, iCountSubResultsToShow, bShowInnerExceptions, iCountInnerExceptionsToShow);
				// Setting ClientSize to the control's minimum makes the outer Size include borders
				// and caption, and that outer size becomes the window's minimum. The client size
				// is then restored. For example, a 400x200 minimum keeps the window from shrinking
				// below 400x200 of content.
				if (dlg.daltedorInfoBoxControl1.MinimumSize.Height > 0)
				{
					if (dlg.daltedorInfoBoxControl1.MinimumSize.Width > 0)
					{
						Size size = dlg.daltedorInfoBoxControl1.Size;
						dlg.ClientSize = dlg.daltedorInfoBoxControl1.MinimumSize;
						dlg.MinimumSize = new Size(dlg.Size.Width, dlg.Size.Height);
						dlg.ClientSize = size;
					}
				}
				// Blocks until the dialog closes; the using block disposes the form after the
				// result is read.
				return dlg.ShowDialog(owner);
			}
		}
		private void DaltedorInfoBoxForm_Shown(object sender, EventArgs e)
		{
			// Pulls the dialog above other windows once it first appears.
			this.TopMost = true;
			this.TopLevel = true;
			this.Focus();
			this.BringToFront();

		}
		#region Kod wygenerowany przez Projektanta Windows Form 
        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
			this.daltedorInfoBoxControl1 = new Lorvomex.Common.UI.Controls.DaltedorInfoBoxControl();
			this.SuspendLayout();
			// 
			// daltedorInfoBoxControl1
			// 
			this.daltedorInfoBoxControl1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.daltedorInfoBoxControl1.DataSupplier = null;
			this.daltedorInfoBoxControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.daltedorInfoBoxControl1.Expanded = false;
			this.daltedorInfoBoxControl1.Label = "Label not set";
			this.daltedorInfoBoxControl1.Location = new System.Drawing.Point(0, 0);
			this.daltedorInfoBoxControl1.Margin = new System.Windows.Forms.Padding(5);
			this.daltedorInfoBoxControl1.MaximumSize = new System.Drawing.Size(2048, 2048);
			this.daltedorInfoBoxControl1.Name = "daltedorInfoBoxControl1";
			this.daltedorInfoBoxControl1.PreferredSize = new System.Drawing.Size(0, 0);
			this.daltedorInfoBoxControl1.Size = new System.Drawing.Size(475, 216);
			this.daltedorInfoBoxControl1.TabIndex = 0;
			this.daltedorInfoBoxControl1.Verbose = true;
			// 
			// DaltedorInfoBoxForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(475, 216);
			this.Controls.Add(this.daltedorInfoBoxControl1);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.m_HelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(419, 252);
			this.Name = "DaltedorInfoBoxForm";
			this.m_HelpProvider.SetShowHelp(this, false);
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Okienko informacji";
			this.TopMost = true;
			this.Shown += new System.EventHandler(this.DaltedorInfoBoxForm_Shown);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DaltedorInfoBox_KeyUp);
			this.ResumeLayout(false);

        }
        #endregion
		/// <summary>
        /// Wykonaj wszelkie czyszczenie wykorzystywanych zasobów.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli wykorzystywane zasoby powinny zostać
        /// zlikwidowane; fałsz w przeciwnym wypadku</param>
        protected override void Dispose(bool disposing)
        {
			// The container is disposed only on an explicit Dispose call, not from the finalizer.
			if (disposing && (components != null))
			{
                components.Dispose();
			}
            base.Dispose(disposing);
		}
        #region Deklaracje Windows Form Designer 
        /// <summary>
        /// Wymagana zmienna projektanta.
        /// </summary>
		private DaltedorInfoBoxControl daltedorInfoBoxControl1;
    #endregion
	}
}
