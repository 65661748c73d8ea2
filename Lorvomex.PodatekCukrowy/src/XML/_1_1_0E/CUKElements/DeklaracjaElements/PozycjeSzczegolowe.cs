/*
 * Carries the numbered detail positions P_11 to P_34 of the declaration as XmlSerializer elements
 * in the fixed order 2 to 25. Decimal positions are rounded to two places whenever they are set.
 * Whole-number positions are stored as long, and the last three are free text. Each optional
 * position has a matching ShouldSerialize method, so unset values (null, or an empty string for
 * text) are left out of the XML. P_30 and P_31 are not nullable and have no such method, so they
 * are always written.
 */
using Lorvomex.PodatekCukrowy.XML.Common;
using System;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML._1_1_0E.CUKElements.DeklaracjaElements
{
    [Serializable]
    public class PozycjeSzczegolowe : BaseSerialization
    {
        #region Properties

        /// <summary>
        /// Element order comes only from these Order values, so inserting a position means
        /// renumbering every later one.
        /// </summary>
        [XmlElement(ElementName = "P_11", Order = 2)]
        public long? P_11 { get => p_11; set => p_11 = value; }
        [XmlElement(ElementName = "P_12", Order = 3)]
        public decimal? P_12 { get => p_12; set => p_12 = value.HasValue ? Math.Round(value.Value, 2) : value; }
        [XmlElement(ElementName = "P_13", Order = 4)]
        public decimal? P_13 { get => p_13; set => p_13 = value.HasValue ? Math.Round(value.Value, 2) : value; }
        [XmlElement(ElementName = "P_14", Order = 5)]
        public long? P_14 { get => p_14; set => p_14 = value; }
        [XmlElement(ElementName = "P_15", Order = 6)]
        public long? P_15 { get => p_15; set => p_15 = value; }
        [XmlElement(ElementName = "P_16", Order = 7)]
        public decimal? P_16 { get => p_16; set => p_16 = value.HasValue ? Math.Round(value.Value, 2) : value; }
        [XmlElement(ElementName = "P_17", Order = 8)]
        public decimal? P_17 { get => p_17; set => p_17 = value.HasValue ? Math.Round(value.Value, 2) : value; }
        [XmlElement(ElementName = "P_18", Order = 9)]
        public decimal? P_18 { get => p_18; set => p_18 = value.HasValue ? Math.Round(value.Value, 2) : value; }
        [XmlElement(ElementName = "P_19", Order = 10)]
        public long? P_19 { get => p_19; set => p_19 = value; }
        [XmlElement(ElementName = "P_20", Order = 11)]
        public decimal? P_20 { get => p_20; set => p_20 = value.HasValue ? Math.Round(value.Value, 2) : value; }
        [XmlElement(ElementName = "P_21", Order = 12)]
        public decimal? P_21 { get => p_21; set => p_21 = value.HasValue ? Math.Round(value.Value, 2) : value; }
        [XmlElement(ElementName = "P_22", Order = 13)]
        public long? P_22 { get => p_22; set => p_22 = value; }
        [XmlElement(ElementName = "P_23", Order = 14)]
        public long? P_23 { get => p_23; set => p_23 = value; }
        [XmlElement(ElementName = "P_24", Order = 15)]
        public decimal? P_24 { get => p_24; set => p_24 = value.HasValue ? Math.Round(value.Value, 2) : value; }
        [XmlElement(ElementName = "P_25", Order = 16)]
        public decimal? P_25 { get => p_25; set => p_25 = value.HasValue ? Math.Round(value.Value, 2) : value; }
        [XmlElement(ElementName = "P_26", Order = 17)]
        public long? P_26 { get => p_26; set => p_26 = value; }
        [XmlElement(ElementName = "P_27", Order = 18)]
        public long? P_27 { get => p_27; set => p_27 = value; }
        [XmlElement(ElementName = "P_28", Order = 19)]
        public decimal? P_28 { get => p_28; set => p_28 = value.HasValue ? Math.Round(value.Value, 2) : value; }
        [XmlElement(ElementName = "P_29", Order = 20)]
        public decimal? P_29 { get => p_29; set => p_29 = value.HasValue ? Math.Round(value.Value, 2) : value; }
        /// <summary>
        /// P_30 is not nullable and has no ShouldSerialize method, so it is always written, as 0 if
        /// it was never set. Its setter rounds to two places like the nullable decimals.
        /// </summary>
        [XmlElement(ElementName = "P_30", Order = 21)]
        public decimal P_30 { get => p_30; set => p_30 = Math.Round(value, 2); }
        /// <summary>
        /// P_31 is likewise always written, as 0 by default.
        /// </summary>
        [XmlElement(ElementName = "P_31", Order = 22)]
        public long P_31 { get => p_31; set => p_31 = value; }
        /// <summary>
        /// Text positions are stored exactly as given; no trimming or length check is applied here.
        /// </summary>
        [XmlElement(ElementName = "P_32", Order = 23)]
        public string P_32 { get => p_32; set => p_32 = value; }
        [XmlElement(ElementName = "P_33", Order = 24)]
        public string P_33 { get => p_33; set => p_33 = value; }
        [XmlElement(ElementName = "P_34", Order = 25)]
        public string P_34 { get => p_34; set => p_34 = value; }
        #endregion

        #region Speciale
        /// <summary>
        /// XmlSerializer pairs each method with its property by name only, so renaming one without
        /// the other silently stops the omit-when-unset check.
        /// </summary>
        public bool ShouldSerializeP_11() => p_11.HasValue;
        public bool ShouldSerializeP_12() => p_12.HasValue;
        public bool ShouldSerializeP_13() => p_13.HasValue;
        public bool ShouldSerializeP_14() => p_14.HasValue;
        public bool ShouldSerializeP_15() => p_15.HasValue;
        public bool ShouldSerializeP_16() => p_16.HasValue;
        public bool ShouldSerializeP_17() => p_17.HasValue;
        public bool ShouldSerializeP_18() => p_18.HasValue;
        public bool ShouldSerializeP_19() => p_19.HasValue;
        public bool ShouldSerializeP_20() => p_20.HasValue;
        public bool ShouldSerializeP_21() => p_21.HasValue;
        public bool ShouldSerializeP_22() => p_22.HasValue;
        public bool ShouldSerializeP_23() => p_23.HasValue;
        public bool ShouldSerializeP_24() => p_24.HasValue;
        public bool ShouldSerializeP_25() => p_25.HasValue;
        public bool ShouldSerializeP_26() => p_26.HasValue;
        public bool ShouldSerializeP_27() => p_27.HasValue;
        public bool ShouldSerializeP_28() => p_28.HasValue;
        public bool ShouldSerializeP_29() => p_29.HasValue;
        /// <summary>
        /// For text positions an empty string counts as unset, so "" is left out just like null.
        /// </summary>
        public bool ShouldSerializeP_32() => !String.IsNullOrEmpty(p_32);
        public bool ShouldSerializeP_33() => !String.IsNullOrEmpty(p_33);
        public bool ShouldSerializeP_34() => !String.IsNullOrEmpty(p_34);
        #endregion Speciale

        #region Fields
        /// <summary>
        /// The property setters are the only place the two-decimal rounding happens, so assigning
        /// these fields directly skips it.
        /// </summary>
        long? p_11;
        decimal? p_12;
        decimal? p_13;
        long? p_14;
        long? p_15;
        decimal? p_16;
        decimal? p_17;
        decimal? p_18;
        long? p_19;
        decimal? p_20;
        decimal? p_21;
        long? p_22;
        long? p_23;
        decimal? p_24;
        decimal? p_25;
        long? p_26;
        long? p_27;
        decimal? p_28;
        decimal? p_29;
        /// <summary>
        /// Unlike the fields above, p_30 and p_31 default to 0 rather than null.
        /// </summary>
        decimal p_30;
        long p_31;
        string p_32;
        string p_33;
        string p_34;
        #endregion

    }

}
