using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Licencing.UI
{
	/// <summary>
	/// Okno nowej listy licencji (AllowNewListLicence = "1"): kontrolka CMN z ElementHost na całe okno, jak WpfHostForm
	/// w ShowCMNWindow. Widok WPF listy licencji (PrilaDex.OnlineLicencing.ViewLayer.Views.LicencesControl) bierze
	/// w konstruktorze obiekt synchronizacji i cztery kontrolki z kontenera licencji, których tu nie ma: host zostaje pusty.
	/// </summary>
	public class LicencesControlWPF : DaltedorUIControl
	{
		private ElementHost m_Host;

		public LicencesControlWPF()
		{
			m_Host = new ElementHost();
			m_Host.Dock = DockStyle.Fill;
			Controls.Add(m_Host);
			Name = "LicencesControlWPF";
			Size = new System.Drawing.Size(760, 420);
		}
	}
}
