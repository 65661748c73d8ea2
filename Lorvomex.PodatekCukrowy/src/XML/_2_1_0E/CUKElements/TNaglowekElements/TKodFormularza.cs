using System;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.TNaglowekElements
{
    /// <summary>
    /// Header form code: two attributes and the element text. A null attribute is omitted, and a
    /// null text gives an empty element.
    /// </summary>
    public class TKodFormularza : IDisposable
    {
        // Id 832
        // Dotyczy ugrupowania: TKodFormularza
        // Typ zdefiniowany w przestrzeni nazw: http://crd.gov.pl/wzor/2021/04/21/10590/

        #region Constructors
        #endregion Constructors

        #region Properties open

        // Id 834
        [XmlAttribute(AttributeName = "kodSystemowy")]
        // Dotyczy składnika kodsystemowy.
        public string KodSystemowy
        {
            // No default is set here; the TNaglowek copy constructor fills these in.
            get; set;
            
        }

        // Id 836
        [XmlAttribute(AttributeName = "wersjaSchemy")]
        // Dotyczy składnika wersjaschemy.
        public string WersjaSchemy
        {
            get; set;
            
        }

        // Id 838
        [XmlText]
        // Dotyczy składnika value.
        public string Value { get; set; }

        #endregion Properties open

        #region Destructor

        /// <summary>
        /// Disposal holds no resources and only sets the flag.
        /// </summary>
        ~TKodFormularza() => Dispose(false);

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
