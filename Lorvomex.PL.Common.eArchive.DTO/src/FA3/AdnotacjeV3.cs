/*
 * Annotation model that keeps the flags and the exemption and margin details of AdnotacjeToV3. In
 * place of the fixed-asset flag and details, it has a block describing delivery of new means of
 * transport. The exemption and margin types subclass the AdnotacjeToV3 ones without adding
 * members, so they carry exactly the same properties. TNowySrodekTransportuV3 holds every vehicle
 * attribute as text, except the admission date.
 */
using System;
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO.FA3
{
    public class AdnotacjeV3
    {
        public bool MetodaKasowa { get; set; }

        public bool Samofakturowanie { get; set; }

        public bool OdwrotneObciazenie { get; set; }

        public bool PodzielonaPlatnosc { get; set; }

        public bool ZwolnieniaPodmiotowe { get; set; }

        public AdnotacjeV3.TPowodZwolnieniaV3 PowodZwolnienia { get; set; }

        public AdnotacjeV3.DostawaNowychSrodkowTransportuV3 NoweSrodkiTransportu { get; set; }

        public bool ProceduraUproszczona { get; set; }

        public bool ProceduraMarzy { get; set; }

        public AdnotacjeV3.TMarzaV3 Marza { get; set; }

        /// <summary>
        /// Empty subclass, so an instance of it can be passed wherever a TPowodZwolnieniaToV3 is
        /// expected.
        /// </summary>
        public class TPowodZwolnieniaV3 : AdnotacjeToV3.TPowodZwolnieniaToV3
        {
        }

        public class DostawaNowychSrodkowTransportuV3
        {
            /// <summary>
            /// Both flags are nullable, which allows three states: true, false or not set.
            /// </summary>
            public bool? DostawaNowegoSrodkaTransportu { get; set; }

            public bool? WywozNowegSrodkaTransportu { get; set; }

            /// <summary>
            /// This inner list has the same name as the outer property that holds this object.
            /// </summary>
            public List<AdnotacjeV3.TNowySrodekTransportuV3> NoweSrodkiTransportu { get; set; }
        }

        /// <summary>
        /// One vehicle entry. Every field is an optional string apart from the nullable
        /// DataDopuszczenia, so numbers such as the production year or mileage are kept as text.
        /// </summary>
        public class TNowySrodekTransportuV3
        {
            public string StatekPowietrznyLiczbaUzytychGodzinRoboczych { get; set; }

            public string JednostkaPlywajacaNumerKadluba { get; set; }

            public string JednostkaPlywajacaLiczbaUzytychGodzinRoboczych { get; set; }

            public string NowySrodekTransportuRokProdukcji { get; set; }

            public string NowySrodekTransportuNumerRejestracyjny { get; set; }

            public string NowySrodekTransportuMarka { get; set; }

            public string NowySrodekTransportuModel { get; set; }

            public string NowySrodekTransportuKolor { get; set; }

            public string PojazdLadowyTyp { get; set; }

            public string PojazdLadowyNumerRamy { get; set; }

            public string PojazdLadowyNumerPodwozia { get; set; }

            public string PojazdLadowyNumerNadwozia { get; set; }

            public string PojazdLadowyNumerVin { get; set; }

            public string PojazdLadowyPrzebieg { get; set; }

            public DateTime? DataDopuszczenia { get; set; }

            public string StatekPowietrznyNumerFabryczny { get; set; }

            public string NumerWierszaFaktury { get; set; }
        }

        public class TMarzaV3 : AdnotacjeToV3.TMarzaToV3
        {
        }
    }
}
