/*
 * Holds the form-code element: four strings written as XML attributes and one written as the
 * element's text. The constructor presets all of them, so a new instance serializes with filled
 * values unless callers overwrite them.
 */
using System;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.DeklaracjaElements.NaglowekElements
{
    [Serializable]
    public class TKodFormularzaDekl : IDisposable
    {
        public TKodFormularzaDekl()
        {
            this.KodSystemowy = "CUK-1 (2)";
            this.KodPodatku = "CUK";
            this.RodzajZobowiazania = "Z";
            this.WersjaSchemy = "1-0E";
            this.Value = "CUK-1";
        }

        [XmlAttribute(AttributeName = "kodSystemowy")]
        public string KodSystemowy { get; set; }

        [XmlAttribute(AttributeName = "kodPodatku")]
        public string KodPodatku { get; set; }

        [XmlAttribute(AttributeName = "rodzajZobowiazania")]
        public string RodzajZobowiazania { get; set; }

        [XmlAttribute(AttributeName = "wersjaSchemy")]
        public string WersjaSchemy { get; set; }

        [XmlText]
        public string Value { get; set; }

        ~TKodFormularzaDekl() => this.Dispose(false);

        /// <summary>
        /// Runs Dispose(true) and then suppresses finalization, so the finalizer's Dispose(false)
        /// call does not follow; the disposed flag is set on every call, including repeated ones.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected bool disposed;

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
            }
            this.disposed = true;
        }
    }
}
