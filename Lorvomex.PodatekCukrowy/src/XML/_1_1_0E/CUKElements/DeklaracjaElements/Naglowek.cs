/*
 * Header of the declaration part in the 1-0E layout, with the form code element first and the
 * variant number second.
 */
using Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements.DeklaracjaElements.NaglowekElements;
using System;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements.DeklaracjaElements
{
	[Serializable]
	public class Naglowek
	{
		// Id 311
		// Dotyczy ugrupowania: Naglowek

		#region Constructors
		public Naglowek()
		{
			// Both properties are filled here, so a new header already serializes with the form
			// code defaults from TKodFormularzaDekl and variant 1.
			KodFormularzaDekl = new TKodFormularzaDekl();
			WariantFormularzaDekl = 1;
		}
		#endregion Constructors

		#region Properties open

		// Id 313
		[XmlElement(ElementName = "KodFormularzaDekl", Order = 1)]
		// Dotyczy składnika kodformularzadekl.
		public TKodFormularzaDekl KodFormularzaDekl { get; set; }

		// Id 329
		[XmlElement(ElementName = "WariantFormularzaDekl", Order = 2)]
		// Dotyczy składnika wariantformularzadekl.
		public int WariantFormularzaDekl { get; set; }

		#endregion Properties open
	}
}
