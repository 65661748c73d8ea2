/*
 * Holds one invoice row of the analysis section for XmlSerializer: ordinal, invoice number and
 * date, supplier and buyer tax IDs, and a list of batch numbers, written as elements 1 to 6.
 * DisplayName attributes label the columns when the object is shown in a grid. In the grid the raw
 * batch list is hidden and a joined string is shown instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements.AnalizaElements
{
    public class Dokument
    {
        uint lpFaktury;
        string nrFaktury;
        DateTime dataFaktury;
        string nipDostawcy;
        string nipNabywcy;
        List<string> nrPartiiTowaru;


        /// <summary>
        /// The C# property name differs from the XML element name, so the element written here is
        /// LpFaktury.
        /// </summary>
        [XmlElement(ElementName = "LpFaktury", Order = 1)]
        [DisplayName("Lp")]
        public uint LpSprzedazy { get => lpFaktury; set => lpFaktury = value; }
        [XmlElement(ElementName = "NrFaktury", Order = 2)]
        [DisplayName("Numer faktury")]
        public string NrFaktury { get => nrFaktury; set => nrFaktury = value; }
        [XmlElement(ElementName = "DataFaktury", DataType = "date", Order = 3)]
        [DisplayName("Data faktura")]
        public DateTime DataFaktury { get => dataFaktury; set => dataFaktury = value; }
        /// <summary>
        /// XmlSerializer finds this method by its name; a null or empty supplier NIP drops the
        /// NIPDostawcy element instead of writing an empty tag.
        /// </summary>
        public bool ShouldSerializeNipDostawcy() => !String.IsNullOrEmpty(NipDostawcy);
        [XmlElement(ElementName = "NIPDostawcy", Order = 4)]
        [DisplayName("NIP dostawcy")]
        public string NipDostawcy { get => nipDostawcy; set => nipDostawcy = value; }
        public bool ShouldSerializeNipNabywcy() => !String.IsNullOrEmpty(NipNabywcy);
        [XmlElement(ElementName = "NIPNabywcy", Order = 5)]
        [DisplayName("NIP nabywcy")]
        public string NipNabywcy { get => nipNabywcy; set => nipNabywcy = value; }
        [XmlElement(ElementName = "NrPartiiTowaru", Order = 6)]
        [Display(AutoGenerateField = false)]
        public List<string> NrPartiiTowaru { get => nrPartiiTowaru; set => nrPartiiTowaru = value; }
        /// <summary>
        /// Used only for display: it joins the batch numbers with semicolons, so ["A1","B2"]
        /// becomes "A1;B2", and a null list gives an empty string. It has no setter and is never
        /// serialized.
        /// </summary>
        [XmlIgnore]
        [DisplayName("Numery partii towarów")]
        public string NumeryPartiiTowarow { get => NrPartiiTowaru == null ? String.Empty : String.Join(";", NrPartiiTowaru); }
    }
}
