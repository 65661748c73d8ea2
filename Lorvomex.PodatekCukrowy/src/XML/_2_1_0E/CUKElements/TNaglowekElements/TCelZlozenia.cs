using Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.TNaglowekElements;
using System;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.TNaglowekElements
{
    /// <summary>
    /// Filing purpose: the poz attribute plus an integer element text. A null Poz omits the
    /// attribute.
    /// </summary>
    public class TCelZlozenia : System.IDisposable
    {
        // Id 826
        // Dotyczy ugrupowania: TCelZlozenia
        // Typ zdefiniowany w przestrzeni nazw: http://crd.gov.pl/wzor/2021/04/21/10590/

        #region Constructors
        #endregion Constructors

        #region Properties open

        // Id 828
        [XmlAttribute(AttributeName = "poz")]
        // Dotyczy składnika poz.
        public string Poz
        {
            get; set;
            
        }

        // Id 828
        [XmlText]
        // Dotyczy składnika value.
        public int Value { get; set; }

        #endregion Properties open

        #region Destructor

        /// <summary>
        /// The finalizer only flags the object as disposed; nothing is released.
        /// </summary>
        ~TCelZlozenia() => Dispose(false);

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
