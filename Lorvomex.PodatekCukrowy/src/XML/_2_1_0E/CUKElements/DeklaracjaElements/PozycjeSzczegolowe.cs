/*
 * Carries the detailed positions P_11 through P_44 of the declaration as XML elements, with
 * nullable backing fields so an unset position can be left out of the output. XmlSerializer looks
 * for a public ShouldSerializeX method for each property and writes the element only when it
 * returns true; numeric positions are omitted while null, and text positions while null or empty.
 * Several decimal setters round to two places, and since XmlSerializer also fills properties
 * through their setters, values read back from XML pass through the same rounding. The Order
 * values fix the element sequence in the output.
 */
using Lorvomex.PodatekCukrowy.XML.Common;
using System;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._2_1_0E.CUKElements.DeklaracjaElements
{
    [Serializable]
    public class PozycjeSzczegolowe: BaseSerialization
    {
        /// <summary>
        /// Backing fields use long? for whole-number positions and decimal? for amounts; p_40 and
        /// p_41 are non-nullable, so they start at 0 instead of null.
        /// </summary>
        private long? p_11;
        private decimal? p_12;
        private decimal? p_13;
        private decimal? p_14;
        private decimal? p_15;
        private long? p_16;
        private long? p_17;
        private decimal? p_18;
        private decimal? p_19;
        private decimal? p_20;
        private decimal? p_21;
        private decimal? p_22;
        private long? p_23;
        private decimal? p_24;
        private decimal? p_25;
        private decimal? p_26;
        private decimal? p_27;
        private long? p_28;
        private long? p_29;
        private decimal? p_30;
        private decimal? p_31;
        private decimal? p_32;
        private decimal? p_33;
        private long? p_34;
        private long? p_35;
        private decimal? p_36;
        private decimal? p_37;
        private decimal? p_38;
        private decimal? p_39;
        private decimal p_40;
        private long p_41;
        private string p_ORDZU;
        private string p_42;
        private string p_43;
        private string p_44;

        /// <summary>
        /// Each numeric check treats only null as absent, so a value of 0 is still written as an
        /// element.
        /// </summary>
        public bool ShouldSerializeP_11() => p_11 != null;
        public bool ShouldSerializeP_12() => p_12 != null;
        public bool ShouldSerializeP_13() => p_13 != null;
        public bool ShouldSerializeP_14() => p_14 != null;
        public bool ShouldSerializeP_15() => p_15 != null;
        public bool ShouldSerializeP_16() => p_16 != null;
        public bool ShouldSerializeP_17() => p_17 != null;
        public bool ShouldSerializeP_18() => p_18 != null;
        public bool ShouldSerializeP_19() => p_19 != null;
        public bool ShouldSerializeP_20() => p_20 != null;
        public bool ShouldSerializeP_21() => p_21 != null;
        public bool ShouldSerializeP_22() => p_22 != null;
        public bool ShouldSerializeP_23() => p_23 != null;
        public bool ShouldSerializeP_24() => p_24 != null;
        public bool ShouldSerializeP_25() => p_25 != null;
        public bool ShouldSerializeP_26() => p_26 != null;
        public bool ShouldSerializeP_27() => p_27 != null;
        public bool ShouldSerializeP_28() => p_28 != null;
        public bool ShouldSerializeP_29() => p_29 != null;
        public bool ShouldSerializeP_30() => p_30 != null;
        public bool ShouldSerializeP_31() => p_31 != null;
        public bool ShouldSerializeP_32() => p_32 != null;
        public bool ShouldSerializeP_33() => p_33 != null;
        public bool ShouldSerializeP_34() => p_34 != null;
        public bool ShouldSerializeP_35() => p_35 != null;
        public bool ShouldSerializeP_36() => p_36 != null;
        public bool ShouldSerializeP_37() => p_37 != null;
        public bool ShouldSerializeP_38() => p_38 != null;
        public bool ShouldSerializeP_39() => p_39 != null;
        /// <summary>
        /// Text positions are skipped when null or empty. There is no such method for P_40 or P_41,
        /// so those two elements appear in every serialized instance, written as 0 if never set.
        /// </summary>
        public bool ShouldSerializeP_42() => !string.IsNullOrEmpty(p_42);
        public bool ShouldSerializeP_43() => !string.IsNullOrEmpty(p_43);
        public bool ShouldSerializeP_44() => !string.IsNullOrEmpty(p_44);
        public bool ShouldSerializeP_ORDZU() => !string.IsNullOrEmpty(p_ORDZU);

        /// <summary>
        /// Order values run 1 to 35 in step with the element names, with P_ORDZU the one exception;
        /// once any element in the class declares Order, XmlSerializer requires every element to
        /// have one.
        /// </summary>
        [XmlElement(ElementName = "P_11", Order = 1)]
        public long? P_11 { get => p_11; set => p_11 = value; }
        [XmlElement(ElementName = "P_12", Order = 2)]
        public decimal? P_12 { get => p_12; set => p_12 = (value == null) ? value : Math.Round((decimal)value, 2); }
        [XmlElement(ElementName = "P_13", Order = 3)]
        public decimal? P_13 { get => p_13; set => p_13 = (value == null) ? value : Math.Round((decimal)value, 2); }
        [XmlElement(ElementName = "P_14", Order = 4)]
        public decimal? P_14 { get => p_14; set => p_14 = value; }
        [XmlElement(ElementName = "P_15", Order = 5)]
        public decimal? P_15 { get => p_15; set => p_15 = value; }
        [XmlElement(ElementName = "P_16", Order = 6)]
        public long? P_16 { get => p_16; set => p_16 = value; }

        [XmlElement(ElementName = "P_17", Order = 7)]
        public long? P_17 { get => p_17; set => p_17 = value; }
        [XmlElement(ElementName = "P_18", Order = 8)]
        public decimal? P_18 { get => p_18; set => p_18 = (value == null) ? value : Math.Round((decimal)value, 2); }
        [XmlElement(ElementName = "P_19", Order = 9)]
        public decimal? P_19 { get => p_19; set => p_19 = (value == null) ? value : Math.Round((decimal)value, 2); }
        [XmlElement(ElementName = "P_20", Order = 10)]
        public decimal? P_20 { get => p_20; set => p_20 = (value == null) ? value : Math.Round((decimal)value, 2); }
        [XmlElement(ElementName = "P_21", Order = 11)]
        public decimal? P_21 { get => p_21; set => p_21 = (value == null) ? value : Math.Round((decimal)value, 2); }
        /// <summary>
        /// Unlike P_18 to P_21 just above, P_22 keeps every digit it is given.
        /// </summary>
        [XmlElement(ElementName = "P_22", Order = 12)]
        public decimal? P_22 { get => p_22; set => p_22 = value; }
        [XmlElement(ElementName = "P_23", Order = 13)]
        public long? P_23 { get => p_23; set => p_23 = value; }

        [XmlElement(ElementName = "P_24", Order = 14)]
        public decimal? P_24 { get => p_24; set => p_24 = (value == null) ? value : Math.Round((decimal)value, 2); }
        [XmlElement(ElementName = "P_25", Order = 15)]
        public decimal? P_25 { get => p_25; set => p_25 = (value == null) ? value : Math.Round((decimal)value, 2); }
        /// <summary>
        /// P_26, P_27, P_32, P_33, P_38 and P_39 also store values unrounded, while P_24, P_25,
        /// P_30, P_31, P_36 and P_37 round to two places.
        /// </summary>
        [XmlElement(ElementName = "P_26", Order = 16)]
        public decimal? P_26 { get => p_26; set => p_26 = value; }
        [XmlElement(ElementName = "P_27", Order = 17)]
        public decimal? P_27 { get => p_27; set => p_27 = value; }
        [XmlElement(ElementName = "P_28", Order = 18)]
        public long? P_28 { get => p_28; set => p_28 = value; }
        [XmlElement(ElementName = "P_29", Order = 19)]
        public long? P_29 { get => p_29; set => p_29 = value; }
        [XmlElement(ElementName = "P_30", Order = 20)]
        public decimal? P_30 { get => p_30; set => p_30 = (value == null) ? value : Math.Round((decimal)value, 2); }
        [XmlElement(ElementName = "P_31", Order = 21)]
        public decimal? P_31 { get => p_31; set => p_31 = (value == null) ? value : Math.Round((decimal)value, 2); }
        [XmlElement(ElementName = "P_32", Order = 22)]
        public decimal? P_32 { get => p_32; set => p_32 = value; }
        [XmlElement(ElementName = "P_33", Order = 23)]
        public decimal? P_33 { get => p_33; set => p_33 = value; }

        [XmlElement(ElementName = "P_34", Order = 24)]
        public long? P_34 { get => p_34; set => p_34 = value; }
        [XmlElement(ElementName = "P_35", Order = 25)]
        public long? P_35 { get => p_35; set => p_35 = value; }
        [XmlElement(ElementName = "P_36", Order = 26)]
        public decimal? P_36 { get => p_36; set => p_36 = (value == null) ? value : Math.Round((decimal)value, 2); }
        [XmlElement(ElementName = "P_37", Order = 27)]
        public decimal? P_37 { get => p_37; set => p_37 = (value == null) ? value : Math.Round((decimal)value, 2); }
        [XmlElement(ElementName = "P_38", Order = 28)]
        public decimal? P_38 { get => p_38; set => p_38 = value; }
        [XmlElement(ElementName = "P_39", Order = 29)]
        public decimal? P_39 { get => p_39; set => p_39 = value; }
        /// <summary>
        /// P_40 is rounded like the nullable amounts but cannot be null, so it has no null branch:
        /// 100.005 is stored as 100.00 and 100.015 as 100.02.
        /// </summary>
        [XmlElement(ElementName = "P_40", Order = 30)]
        public decimal P_40 { get => p_40; set => p_40 = Math.Round(value, 2); }
        /// <summary>
        /// P_41 is a plain long with no rounding and, having no ShouldSerialize method, is always
        /// written.
        /// </summary>
        [XmlElement(ElementName = "P_41", Order = 31)]
        public long P_41 { get => p_41; set => p_41 = value; }

        /// <summary>
        /// P_ORDZU takes Order 32, between P_41 and P_42, so in the XML it sits ahead of the three
        /// closing text positions.
        /// </summary>
        [XmlElement(ElementName = "P_ORDZU", Order = 32)]
        public string P_ORDZU { get => p_ORDZU; set => p_ORDZU = value; }

        /// <summary>
        /// P_42 to P_44 are stored without trimming or length checks in this class.
        /// </summary>
        [XmlElement(ElementName = "P_42", Order = 33)]
        public string P_42 { get => p_42; set => p_42 = value; }
        [XmlElement(ElementName = "P_43", Order = 34)]
        public string P_43 { get => p_43; set => p_43 = value; }
        [XmlElement(ElementName = "P_44", Order = 35)]
        public string P_44 { get => p_44; set => p_44 = value; }
    }
}
