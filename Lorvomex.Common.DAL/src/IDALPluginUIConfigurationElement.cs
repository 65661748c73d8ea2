using System;

namespace Lorvomex.Common.DAL
{

    /// <summary>
    /// Interfejs obiektu właściwości zbudowanego na potrzeby UI
	/// służącego do niezależnego pobierania wartości do
    /// elementu parametru pluginu.
	/// Funkcje Clone() pozwala na utworzenie kopi obiektu lub wzorca.
    /// </summary>
    public interface IDALPluginUIConfigurationElement : System.ICloneable
    {
		/// <summary>
		/// Wartość elementu parametru pluginu.
		/// </summary>
         Object Value { get; set; }

		/// <summary>
		/// Flaga określajaca czy wartość dla obiektu
		/// jest domyślna
		/// </summary>
         bool IsDefault { get; set; }
    }
}
