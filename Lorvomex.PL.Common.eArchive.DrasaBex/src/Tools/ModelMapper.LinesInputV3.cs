/*
 * Converts FA3 invoice data (line items, corrections, margin flags, settlements and payments) into
 * GraphQL client input objects. Every overload returns null for null input. Each list overload
 * maps its elements one by one and drops null results, so a null list stays null and an empty list
 * becomes an empty list. Optional strings are copied only when non-empty, so null and "" both
 * leave the target property at its default. Values typed as enums on the client side are converted
 * from strings through MapStringToEnum.
 */
using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.DTO.FA3;
using static Lorvomex.PL.Common.eArchive.DTO.FA3.AdnotacjeToV3;
using static Lorvomex.PL.Common.eArchive.DTO.FA3.AdnotacjeV3;
using static Lorvomex.PL.Common.eArchive.DTO.FA3.KorektaToV3;
using static Lorvomex.PL.Common.eArchive.DTO.FA3.KorektaV3;
using static Lorvomex.PL.Common.eArchive.DTO.FA3.PlatnoscToV3;
using static Lorvomex.PL.Common.eArchive.DTO.FA3.PlatnoscV3;
using static Lorvomex.PL.Common.eArchive.DTO.FA3.RozliczenieV3;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using FormaPlatnosci = Lorvomex.GraphQL.ClientApi.FormaPlatnosci;
using OznaczenieProcedury = Lorvomex.GraphQL.ClientApi.OznaczenieProcedury;
using ProceduraVat = Lorvomex.GraphQL.ClientApi.ProceduraVat;
using TypKorekty = Lorvomex.GraphQL.ClientApi.TypKorekty;
using PlatnoscV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.PlatnoscV3;
using WierszV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.WierszV3;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    public static partial class ModelMapper
    {
        /// <summary>
        /// Copies the four margin-scheme fields one to one, with no conversion or filtering.
        /// </summary>
        private static TMarzaV2Input MapV3ToV2(TMarzaV3 source)
        {
            if (source == null)
                return null;

            return new TMarzaV2Input
            {
                BiuroPodrozy = source.BiuroPodrozy,
                TowarUzywany = source.TowarUzywany,
                DzieloSztuki = source.DzieloSztuki,
                Antyki = source.Antyki
            };
        }

        /// <summary>
        /// Builds a correction input. Plain values are copied directly, optional texts only when
        /// non-empty, the correction type goes through MapStringToEnum, and nested parts are handed
        /// to their own mapping overloads.
        /// </summary>
        private static KorektaV2Input MapV3ToV2(KorektaV3 source)
        {
            if (source == null)
                return null;

            var result = new KorektaV2Input();
            result.KursWalutyKorektyFakturyZaliczkowej = source.KursWalutyKorektyFakturyZaliczkowej;
            result.KwotaPrzedKorektaFakturyZaliczkowej = source.KwotaPrzedKorektaFakturyZaliczkowej;
            // Guarding with IsNullOrEmpty means an empty reason is treated like a missing one
            // rather than sent as "".
            if (!string.IsNullOrEmpty(source.PrzyczynaKorekty))
                result.PrzyczynaKorekty = source.PrzyczynaKorekty;
            result.TypKorekty = MapStringToEnum<TypKorekty>(source.TypKorekty);
            // The overload used here is chosen by the static type of FaKorygowana, so changing
            // that property's type silently changes which mapper runs.
            result.FaKorygowana = MapV3ToV2(source.FaKorygowana);
            if (!string.IsNullOrEmpty(source.OkresFaKorygowanej))
                result.OkresFaKorygowanej = source.OkresFaKorygowanej;
            if (!string.IsNullOrEmpty(source.NrFaKorygowany))
                result.NrFaKorygowany = source.NrFaKorygowany;
            // Seller and buyer go through MapFromV3ToV2, not a MapV3ToV2 overload.
            result.Sprzedawca = MapFromV3ToV2(source.Sprzedawca);
            result.Nabywca = MapFromV3ToV2(source.Nabywca);

            return result;
        }
        /// <summary>
        /// Maps the list of corrected-invoice references. For example, [a, null, b] yields two
        /// items, because only a null element produces a null item.
        /// </summary>
        private static List<DaneFaKorygowanejInput> MapV3ToV2(List<DaneFaKorygowanejV3> source)
        {
            if (source == null)
                return null;

            List<DaneFaKorygowanejInput> result = new();
            foreach (var x in source)
            {
                var item = MapV3ToV2(x);
                if (item != null)
                    result.Add(item);
            }
            return result;
        }
        /// <summary>
        /// Maps one corrected-invoice reference. The issue date is copied even when null, while the
        /// invoice number and KSeF number are set only when non-empty.
        /// </summary>
        private static DaneFaKorygowanejInput MapV3ToV2(DaneFaKorygowanejV3 source)
        {
            if (source == null)
                return null;

            var result = new DaneFaKorygowanejInput();

            result.DataWystFaKorygowanej = source.DataWystFaKorygowanej;
            if (!string.IsNullOrEmpty(source.NrFaKorygowanej))
                result.NrFaKorygowanej = source.NrFaKorygowanej;
            if (!string.IsNullOrEmpty(source.NrKSeFFaKorygowanej))
                result.NrKSeFFaKorygowanej = source.NrKSeFFaKorygowanej;
            return result;
        }


        /// <summary>
        /// Maps invoice line items in their original order. Null entries are skipped, so an index
        /// in the result may not match the same index in the source.
        /// </summary>
        private static List<WierszV3Input> Map(List<WierszV3> source)
        {
            if (source == null)
                return null;

            List<WierszV3Input> result = new();
            foreach (var x in source)
            {
                var item = Map(x);
                if (item != null)
                    result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Maps one invoice line. Identifying texts are set only when non-empty, and the
        /// classification codes are converted from strings to client enums.
        /// </summary>
        private static WierszV3Input Map(WierszV3 source)
        {
            if (source == null)
                return null;

            var result = new WierszV3Input();

            if (!string.IsNullOrEmpty(source.UnikalnyNumer))
                result.UnikalnyNumer = source.UnikalnyNumer;
            result.DataDostawy = source.DataDostawy;
            if (!string.IsNullOrEmpty(source.Nazwa))
                result.Nazwa = source.Nazwa;
            if (!string.IsNullOrEmpty(source.GTIN))
                result.Gtin = source.GTIN;
            if (!string.IsNullOrEmpty(source.PKWIU))
                result.Pkwiu = source.PKWIU;
            if (!string.IsNullOrEmpty(source.CN))
                result.Cn = source.CN;
            if (!string.IsNullOrEmpty(source.PKOB))
                result.Pkob = source.PKOB;
            // GTU arrives as a string and becomes the Gtu enum through the shared string-to-enum
            // helper.
            result.Gtu = MapStringToEnum<Gtu>(source.GTU);
            if (!string.IsNullOrEmpty(source.DodatkoweInfo))
                result.DodatkoweInfo = source.DodatkoweInfo;
            if (!string.IsNullOrEmpty(source.JM))
                result.Jm = source.JM;
            // The quantities and amounts below are copied unchanged. No net, gross or VAT value is
            // recalculated here, so any inconsistency in the source passes through.
            result.Ilosc = source.Ilosc;
            result.CenaNetto = source.CenaNetto;
            result.CenaBrutto = source.CenaBrutto;
            result.KwotaOpustu = source.KwotaOpustu;
            result.WartoscNetto = source.WartoscNetto;
            result.WartoscBrutto = source.WartoscBrutto;
            result.StawkaPodatku = MapStringToEnum<StawkaPodatkuV3>(source.StawkaPodatku);
            // ProceduraVat is turned into its string form first, so the same string-based lookup
            // used for the other enums can map it onto the client's ProceduraVat type.
            result.ProceduraVat = MapStringToEnum<ProceduraVat>(source.ProceduraVat.ToString());
            result.KwotaAkcyzy = source.KwotaAkcyzy;
            result.KursWaluty = source.KursWaluty;
            result.Procedura = MapStringToEnum<OznaczenieProcedury>(source.Procedura);
            result.StawkaOss = source.StawkaOSS;
            result.ZnacznikTowaruLubUslugi = source.ZnacznikTowaruLubUslugi;
            result.WartoscVat = source.WartoscVat;
            result.StanPrzed = source.StanPrzed;

            return result;
        }

        /// <summary>
        /// Maps the settlement section. Charges and deductions are each mapped through the
        /// collection overload that matches their element type.
        /// </summary>
        private static RozliczenieInput MapV3ToV2(RozliczenieV3 source)
        {
            if (source == null)
                return null;

            var result = new RozliczenieInput();
            result.Obciazenia = MapV3ToV2(source.Obciazenia);
            result.Odliczenia = MapV3ToV2(source.Odliczenia);


            return result;
        }

        /// <summary>
        /// Collection overload for charges. It keeps source order and drops only the elements that
        /// map to null.
        /// </summary>
        private static List<ObciazenieInput> MapV3ToV2(ICollection<ObciazenieV3> source)
        {
            if (source == null)
                return null;

            List<ObciazenieInput> result = new();
            foreach (var x in source)
            {
                var item = MapV3ToV2(x);
                if (item != null)
                    result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Maps one charge. The amount is always copied, and the reason only when non-empty.
        /// </summary>
        private static ObciazenieInput MapV3ToV2(ObciazenieV3 source)
        {
            if (source == null)
                return null;

            var result = new ObciazenieInput();

            result.KwotaObciazenia = source.KwotaObciazenia;
            if (!string.IsNullOrEmpty(source.PowodObciazenia))
                result.PowodObciazenia = source.PowodObciazenia;

            return result;
        }

        /// <summary>
        /// Collection overload for deductions. It follows the same null-dropping pattern as the
        /// charges overload.
        /// </summary>
        private static List<OdliczenieInput> MapV3ToV2(ICollection<OdliczenieV3> source)
        {
            if (source == null)
                return null;

            List<OdliczenieInput> result = new();
            foreach (var x in source)
            {
                var item = MapV3ToV2(x);
                if (item != null)
                    result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Maps one deduction. The amount is always copied, and the reason only when non-empty.
        /// </summary>
        private static OdliczenieInput MapV3ToV2(OdliczenieV3 source)
        {
            if (source == null)
                return null;

            var result = new OdliczenieInput();

            result.KwotaOdliczenia = source.KwotaOdliczenia;
            if (!string.IsNullOrEmpty(source.PowodOdliczenia))
                result.PowodOdliczenia = source.PowodOdliczenia;

            return result;
        }

        /// <summary>
        /// Builds the payment input. Partial payments and payment terms are first converted element
        /// by element with MapV3ToPLAPI, then passed to the collection overloads in this class.
        /// </summary>
        private static PlatnoscV3Input Map(PlatnoscV3 source)
        {
            if (source == null)
                return null;

            var result = new PlatnoscV3Input();

            // The partial-payment marker becomes a bool. It is true only when it equals
            // ZnacznikZaplatyCzesciowej.ZaplataCzesciowa, and false for any other non-null value.
            // When the marker is null, the property is not assigned at all.
            if (source.ZnacznikZaplatyCzesciowej != null)
                result.ZnacznikZaplatyCzesciowej = (source.ZnacznikZaplatyCzesciowej == ZnacznikZaplatyCzesciowej.ZaplataCzesciowa);
            result.Zaplacono = source.Zaplacono;
            result.DataZaplaty = (source.DataZaplaty == null ? null : source.DataZaplaty);
            result.FormaPlatnosci = MapStringToEnum<FormaPlatnosci>(source.FormaPlatnosci);
            result.PlatnoscInna = source.PlatnoscInna;
            if (!string.IsNullOrEmpty(source.OpisPlatnosci))
                result.OpisPlatnosci = source.OpisPlatnosci;
            // The null-conditional Select keeps a null source collection null, which then makes
            // the collection overload return null. An empty collection yields an empty list.
            result.ZaplataCzesciowa = MapV3ToV2(source.ZaplataCzesciowa?.Select(x => MapV3ToPLAPI(x)).ToList());
            result.RachunekBankowy = MapV3ToV2(source.RachunekBankowy);
            result.RachunekBankowyFaktora = MapV3ToV2(source.RachunekBankowyFaktora);
            result.Skonto = MapV3ToV2(source.Skonto);
            // Payment terms follow the same two-step path, ending in the TTerminPlatnosciToV3
            // collection overload below.
            result.TerminPlatnosci = Map(source.TerminPlatnosci?.Select(x => MapV3ToPLAPI(x)).ToList());

            return result;
        }

        /// <summary>
        /// Collection overload for payment terms. Null elements are skipped.
        /// </summary>
        private static List<TTerminPlatnosciV3Input> Map(ICollection<TTerminPlatnosciToV3> source)
        {
            if (source == null)
                return null;

            List<TTerminPlatnosciV3Input> result = new();
            foreach (var x in source)
            {
                var item = Map(x);
                if (item != null)
                    result.Add(item);
            }
            return result;
        }

        /// <summary>
        /// Maps one payment term. It can carry a concrete due value, a structured description,
        /// both, or neither.
        /// </summary>
        private static TTerminPlatnosciV3Input Map(TTerminPlatnosciToV3 source)
        {
            if (source == null)
                return null;

            var result = new TTerminPlatnosciV3Input();

            // The due value is assigned only when present, leaving the input default otherwise.
            if (source.TerminPlatnosci != null)
                result.TerminPlatnosci = source.TerminPlatnosci;
            if (source.TerminPlatnosciOpis != null)
            {
                TTerminPlatnosciOpis v = source.TerminPlatnosciOpis;
                // The description is kept only if all three parts are usable. For example, Ilosc 0
                // with both texts filled is dropped, and so is Ilosc 14 with an empty
                // ZdarzeniePoczatkowe. In those cases the term carries no description.
                if (v.Ilosc > 0 && !string.IsNullOrEmpty(v.Jednostka) && !string.IsNullOrEmpty(v.ZdarzeniePoczatkowe))
                    result.TerminPlatnosciOpis = new TTerminPlatnosciOpisV3Input() { Ilosc = v.Ilosc, Jednostka = v.Jednostka, ZdarzeniePoczatkowe = v.ZdarzeniePoczatkowe };
            }

            return result;
        }

        /// <summary>
        /// Collection overload for partial payments. Each element goes through the MapV3ToV2
        /// overload for TZaplataCzesciowaToV3, and null results are dropped.
        /// </summary>
        private static List<TZaplataCzesciowaInput> MapV3ToV2(ICollection<TZaplataCzesciowaToV3> source)
        {
            if (source == null)
                return null;

            List<TZaplataCzesciowaInput> result = new();
            foreach (var x in source)
            {
                var item = MapV3ToV2(x);
                if (item != null)
                    result.Add(item);
            }
            return result;
        }
    }
}
