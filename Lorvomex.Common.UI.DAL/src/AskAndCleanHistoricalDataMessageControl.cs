using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Users;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.Controls.Controls;

namespace Lorvomex.Common.UI.DAL
{
	/// <summary>
	/// Kontrolka okna z pytaniem o usunięcie danych z tabel historycznych
	/// </summary>
	public class AskAndCleanHistoricalDataMessageControl : DaltedorMessageBoxControl
	{
		#region Const

		const string PrimaryAskAndCleanQuestion = "Czy chcesz teraz usunąć dane z tabel historycznych, do których zapis został wyłączony?";
		const string SecondaryPartOfAskAndCleanQuestion = "\n (Operację tą możesz wykonać też później z okna \"Historia danych\")";
		const string AskAndCleanTitle = "Usuwanie danych historycznych";
		const string AskAndCleanCheckboxQuestion = "Wykonano kopię bezpieczeństwa bazy danych";

		#endregion

		#region Components

		private System.ComponentModel.IContainer components = null;
		#endregion

		#region CTor

		/// <summary>
		/// Tworzy kontrolkę AskAndCleanHistoricalDataMessageControl
		/// </summary>
		public AskAndCleanHistoricalDataMessageControl()
		{
			InitializeComponent();
			// The confirm button starts disabled in the designer, so the user can only answer Yes
			// after ticking the backup checkbox.
			this.checkBoxZastosuj.CheckedChanged += new EventHandler(checkBoxZastosuj_CheckedChanged);
		}
		#endregion

		#region Events

		private void checkBoxZastosuj_CheckedChanged(object sender, EventArgs e)
		{
			this.daltedorButton1.Enabled = (sender as CheckBox).Checked;
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Rejestruje kontrolkę
		/// </summary>
		public static void RegisterAskAndCleanHistoricalDataControl()
		{
			// Must be called once. Each call adds another handler, and each handler would show the
			// dialog again after login.
			FLoginService.UserLoggedOn += new ResultEventHandler<EventArgs>(FLoginService_UserLoggedOn);
		}

		/// <summary>
		/// FLoginService_UserLoggedOn
		/// </summary>
		private static IResult FLoginService_UserLoggedOn(object sender, EventArgs args)
		{
			var result = new CResult("Sprawdzenie informacji o czyszczeniu danych historycznych po zalogowaniu użytkownika");

			// The check runs only when the administration module is running, and its result is
			// folded into the login result.
			if(ApplicationInfo.Info.AdministrationModule)
				result.Check(_CheckAndAskRemoveHistoricalData());

			return result;
		}

		/// <summary>
		/// Sprawdza czy należy zadać pytanie o usunięcie danych historycznych
		/// </summary>
		private static IResult _CheckAndAskRemoveHistoricalData()
		{
			var result = new CResult("Sprawdzanie informacji o czyszczeniu danych historycznych");
			if(result.Success)
			{
				if(FDataHistory.ShouldAskToRemoveHistoricalData)
				{
					// zaraz po logowaniu /logowaniu po F7 
					Show(null, true);
				}
			}
			return result;
		}

		/// <summary>
		/// Tworzy kontrolkę z sensownymi wartościami i wyświetla ją w oknie dialogowym DaltedorMessageBoxGeneralForm
		/// W obsłudze Yes i No ustawia odpowiednio przełącznik o usuwaniu danych historycznych i kasuje dane jeżeli trzeba (tylko przy wyborze Yes)
		/// </summary>
		/// <param name="owner">Okno matka dla tego tworzonego</param>
		/// <param name="isfirstAsk">Indykuje czy to jest pierwsze pytanie (tj. zaraz po zalogowaniu się).
		/// Jeżeli system nie ma poprzedniej wersji, pytanie nie jest zadawane</param>
		/// <returns>UserAnswer</returns>
		public static InteractionResult Show(IWin32Window owner, bool isfirstAsk)
		{
			// Without an interactive desktop, with UI disallowed for the session, or during
			// database upgrade, creation or unlinking, no dialog is shown and Cancel is returned,
			// so no data is removed and the ask-flag stays unchanged.
			if(!System.Environment.UserInteractive || !FCommonServer.CurrentSession.UiAllowed 
				|| DatabaseUpgradingScope.Upgrading || DatabaseCreatingScope.Creating || DatabaseUnlinkingScope.Unlinking)
				return InteractionResult.Cancel;

			if(isfirstAsk)
			{
				IModuleDataBaseVersion dbVersion;
				FModulesVersions.GetSystemVersion(out dbVersion);
				// A system with no previous version has no disabled history to clean, so the
				// question is marked as answered and No is returned without showing anything.
				if(dbVersion.PreviousVersion == null)
				{
					FDataHistory.MarkNotAskToRemoveHistoricalData();
					return InteractionResult.No;
				}
			}

			var result = InteractionResult.Ignore;
			var messageBoxGeneralForm = new DaltedorMessageBoxGeneralForm(new AskAndCleanHistoricalDataMessageControl());

			using(messageBoxGeneralForm)
			{
				// Button2 makes No the default, so pressing Enter never deletes data. The hint
				// about the "Historia danych" window is appended only on the first ask.
				result = (InteractionResult)messageBoxGeneralForm.DefaultShow(owner, string.Format("{0}{1}", PrimaryAskAndCleanQuestion, isfirstAsk ? SecondaryPartOfAskAndCleanQuestion : string.Empty), AskAndCleanTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, MessageBoxOptions.DefaultDesktopOnly, new CheckBoxOptions(true, false, AskAndCleanCheckboxQuestion));
				switch(result)
				{
					// Only Yes deletes data. Any other result, such as a closed window, leaves the
					// ask-flag set, so the question returns at the next login.
					case InteractionResult.Yes:
					{
						FDataHistory.RemoveHistoricalData();
						break;
					}
					case InteractionResult.No:
					{
						// No stops further asking without deleting anything.
						FDataHistory.MarkNotAskToRemoveHistoricalData();
						break;
					}
				}
			}

			return result;
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		void InitializeComponent()
		{
			this.SuspendLayout();

			//
			// daltedorButton1
			//
			this.daltedorButton1.Enabled = false;
			this.daltedorButton1.Location = new Point(6, 71);
			this.daltedorButton1.Size = new Size(78, 24);
			//
			// checkBoxZastosuj
			//
			this.checkBoxZastosuj.Location = new Point(47, 46);
			//
			// AskAndCleanHistoricalDataMessageControl
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "AskAndCleanHistoricalDataMessageControl";
			this.Size = new Size(258, 103);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
