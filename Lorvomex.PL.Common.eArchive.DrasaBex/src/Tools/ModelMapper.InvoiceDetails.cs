/*
 * Converts invoice parts between the GraphQL client types and the DTO types, in both directions.
 * The settlement, footer, third-party, transaction-terms, Wiersz and order types go from client to
 * DTO, while a DTO invoice and its annotations go to the client's input types. Every converter is
 * an overload named Map, or the MapTo extension, so the compiler picks one by the static type of
 * its argument, and composite mappers build their result by calling the overload for each nested
 * part. Each method returns null for a null source, and most copy a string only when it is
 * non-empty and a nullable value only when it has one, leaving the target's default otherwise. No
 * state is shared between calls.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Lorvomex.GraphQL.ClientApi;

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Tools
{
    public static partial class ModelMapper
    {
        /// <summary>
        /// The JetBrains contract tells static analysis that a null source yields null. For a
        /// non-null source this method always returns an object. Both sums are built by the
        /// collection overloads below, so a null list on the source stays null on the DTO, while an
        /// empty one becomes an empty list.
        /// </summary>
        [ContractAnnotation("source:null => null")]
        private static DTO.Rozliczenie Map(GraphQL.ClientApi.Rozliczenie source)
        {
            if (source == null)
            {
                return null;
            }

            return new DTO.Rozliczenie
            {
                Obciazenia = Map(source.Obciazenia),
                Odliczenia = Map(source.Odliczenia)
            };
        }

        [ContractAnnotation("source:null => null")]
        private static List<DTO.Rozliczenie.Obciazenie> Map(ICollection<GraphQL.ClientApi.Obciazenie> source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new List<DTO.Rozliczenie.Obciazenie>();
            // Items that map to null are skipped. Example: a source of three items whose second is
            // null maps to a two-item list, so positions in the result need not match the source.
            // An empty source gives an empty list rather than null.
            foreach (var sourceItem in source)
            {
                var mappedItem = Map(sourceItem);
                if (mappedItem != null)
                {
                    result.Add(mappedItem);
                }
            }

            return result;
        }

        [ContractAnnotation("source:null => null")]
        private static DTO.Rozliczenie.Obciazenie Map(GraphQL.ClientApi.Obciazenie source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new DTO.Rozliczenie.Obciazenie();
            // A missing amount is not written, so KwotaObciazenia keeps whatever default the DTO
            // type gives it.
            if (source.KwotaObciazenia.HasValue)
            {
                result.KwotaObciazenia = source.KwotaObciazenia.Value;
            }

            // An empty reason is treated like a null one, so this mapper never writes an empty
            // string into the field.
            if (!string.IsNullOrEmpty(source.PowodObciazenia))
            {
                result.PowodObciazenia = source.PowodObciazenia;
            }

            return result;
        }

        /// <summary>
        /// Same rules as the Obciazenie list: a null collection stays null, and null items are
        /// dropped.
        /// </summary>
        [ContractAnnotation("source:null => null")]
        private static List<DTO.Rozliczenie.Odliczenie> Map(ICollection<GraphQL.ClientApi.Odliczenie> source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new List<DTO.Rozliczenie.Odliczenie>();
            foreach (var sourceItem in source)
            {
                var mappedItem = Map(sourceItem);
                if (mappedItem != null)
                {
                    result.Add(mappedItem);
                }
            }

            return result;
        }

        [ContractAnnotation("source:null => null")]
        private static DTO.Rozliczenie.Odliczenie Map(GraphQL.ClientApi.Odliczenie source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new DTO.Rozliczenie.Odliczenie();
            // Mirrors the Obciazenie mapper field for field: the amount is copied only when
            // present, and the reason only when non-empty.
            if (source.KwotaOdliczenia.HasValue)
            {
                result.KwotaOdliczenia = source.KwotaOdliczenia.Value;
            }

            if (!string.IsNullOrEmpty(source.PowodOdliczenia))
            {
                result.PowodOdliczenia = source.PowodOdliczenia;
            }            
            return result;
        }

        [ContractAnnotation("source:null => null")]
        private static DTO.Stopka Map(GraphQL.ClientApi.Stopka source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new DTO.Stopka();

            // Identifier strings go across only when non-empty. The names change casing between
            // the client (Bdo, Krs, Regon) and the DTO (BDO, KRS, REGON).
            if (!string.IsNullOrEmpty(source.Bdo))
            {
                result.BDO = source.Bdo;
            }

            // ToList builds a fresh list, so later changes to the DTO list do not alter the client
            // collection. A null Informacje leaves the DTO default in place.
            if (source.Informacje != null)
            {
                result.Informacje = source.Informacje.ToList();
            }

            if (!string.IsNullOrEmpty(source.Krs))
            {
                result.KRS = source.Krs;
            }

            if (!string.IsNullOrEmpty(source.PelnaNazwa))
            {
                result.PelnaNazwa = source.PelnaNazwa;
            }

            if (!string.IsNullOrEmpty(source.Regon))
            {
                result.REGON = source.Regon;
            }

            return result;
        }

        /// <summary>
        /// Same null-dropping collection pattern as the other list overloads.
        /// </summary>
        [ContractAnnotation("source:null => null")]
        private static List<DTO.TrzeciPodmiot> Map(ICollection<GraphQL.ClientApi.TrzeciPodmiot> source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new List<DTO.TrzeciPodmiot>();
            foreach (var sourceItem in source)
            {
                var mappedItem = Map(sourceItem);
                if (mappedItem != null)
                {
                    result.Add(mappedItem);
                }
            }

            return result;
        }

        [ContractAnnotation("source:null => null")]
        private static DTO.TrzeciPodmiot Map(GraphQL.ClientApi.TrzeciPodmiot source)
        {
            if (source == null)
            {
                return null;
            }

            // Adres, AdresKoresp and DaneIdentyfikacyjne are each built by the Map overload for
            // their type, before any of the scalar fields are set.
            var result = new DTO.TrzeciPodmiot
            {
                Adres = Map(source.Adres),
                AdresKoresp = Map(source.AdresKoresp),
                DaneIdentyfikacyjne = Map(source.DaneIdentyfikacyjne)
            };

            if (!string.IsNullOrEmpty(source.Email))
            {
                result.Email = source.Email;
            }

            if (!string.IsNullOrEmpty(source.NrEori))
            {
                result.NrEORI = source.NrEori;
            }

            if (!string.IsNullOrEmpty(source.NrKlienta))
            {
                result.NrKlienta = source.NrKlienta;
            }

            // The prefix is stored as text through ToString of the present value. When it is
            // absent, the DTO field is left untouched.
            if (source.PrefixPodatnika.HasValue)
            {
                result.PrefixPodatnika = source.PrefixPodatnika.ToString();
            }
            result.StatusPodatnika = Map(source.StatusPodatnika);

            if (!string.IsNullOrEmpty(source.Telefon))
            {
                result.Telefon = source.Telefon;
            }

            // Assigned without a check, so whatever value the source holds passes straight
            // through.
            result.ProcentowyUdzial = source.ProcentowyUdzial;

            // The explicit cast converts the role by its underlying value, not by name. The two
            // role types must keep matching values for this mapping to stay correct.
            if (source.Rola.HasValue)
            {
                result.Rola = (DTO.RolaPodmiotu3)source.Rola.Value;
            }

            return result;
        }

        [ContractAnnotation("source:null => null")]
        private static DTO.WarunkiTransakcji Map(GraphQL.ClientApi.WarunkiTransakcji source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new DTO.WarunkiTransakcji();
            // Batch numbers are copied into a new list only when the source has them. Otherwise
            // the DTO default stays.
            if (source.NrPartiiTowaru != null)
            {
                result.NrPartiiTowaru = source.NrPartiiTowaru.ToList();
            }

            // Transport goes through the collection overload, so a null list stays null and null
            // entries are dropped.
            result.Transport = Map(source.Transport);
            return result;
        }

        [ContractAnnotation("source:null => null")]
        private static List<DTO.WarunkiTransakcji.TTransport> Map(ICollection<GraphQL.ClientApi.TTransport> source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new List<DTO.WarunkiTransakcji.TTransport>();
            foreach (var sourceItem in source)
            {
                var mappedItem = Map(sourceItem);
                if (mappedItem != null)
                {
                    result.Add(mappedItem);
                }
            }

            return result;
        }

        [ContractAnnotation("source:null => null")]
        private static DTO.WarunkiTransakcji.TTransport Map(GraphQL.ClientApi.TTransport source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new DTO.WarunkiTransakcji.TTransport();
            // The start and end timestamps, and the LadunekInny and TransportInny values, are
            // copied only when present. Absent ones leave the DTO defaults.
            if (source.DataGodzRozpTransportu.HasValue)
            {
                result.DataGodzRozpTransportu = source.DataGodzRozpTransportu.Value;
            }

            if (source.DataGodzZakTransportu.HasValue)
            {
                result.DataGodzZakTransportu = source.DataGodzZakTransportu.Value;
            }

            if (!string.IsNullOrEmpty(source.JednostkaOpakowania))
            {
                result.JednostkaOpakowania = source.JednostkaOpakowania;
            }

            if (source.LadunekInny.HasValue)
            {
                result.LadunekInny = source.LadunekInny.Value;
            }

            if (!string.IsNullOrEmpty(source.NrZleceniaTransportu))
            {
                result.NrZleceniaTransportu = source.NrZleceniaTransportu;
            }

            if (!string.IsNullOrEmpty(source.OpisInnegoLadunku))
            {
                result.OpisInnegoLadunku = source.OpisInnegoLadunku;
            }

            if (!string.IsNullOrEmpty(source.OpisInnegoTransportu))
            {
                result.OpisInnegoTransportu = source.OpisInnegoTransportu;
            }

            // Like the role in the TrzeciPodmiot mapper, OpisLadunku and RodzajTransportu are
            // converted by a cast on the underlying value. The source and DTO types must therefore
            // keep aligned values.
            if (source.OpisLadunku.HasValue)
            {
                result.OpisLadunku = (DTO.Ladunek)source.OpisLadunku.Value;
            }

            // Przewoznik, WysylkaDo, WysylkaPrzez and WysylkaZ are each built by the overload for
            // their own type.
            result.Przewoznik = Map(source.Przewoznik);

            if (source.RodzajTransportu.HasValue)
            {
                result.RodzajTransportu = (DTO.RodzajTransportu)source.RodzajTransportu.Value;
            }

            if (source.TransportInny.HasValue)
            {
                result.TransportInny = source.TransportInny.Value;
            }

            result.WysylkaDo = Map(source.WysylkaDo);
            result.WysylkaPrzez = Map(source.WysylkaPrzez);
            result.WysylkaZ = Map(source.WysylkaZ);

            return result;
        }

        /// <summary>
        /// Used both for invoice rows and for the rows of a Zamowienie, so a change here affects
        /// both.
        /// </summary>
        [ContractAnnotation("source:null => null")]
        private static List<DTO.Wiersz> Map(ICollection<GraphQL.ClientApi.Wiersz> source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new List<DTO.Wiersz>();
            foreach (var sourceItem in source)
            {
                var mappedItem = Map(sourceItem);
                if (mappedItem != null)
                {
                    result.Add(mappedItem);
                }
            }

            return result;
        }

        [ContractAnnotation("source:null => null")]
        private static DTO.Wiersz Map(GraphQL.ClientApi.Wiersz source)
        {
            if (source == null)
            {
                return null;
            }

            // Prices, quantity, delivery date, exchange rate, excise, discount, OSS rate and the
            // gross and net values are assigned with no presence check, so the DTO gets exactly
            // the source value. Only the text fields are filtered for emptiness.
            var result = new DTO.Wiersz
            {
                CenaBrutto = source.CenaBrutto,

            };

            if (!string.IsNullOrEmpty(source.Cn))
            {
                result.CN = source.Cn;
            }

            result.DataDostawy = source.DataDostawy;

            if (!string.IsNullOrEmpty(source.DodatkoweInfo))
            {
                result.DodatkoweInfo = source.DodatkoweInfo;
            }

            if (!string.IsNullOrEmpty(source.Gtin))
            {
                result.GTIN = source.Gtin;
            }

            // GTU is turned into text with ToString after a null check. An absent GTU leaves the
            // field at its default.
            if (source.Gtu != null)
            {
                result.GTU = source.Gtu.ToString();
            }

            result.Ilosc = source.Ilosc;

            if (!string.IsNullOrEmpty(source.Jm))
            {
                result.JM = source.Jm;
            }

            result.KursWaluty = source.KursWaluty;
            result.KwotaAkcyzy = source.KwotaAkcyzy;
            result.KwotaOpustu = source.KwotaOpustu;

            if (!string.IsNullOrEmpty(source.Nazwa))
            {
                result.Nazwa = source.Nazwa;
            }

            if (!string.IsNullOrEmpty(source.Pkob))
            {
                result.PKOB = source.Pkob;
            }

            if (!string.IsNullOrEmpty(source.Pkwiu))
            {
                result.PKWIU = source.Pkwiu;
            }

            // Procedura is handled like GTU: it is stored in its string form only when non-null.
            if (source.Procedura != null)
            {
                result.Procedura = source.Procedura.ToString();
            }

            // The cast to the nullable DTO type carries the value across by its underlying number.
            // The HasValue check means a missing value leaves the field untouched.
            if (source.ProceduraVat.HasValue)
            {
                result.ProceduraVat = (DTO.ProceduraVat?)source.ProceduraVat;
            }

            result.StawkaOSS = source.StawkaOss;

            // The tax rate is stored as its ToString form, so the DTO holds text rather than the
            // source's value type.
            if (source.StawkaPodatku.HasValue)
            {
                result.StawkaPodatku = source.StawkaPodatku.ToString();
            }
            
            if (!string.IsNullOrEmpty(source.UnikalnyNumer))
            {
                result.UnikalnyNumer = source.UnikalnyNumer;
            }

            result.WartoscBrutto = source.WartoscBrutto;
            result.WartoscNetto = source.WartoscNetto;

            return result;
        }

        [ContractAnnotation("source:null => null")]
        private static DTO.Zamowienie Map(GraphQL.ClientApi.Zamowienie source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new DTO.Zamowienie();
            // A missing Wartosc leaves the DTO default rather than writing a value.
            if (source.Wartosc.HasValue)
            {
                result.Wartosc = source.Wartosc.Value;
            }

            // Rows reuse the Wiersz collection overload, so the same null-dropping rules apply.
            result.Wiersze = Map(source.Wiersze);
            return result;
        }

        /// <summary>
        /// Public entry point for a delete response. The result state is translated by
        /// EnumMapperHelper, and the attached notification by the Map overload matching its type.
        /// </summary>
        public static DTO.DeleteInvoicesResponseTypeDto Map(GraphQL.ClientApi.DeleteInvoicesResponse source)
        {
            if (source == null)
            {
                return null;
            }

            return new DTO.DeleteInvoicesResponseTypeDto()
            {
                Result = EnumMapperHelper.MapSubscriptionState(source.Result),
                NotificationModel = Map(source.NotificationModel),
            };
        }

        /// <summary>
        /// Copies each field with no filtering, except State, which goes through EnumMapperHelper.
        /// The overload below does the same for another source type, so a field added to one should
        /// be added to both.
        /// </summary>
        public static DTO.WebsocketNotificationTypeDto Map(WebsocketNotificationModel source)
        {
            if (source == null)
            {
                return null;
            }

            return new DTO.WebsocketNotificationTypeDto()
            {
                UserId = source.UserId,
                CompanyId = source.CompanyId,
                Message = source.Message,
                NotificationId = source.NotificationId,
                Timestamp = source.Timestamp,
                Visited = source.Visited,
                HasDownloadableContent = source.HasDownloadableContent,
                ResponseJson = source.ResponseJson,
                State = EnumMapperHelper.MapSubscriptionState(source.State),
            };
        }
        /// <summary>
        /// Same field-by-field copy as the WebsocketNotificationModel overload, applied to the
        /// query response type.
        /// </summary>
        public static DTO.WebsocketNotificationTypeDto Map(GraphQL.ClientApi.GetWebsocketNotificationModelResponse source)
        {
            if (source == null)
            {
                return null;
            }

            return new DTO.WebsocketNotificationTypeDto()
            {
                UserId = source.UserId,
                CompanyId = source.CompanyId,
                Message = source.Message,
                NotificationId = source.NotificationId,
                Timestamp = source.Timestamp,
                Visited = source.Visited,
                HasDownloadableContent = source.HasDownloadableContent,
                ResponseJson = source.ResponseJson,
                State = EnumMapperHelper.MapSubscriptionState(source.State),
            };
        }

        /// <summary>
        /// Returns null not only for a null response but also when Status is absent. A response
        /// that carries a TenantId but no status is therefore discarded.
        /// </summary>
        [CanBeNull, ContractAnnotation("source:null => null")]
        public static DTO.CreateOrganizationResponseDTO MapTo([CanBeNull] this CreateOrganizationResponse source)
        {
            if ((source != null) && source.Status.HasValue)
            {
                return new DTO.CreateOrganizationResponseDTO
                {
                    Status = Map(source.Status.Value),
                    TenantId = source.TenantId,
                };                
            }
            
            return null;
        }        

        /// <summary>
        /// Same status gate as the CreateOrganizationResponse overload. The result also carries the
        /// company identifier when one is available.
        /// </summary>
        [CanBeNull, ContractAnnotation("source:null => null")]
        public static DTO.CreateOrganizationResponseDTO MapTo([CanBeNull] this CreateNewOrganizationResponse source)
        {
            if ((source != null) && source.Status.HasValue)
            {
                var result = new DTO.CreateOrganizationResponseDTO()
                {
                    Status = Map(source.Status.Value),
                    TenantId = source.TenantId,
                };

                // The null-conditional access covers both a missing Company and a missing Id. In
                // either case CompanyId keeps the DTO default.
                if (source.Company?.Id != null)
                {
                    result.CompanyId = source.Company.Id.Value;
                }
                
                return result;
            }
            
            return null;
        }

        /// <summary>
        /// Public entry point in the client-bound direction: it turns a DTO invoice into the
        /// client's input type. Each part is built by the overload matching its DTO type.
        /// </summary>
        [ContractAnnotation("source:null => null")]
        public static global::Lorvomex.GraphQL.ClientApi.FakturaInput Map(DTO.Faktura source)
        {
            if (source == null)
            {
                return null;
            }

            return new global::Lorvomex.GraphQL.ClientApi.FakturaInput
            {
                Adnotacje = Map(source.Adnotacje),
                Korekta = Map(source.Korekta),
                Nabywca = Map(source.Nabywca),
                Naglowek = Map(source.Naglowek),
                Platnosc = Map(source.Platnosc),
                PodsumowanieVat = Map(source.PodsumowanieVat),
                Rozliczenie = Map(source.Rozliczenie),
                Sprzedawca = Map(source.Sprzedawca),
                Stopka = Map(source.Stopka),
                TrzeciPodmiot = Map(source.TrzeciPodmiot),
                WarunkiTransakcji = Map(source.WarunkiTransakcji),
                Wiersze = Map(source.Wiersze),
                Zamowienie = Map(source.Zamowienie)
            };
        }

        [ContractAnnotation("source:null => null")]
        private static global::Lorvomex.GraphQL.ClientApi.AdnotacjeInput Map(DTO.Adnotacje source)
        {
            if (source == null)
            {
                return null;
            }

            // Flag values are copied directly. Marza, PowodZwolnienia and SrodekTrwalyInfo go
            // through the nested overloads below, each of which returns null for a null source.
            return new global::Lorvomex.GraphQL.ClientApi.AdnotacjeInput()
            {
                Marza = Map(source.Marza),
                MetodaKasowa = source.MetodaKasowa,
                OdwrotneObciazenie = source.OdwrotneObciazenie,
                PodzielonaPlatnosc = source.PodzielonaPlatnosc,
                PowodZwolnienia = Map(source.PowodZwolnienia),
                ProceduraMarzy = source.ProceduraMarzy,
                ProceduraUproszczona = source.ProceduraUproszczona,
                Samofakturowanie = source.Samofakturowanie,
                SrodekTrwaly = source.SrodekTrwaly,
                SrodekTrwalyInfo = Map(source.SrodekTrwalyInfo),
                ZwolnieniaPodmiotowe = source.ZwolnieniaPodmiotowe,
            };
        }

        [ContractAnnotation("source:null => null")]
        private static global::Lorvomex.GraphQL.ClientApi.TMarzaInput Map(DTO.Adnotacje.TMarza source)
        {
            if (source == null)
            {
                return null;
            }
            // The four flags are copied straight across with no checks.
            return new global::Lorvomex.GraphQL.ClientApi.TMarzaInput()
            {
                Antyki = source.Antyki,
                BiuroPodrozy = source.BiuroPodrozy,
                DzieloSztuki = source.DzieloSztuki,
                TowarUzywany = source.TowarUzywany,
            };
        }

        [ContractAnnotation("source:null => null")]
        private static global::Lorvomex.GraphQL.ClientApi.TPowodZwolnieniaInput Map(DTO.Adnotacje.TPowodZwolnienia source)
        {
            if (source == null)
            {
                return null;
            }
            // Each text field is set only when non-empty, so an empty Dyrektywa, PodstawaPrawna or
            // PodstawaZwolnienia keeps the input type's default. A non-null source still yields an
            // object even when all three are empty.
            var result = new  global::Lorvomex.GraphQL.ClientApi.TPowodZwolnieniaInput();
            if (!string.IsNullOrEmpty(source.Dyrektywa))
            {
                result.Dyrektywa = source.Dyrektywa;
            }
            if (!string.IsNullOrEmpty(source.PodstawaPrawna))
            {
                result.PodstawaPrawna = source.PodstawaPrawna;
            }
            if (!string.IsNullOrEmpty(source.PodstawaZwolnienia))
            {
                result.PodstawaZwolnienia = source.PodstawaZwolnienia;
            }           
            return result;
        }

        [ContractAnnotation("source:null => null")]
        private static global::Lorvomex.GraphQL.ClientApi.TSrodekTrwalyInput Map(DTO.Adnotacje.TSrodekTrwaly source)
        {
            if (source == null)
            {
                return null;
            }

            var result = new global::Lorvomex.GraphQL.ClientApi.TSrodekTrwalyInput();
            // DataDopuszczenia is copied only when non-null. Otherwise the input keeps its
            // default, and a non-null source still yields a non-null input object.
            if (source.DataDopuszczenia != null)
            {
                result.DataDopuszczenia = source.DataDopuszczenia;
            }
            return result;
        }
    }
}
