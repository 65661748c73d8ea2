using System;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements.DeklaracjaElements.NaglowekElements
{
    [Serializable]
	public class TKodFormularzaDekl : IDisposable
	{
		#region Constructors
		/// <summary>
		/// Fixed attribute values and text for the declaration form code. These are the only place
		/// these codes are set, and the serialized form code depends on them exactly.
		/// </summary>
		public TKodFormularzaDekl()
		{
			KodSystemowy = "CUK-1 (1)";
			KodPodatku = "CUK";
			// The obligation kind attribute is always "Z" unless a caller overrides it.
			RodzajZobowiazania = "Z";
			// The schema version attribute is written as given, so it must match what the
			// receiving schema expects.
			WersjaSchemy = "1-0E";
			// The element text, written as the element's content next to the attributes above.
			Value = "CUK-1"; 
		}

		#endregion Constructors

		#region Properties open

		// Id 317
		[XmlAttribute(AttributeName = "kodSystemowy")]
		// Dotyczy składnika kodsystemowy.
		public string KodSystemowy{ get; set; }

		// Id 319
		[XmlAttribute(AttributeName = "kodPodatku")]
		// Dotyczy składnika kodpodatku.
		public string KodPodatku{ get; set; }

		// Id 321
		[XmlAttribute(AttributeName = "rodzajZobowiazania")]
		// Dotyczy składnika rodzajzobowiazania.
		public string RodzajZobowiazania{ get; set; }

		// Id 323
		[XmlAttribute(AttributeName = "wersjaSchemy")]
		// Dotyczy składnika wersjaschemy.
		public string WersjaSchemy{ get; set; }

		// Id 325
		[XmlText]
		// Dotyczy składnika value.
		public string Value{ get; set; }

		#endregion Properties open

		#region Destructor

		~TKodFormularzaDekl() => Dispose(false);

		#endregion Destructor

		#region Dispose

		/// <summary>
		/// Releases all resources used by this object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the resources used by this object. All subclasses should override this method to release any resources they control.
		/// </summary>
		/// <param name="disposing">
		/// true if this method is being invoked by the Dispose method; false if it is being invoked as a finalizer.
		/// </param>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposed)
			{
				// Note disposing has completed.
				disposed = true;
			}
		}
		protected bool disposed; // To detect redundant calls.

		#endregion Dispose
	}
}
