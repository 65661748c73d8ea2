/*
 * One invoice row of the variant-2 analysis, written to XML and shown in a grid. XmlElement
 * attributes fix element names and their order from 1 to 6, while DisplayName and Display
 * attributes name or hide the grid columns. XmlSerializer calls the ShouldSerialize methods by
 * name to leave out empty NIP elements, and the read-only batch text joins the list for display
 * only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.AnalizaElements
{
    public class Dokument
    {
        private uint lpFaktury;
        private string nrFaktury;
        private DateTime dataFaktury;
        private string nipDostawcy;
        private string nipNabywcy;
        private List<string> nrPartiiTowaru;

        /// <summary>
        /// Supplier and buyer NIP elements are omitted when empty, so a row may carry either one,
        /// both or neither.
        /// </summary>
        public bool ShouldSerializeNipDostawcy() => !string.IsNullOrEmpty(this.NipDostawcy);
        public bool ShouldSerializeNipNabywcy() => !string.IsNullOrEmpty(this.NipNabywcy);

        /// <summary>
        /// The property is LpSprzedazy but the element is LpFaktury, so renaming the property
        /// leaves the XML unchanged; only ElementName changes it.
        /// </summary>
        [XmlElement(ElementName = "LpFaktury", Order = 1), DisplayName("Lp")]
        public uint LpSprzedazy { get => lpFaktury; set => lpFaktury = value; }
        [XmlElement(ElementName = "NrFaktury", Order = 2), DisplayName("Numer faktury")]
        public string NrFaktury { get => nrFaktury; set => nrFaktury = value; }
        /// <summary>
        /// DataType "date" writes only the date part, for example 2024-03-05, dropping the time of
        /// day.
        /// </summary>
        [XmlElement(ElementName = "DataFaktury", DataType = "date", Order = 3), DisplayName("Data faktura")]
        public DateTime DataFaktury { get => dataFaktury; set => dataFaktury = value; }

        [XmlElement(ElementName = "NIPDostawcy", Order = 4), DisplayName("NIP dostawcy")]
        public string NipDostawcy { get => nipDostawcy; set => nipDostawcy = value; }
        [XmlElement(ElementName = "NIPNabywcy", Order = 5), DisplayName("NIP nabywcy")]
        public string NipNabywcy { get => nipNabywcy; set => nipNabywcy = value; }

        /// <summary>
        /// Each entry becomes its own repeated element with no wrapper element around them, and a
        /// null list writes none.
        /// </summary>
        [XmlElement(ElementName = "NrPartiiTowaru", Order = 6), Display(AutoGenerateField = false)]
        public List<string> NrPartiiTowaru { get => nrPartiiTowaru; set => nrPartiiTowaru = value; }

        [XmlIgnore, DisplayName("Numery partii towarów")]
        public string NumeryPartiiTowarow
        {
            // A null list shows as an empty string; a list of "A1" and "B2" shows as "A1;B2".
            get { return string.Join(";", this.NrPartiiTowaru ?? new List<string>()); }
        }
    }
}
