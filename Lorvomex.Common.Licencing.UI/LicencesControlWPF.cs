using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.Licencing.UI
{
	/// <summary>
	/// Okno nowej listy licencji (AllowNewListLicence = "1"): kontrolka CMN z ElementHost na całe okno, jak WpfHostForm
	/// w ShowCMNWindow. Widok WPF listy licencji (PrilaDex.OnlineLicencing.ViewLayer.Views.LicencesControl) pochodzi
	/// z kontenera licencjonowania online, z którego korzysta FOnlineLicencing (FServiceLocator): jego konstruktor bierze
	/// stamtąd obiekt synchronizacji i cztery kontrolki.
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
			m_Host.Child = FServiceLocator.GetInstance<PrilaDex.OnlineLicencing.ViewLayer.Views.LicencesControl>();
		}
	}
}
