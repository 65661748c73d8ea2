/*
 * Converts client-side invoice pieces into the FA3 archive DTOs: discount and payment terms,
 * transaction conditions with contracts, orders, batch numbers and transport, order rows and the
 * footer registers. It also wraps a file name and its content into upload inputs. Every private
 * mapper returns null for a null source and otherwise builds a new target. Most fields are copied
 * only when they are non-null or, for strings, non-empty, so unset source values leave the
 * target's defaults in place. Each collection mapper calls its single-item overload for every
 * element and drops null results, so the output can be shorter than the input. The mappers keep no
 * shared state and can be called in any order.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Stream = System.IO.Stream;

using Lorvomex.GraphQL.ClientApi;
using Lorvomex.PL.Common.eArchive.DTO.FA3;
using ClientApi = Lorvomex.GraphQL.ClientApi;
using AdresV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.AdresV3;
using Ladunek = Lorvomex.PL.Common.eArchive.DTO.Ladunek;
using ProceduraVat = Lorvomex.PL.Common.eArchive.DTO.ProceduraVat;
using RodzajTransportu = Lorvomex.PL.Common.eArchive.DTO.RodzajTransportu;
using StopkaRejestrV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.StopkaRejestrV3;
using StopkaV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.StopkaV3;
using TransportV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.WarunkiTransakcjiV3.TransportV3;
using TSkontoV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.PlatnoscV3.TSkontoV3;
using TTerminPlatnosciOpis = Lorvomex.PL.Common.eArchive.DTO.FA3.PlatnoscToV3.TTerminPlatnosciOpis;
using TTerminPlatnosciV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.PlatnoscV3.TTerminPlatnosciV3;
using UmowyV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.WarunkiTransakcjiV3.UmowyV3;
using WarunkiTransakcjiV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.WarunkiTransakcjiV3;
using ZamowienieV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.ZamowienieV3;
using ZamowieniaV3 = Lorvomex.PL.Common.eArchive.DTO.FA3.WarunkiTransakcjiV3.ZamowieniaV3;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    public static partial class ModelMapper
    {
        #region PRIVATE - PLATNOSC V2 PART v2 to v3

        /// <summary>
        /// Returns a discount object even when both strings are empty. In that case the target
        /// keeps its own defaults for both fields.
        /// </summary>
        private static TSkontoV3 MapFromV2ToV3(TSkontoV2 source)
        {
            if (source == null) return null;
            var target = new TSkontoV3();
            if (!string.IsNullOrEmpty(source.WarunkiSkonta)) target.WarunkiSkonta = source.WarunkiSkonta;
            if (!string.IsNullOrEmpty(source.WysokoscSkonta)) target.WysokoscSkonta = source.WysokoscSkonta;
            return target;
        }

        /// <summary>
        /// The parameter's element type is qualified with ClientApi because the TTerminPlatnosciV3
        /// alias at the top names the DTO type. A null collection gives null and an empty one gives
        /// an empty list. Null entries are skipped because the item overload returns null for them.
        /// </summary>
        private static List<TTerminPlatnosciV3> MapV3(ICollection<ClientApi.TTerminPlatnosciV3> source)
        {
            if (source == null) return null;
            var target = new List<TTerminPlatnosciV3>();
            foreach (var item in source)
            {
                var newItem = MapV3(item);
                if (newItem != null) target.Add(newItem);
            }
            return target;
        }

        /// <summary>
        /// The payment date and its description are handled independently, so a term can carry a
        /// date, a description, both or neither.
        /// </summary>
        private static TTerminPlatnosciV3 MapV3(ClientApi.TTerminPlatnosciV3 source)
        {
            if (source == null) return null;
            var target = new TTerminPlatnosciV3();
            if (source.TerminPlatnosci != null) target.TerminPlatnosci = source.TerminPlatnosci;
            if (source.TerminPlatnosciOpis != null)
            {
                var opis = source.TerminPlatnosciOpis;
                // A description is kept only when all three parts are usable: a positive amount, a
                // unit and a starting event. For example, an amount of 14 with a unit but an empty
                // starting event is dropped, and so is an amount of 0. A fresh description object
                // is built instead of reusing the source one.
                if (0 < opis.Ilosc && !string.IsNullOrEmpty(opis.Jednostka) && !string.IsNullOrEmpty(opis.ZdarzeniePoczatkowe))
                    target.TerminPlatnosciOpis = new TTerminPlatnosciOpis { Ilosc = opis.Ilosc, Jednostka = opis.Jednostka, ZdarzeniePoczatkowe = opis.ZdarzeniePoczatkowe };
            }
            return target;
        }
        #endregion

        #region PRIVATE - TRANSAKCJA V2 PART v2 to v3

        /// <summary>
        /// The agreed currency is stored as the string form of the client value. Each list is
        /// mapped only when it has at least one element, so a null or empty source list leaves the
        /// target list unset.
        /// </summary>
        private static WarunkiTransakcjiV3 Map(ClientApi.WarunkiTransakcjiV3 source)
        {
            if (source == null) return null;
            var target = new WarunkiTransakcjiV3();
            if (source.KursUmowny != null) target.KursUmowny = source.KursUmowny;
            if (source.PodmiotPosredniczacy != null) target.PodmiotPosredniczacy = source.PodmiotPosredniczacy;
            if (source.WalutaUmowna != null) target.WalutaUmowna = source.WalutaUmowna.ToString();
            if (!string.IsNullOrEmpty(source.WarunkiDostawy)) target.WarunkiDostawy = source.WarunkiDostawy;
            if (source.Zamowienia?.Any() == true) target.Zamowienia = MapV2FromV2ToV3(source.Zamowienia);
            if (source.Umowy?.Any() == true) target.Umowy = MapV2FromV2ToV3(source.Umowy);
            if (source.Transport?.Any() == true) target.Transport = MapV2FromV2ToV3(source.Transport);
            // Elements are filtered after the Any check. So a batch-number list of an empty string
            // and a null passes the check, maps to an empty list, and that empty list is assigned.
            if (source.NrPartiiTowaru?.Any() == true) target.NrPartiiTowaru = MapV2FromV2ToV3(source.NrPartiiTowaru);

            return target;
        }

        /// <summary>
        /// Contracts are mapped one by one, and entries that map to null are left out.
        /// </summary>
        private static List<UmowyV3> MapV2FromV2ToV3(ICollection<TUmowa> source)
        {
            if (source == null) return null;
            var target = new List<UmowyV3>();
            foreach (var item in source)
            {
                var newItem = MapV2FromV2ToV3(item);
                if (newItem != null) target.Add(newItem);
            }
            return target;
        }

        /// <summary>
        /// Returns a contract object even when neither the date nor the number is set.
        /// </summary>
        private static UmowyV3 MapV2FromV2ToV3(TUmowa source)
        {
            if (source == null) return null;

            var target = new UmowyV3();
            if (source.DataUmowy != null) target.DataUmowy = source.DataUmowy;
            if (!string.IsNullOrEmpty(source.NrUmowy)) target.NrUmowy = source.NrUmowy;
            return target;
        }

        /// <summary>
        /// Orders are mapped one by one, and entries that map to null are left out.
        /// </summary>
        private static List<ZamowieniaV3> MapV2FromV2ToV3(ICollection<TZamowienie> source)
        {
            if (source == null) return null;
            var target = new List<ZamowieniaV3>();
            foreach (var item in source)
            {
                var newItem = MapV2FromV2ToV3(item);
                if (newItem != null) target.Add(newItem);
            }
            return target;
        }

        /// <summary>
        /// Returns an order object even when neither the date nor the number is set.
        /// </summary>
        private static ZamowieniaV3 MapV2FromV2ToV3(TZamowienie source)
        {
            if (source == null) return null;
            var target = new ZamowieniaV3();
            if (source.DataZamowienia != null) target.DataZamowienia = source.DataZamowienia;
            if (!string.IsNullOrEmpty(source.NrZamowienia)) target.NrZamowienia = source.NrZamowienia;
            return target;
        }

        /// <summary>
        /// Through the string overload below, empty and null entries are both removed from the
        /// list.
        /// </summary>
        private static List<string> MapV2FromV2ToV3(ICollection<string> source)
        {
            if (source == null) return null;
            var target = new List<string>();
            foreach (var item in source)
            {
                var newItem = MapV2FromV2ToV3(item);
                if (newItem != null) target.Add(newItem);
            }
            return target;
        }

        /// <summary>
        /// Turns an empty string into null so the list mapper above can drop it.
        /// </summary>
        private static string MapV2FromV2ToV3(string source)
        {
            if (!string.IsNullOrEmpty(source)) return source;
            return null;
        }

        /// <summary>
        /// Transport entries are mapped one by one, and entries that map to null are left out.
        /// </summary>
        private static List<TransportV3> MapV2FromV2ToV3(ICollection<TTransportV2> source)
        {
            if (source == null) return null;
            var target = new List<TransportV3>();
            foreach (var item in source)
            {
                var newItem = MapV2FromV2ToV3(item);
                if (newItem != null) target.Add(newItem);
            }
            return target;
        }

        private static TransportV3 MapV2FromV2ToV3(TTransportV2 source)
        {
            if (source == null) return null;

            var target = new TransportV3();
            // The carrier and both addresses are assigned without a check, so the target gets
            // whatever the matching MapFromV2ToV3 overloads return for each of them.
            target.Przewoznik = MapFromV2ToV3(source.Przewoznik);
            target.WysylkaZ = MapFromV2ToV3(source.WysylkaZ);
            target.WysylkaDo = MapFromV2ToV3(source.WysylkaDo);
            if (source.WysylkaPrzez != null)
            {
                var list = new List<AdresV3>();
                foreach (var staraZawartosc in source.WysylkaPrzez)
                {
                    var adres = MapFromV2ToV3(staraZawartosc);
                    if (adres != null) list.Add(adres);
                }
                // The intermediate addresses are set only if at least one maps to a non-null
                // address. An empty list, or one whose addresses all map to null, leaves the
                // target unset instead of holding an empty list.
                if (list.Count > 0) target.WysylkaPrzez = list;
            }
            
            // This cast, like the cargo cast below, carries over the underlying numeric value. The
            // source and DTO enums must therefore keep the same numbering.
            if (source.RodzajTransportu.HasValue) target.RodzajTransportu = (RodzajTransportu)source.RodzajTransportu.Value;
            if (source.TransportInny != null) target.TransportInny = source.TransportInny;
            if (!string.IsNullOrEmpty(source.OpisInnegoTransportu)) target.OpisInnegoTransportu = source.OpisInnegoTransportu;
            if (!string.IsNullOrEmpty(source.NrZleceniaTransportu)) target.NrZleceniaTransportu = source.NrZleceniaTransportu;
            if (source.OpisLadunku.HasValue) target.OpisLadunku = (Ladunek)source.OpisLadunku.Value;
            if (!string.IsNullOrEmpty(source.JednostkaOpakowania)) target.JednostkaOpakowania = source.JednostkaOpakowania;
            if (source.LadunekInny != null) target.LadunekInny = source.LadunekInny;
            if (!string.IsNullOrEmpty(source.OpisInnegoLadunku)) target.OpisInnegoLadunku = source.OpisInnegoLadunku;
            if (source.DataGodzRozpTransportu != null) target.DataGodzRozpTransportu = source.DataGodzRozpTransportu;
            if (source.DataGodzZakTransportu != null) target.DataGodzZakTransportu = source.DataGodzZakTransportu;

            return target;
        }

        #endregion

        #region PRIVATE - FAKTURA V2 PART v2 to v3

        /// <summary>
        /// The order value is unwrapped only when present. The rows are always assigned, so a null
        /// row collection yields null rows rather than an empty list.
        /// </summary>
        private static ZamowienieV3 Map(ClientApi.ZamowienieV3 source)
        {
            if (source == null) return null;
            var target = new ZamowienieV3();
            if (source.Wartosc != null) target.Wartosc = source.Wartosc.Value;
            target.Wiersze = Map(source.Wiersze);
            return target;
        }

        /// <summary>
        /// Source rows are mapped to the nested DTO row type, and rows that map to null are left
        /// out.
        /// </summary>
        private static List<ZamowienieV3.ZamowienieWierszV3> Map(ICollection<ZamowienieWierszV3> source)
        {
            if (source == null) return null;
            var target = new List<ZamowienieV3.ZamowienieWierszV3>();
            foreach (var item in source)
            {
                var newItem = Map(item);
                if (newItem != null) target.Add(newItem);
            }
            return target;
        }

        /// <summary>
        /// Nullable numbers are unwrapped with Value only after their null check. Classification
        /// codes keep their content but change property casing, for example Gtin becomes GTIN.
        /// </summary>
        private static ZamowienieV3.ZamowienieWierszV3 Map(ZamowienieWierszV3 source)
        {
            if (source == null) return null;
            var target = new ZamowienieV3.ZamowienieWierszV3();
            if (!string.IsNullOrEmpty(source.UnikalnyNumer)) target.UnikalnyNumer = source.UnikalnyNumer;
            if (source.DataDostawy != null) target.DataDostawy = source.DataDostawy;
            if (!string.IsNullOrEmpty(source.Nazwa)) target.Nazwa = source.Nazwa;
            if (!string.IsNullOrEmpty(source.Gtin)) target.GTIN = source.Gtin;
            if (!string.IsNullOrEmpty(source.Pkwiu)) target.PKWIU = source.Pkwiu;
            if (!string.IsNullOrEmpty(source.Cn)) target.CN = source.Cn;
            if (!string.IsNullOrEmpty(source.Pkob)) target.PKOB = source.Pkob;
            // The goods group code, the tax rate and the procedure are stored as the string form
            // of their client values.
            if (source.Gtu != null) target.GTU = source.Gtu.ToString();
            if (!string.IsNullOrEmpty(source.DodatkoweInfo)) target.DodatkoweInfo = source.DodatkoweInfo;
            if (!string.IsNullOrEmpty(source.Jm)) target.JM = source.Jm;
            if (source.Ilosc != null) target.Ilosc = source.Ilosc.Value;
            if (source.CenaNetto != null) target.CenaNetto = source.CenaNetto.Value;
            if (source.CenaBrutto != null) target.CenaBrutto = source.CenaBrutto.Value;
            if (source.KwotaOpustu != null) target.KwotaOpustu = source.KwotaOpustu.Value;
            if (source.WartoscNetto != null) target.WartoscNetto = source.WartoscNetto.Value;
            if (source.WartoscBrutto != null) target.WartoscBrutto = source.WartoscBrutto.Value;
            if (source.StawkaPodatku != null) target.StawkaPodatku = source.StawkaPodatku.ToString();
            // The VAT procedure is cast into the DTO enum, which keeps the same underlying value.
            if (source.ProceduraVat != null) target.ProceduraVat = source.ProceduraVat == null ? null : (ProceduraVat)source.ProceduraVat;
            if (source.KwotaAkcyzy != null) target.KwotaAkcyzy = source.KwotaAkcyzy.Value;
            if (source.KursWaluty != null) target.KursWaluty = source.KursWaluty.Value;
            if (source.ZnacznikTowaruLubUslugi != null) target.ZnacznikTowaruLubUslugi = source.ZnacznikTowaruLubUslugi;
            if (source.WartoscVat != null) target.WartoscVat = source.WartoscVat;
            if (source.StanPrzed != null ) target.StanPrzed = source.StanPrzed;
            if (source.Procedura != null) target.Procedura = source.Procedura.ToString();
            if (source.StawkaOss != null) target.StawkaOSS = source.StawkaOss;
            if (source.ZnacznikZamowieniaTowaruLubUslugi != null) target.ZnacznikZamowieniaTowaruLubUslugi = source.ZnacznikZamowieniaTowaruLubUslugi;
            if (source.PodatekVatTaxFree != null) target.PodatekVatTaxFree = source.PodatekVatTaxFree;
            return target;
        }

        #endregion

        #region PRIVATE - STOPKA V2 PART v2 to v3

        /// <summary>
        /// ToList copies the information lines into a new list, so later changes to the source
        /// collection do not reach the footer.
        /// </summary>
        private static StopkaV3 MapFromV2ToV3(StopkaV2 source)
        {
            if (source == null) return null;

            var target = new StopkaV3();
            if (source.Informacje != null) target.Informacje = source.Informacje.ToList();
            if (source.Rejestry != null) target.Rejestry = MapFromV2ToV3(source.Rejestry);
            
            return target;
        }

        /// <summary>
        /// Registry entries are mapped one by one, and entries that map to null are left out.
        /// </summary>
        private static List<StopkaRejestrV3> MapFromV2ToV3(ICollection<StopkaRejestrV2> source)
        {
            if (source == null) return null;
            var target = new List<StopkaRejestrV3>();
            foreach (var item in source)
            {
                var newItem = MapFromV2ToV3(item);
                if (newItem != null) target.Add(newItem);
            }
            return target;
        }

        /// <summary>
        /// Copies the full name and the KRS, REGON and BDO identifiers only when they are
        /// non-empty. Unset identifiers keep the target's defaults.
        /// </summary>
        private static StopkaRejestrV3 MapFromV2ToV3(StopkaRejestrV2 source)
        {
            if (source == null) return null;
            var target = new StopkaRejestrV3();
            if (!string.IsNullOrEmpty(source.PelnaNazwa)) target.PelnaNazwa = source.PelnaNazwa;
            if (!string.IsNullOrEmpty(source.Krs)) target.KRS = source.Krs;
            if (!string.IsNullOrEmpty(source.Regon)) target.REGON = source.Regon;
            if (!string.IsNullOrEmpty(source.Bdo))  target.BDO = source.Bdo;
            return target;
        }

        #endregion

        #region Upload

        /// <summary>
        /// Returns null when either argument is null, empty or only whitespace. For example,
        /// content made only of spaces gives null. Otherwise the content is passed through
        /// unchanged, and no encoding happens here.
        /// </summary>
        public static UploadItemInput Map(string indexFilename, string base64XmlContent)
        {
            if(string.IsNullOrWhiteSpace(indexFilename) || string.IsNullOrWhiteSpace(base64XmlContent)) return null;
            var uploadItem = new UploadItemInput()
            {
                FileName = indexFilename,
                FileContent = base64XmlContent,
            };
            return uploadItem;
        }

        /// <summary>
        /// Uses the same whitespace rule on the DTO's index file name and XML content. The file
        /// name goes into FileTitle, and the content is passed through unchanged.
        /// </summary>
        public static UploadItemExtInput Map(FakturaXmlDtoV3 source)
        {
            if (source == null || string.IsNullOrWhiteSpace(source.IndexFileName) || string.IsNullOrWhiteSpace(source.XmlContent)) return null;
            var uploadItem = new UploadItemExtInput()
            {
                FileTitle = source.IndexFileName,
                FileContent = source.XmlContent
            };
            return uploadItem;
        }

        #endregion
    }
}
