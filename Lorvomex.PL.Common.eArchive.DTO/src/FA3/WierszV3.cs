/*
 * Invoice row that extends WierszToV3 with a goods-or-service flag, a VAT value, a before-state
 * flag and a Copy method.
 */
namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class WierszV3 : WierszToV3
    {

        public bool? ZnacznikTowaruLubUslugi { get; set; }

        public decimal? WartoscVat { get; set; }

        public bool? StanPrzed { get; set; }

        /// <summary>
        /// Builds a new WierszV3 by assigning each listed property from this row. Values are
        /// assigned as they are, so any reference-typed value is shared with the source rather than
        /// cloned. Any settable property not listed in the initializer keeps its default in the
        /// copy.
        /// </summary>
        public WierszV3 Copy()
        {
            return new WierszV3()
            {
                KwotaAkcyzy = this.KwotaAkcyzy,
                ProceduraVat = this.ProceduraVat,
                StawkaPodatku = this.StawkaPodatku,
                WartoscBrutto = this.WartoscBrutto,
                WartoscNetto = this.WartoscNetto,
                KwotaOpustu = this.KwotaOpustu,
                CenaBrutto = this.CenaBrutto,
                CenaNetto = this.CenaNetto,
                Ilosc = this.Ilosc,
                JM = this.JM,
                DodatkoweInfo = this.DodatkoweInfo,
                GTU = this.GTU,
                PKOB = this.PKOB,
                CN = this.CN,
                PKWIU = this.PKWIU,
                GTIN = this.GTIN,
                Nazwa = this.Nazwa,
                DataDostawy = this.DataDostawy,
                UnikalnyNumer = this.UnikalnyNumer,
                KursWaluty = this.KursWaluty,
                Procedura = this.Procedura,
                StawkaOSS = this.StawkaOSS,
                ZnacznikTowaruLubUslugi = this.ZnacznikTowaruLubUslugi,
                WartoscVat = this.WartoscVat,
                StanPrzed = this.StanPrzed
            };
        }
    }
}
