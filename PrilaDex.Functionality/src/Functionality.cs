using System.ComponentModel;

namespace PrilaDex.Functionality
{
	/// <summary>
	/// Module features are grouped in blocks of a thousand: the block's own entries count up from
	/// its start value, and the entry ending in 999 stands for the whole module. For example,
	/// KD_KOREKTY is 1000, KD_RCP is 1004, and KD is 1999.
	/// </summary>
	public enum Functionality
	{
		/// <summary>
		/// VBA
		/// </summary>
		[Description("VBA")]
		VBA = 1,

		/// <summary>
		/// Business Intelligence
		/// </summary>
		[Description("Business Intelligence")]
		BI,

		/// <summary>
		/// Integracja FK w modelu baz rozłącznych
		/// </summary>
		[Description("Integracja FK w modelu baz rozłącznych")]
		WIELOBAZOWA_INTEGRACJA_FK,

		/// <summary>
		/// Moduły Zarządzania Zasobami
		/// </summary>
		[Description("Moduły Zarządzania Zasobami")]
		MZZ,





		/// <summary>
		/// Korekty
		/// </summary>
		[Description("Korekty")]
		KD_KOREKTY = 1000,

		/// <summary>
		/// Dane Księgowo Analityczne
		/// </summary>
		[Description("Dane Księgowo Analityczne")]
		KD_DANE_ANALITYCZNE,

		/// <summary>
		/// Planowanie naliczania
		/// </summary>
		[Description("Planowanie naliczania")]
		KD_PLAN_NALICZANIA,

		/// <summary>
		/// Zamykanie okresu dla pracownika
		/// </summary>
		[Description("Zamykanie okresu dla pracownika")]
		KD_ZAMYKANIE_PRACOWNIKA,

		/// <summary>
		/// RCP
		/// </summary>
		[Description("Rejestracja Czasu Pracy")]
		KD_RCP,

		/// <summary>
		/// Kadry i Płace
		/// </summary>
		[Description("Moduł 'Kadry płace'")]
		KD = 1999,






		/// <summary>
		/// Umowy LWD
		/// </summary>
		[Description("Umowy LWD")]
		ST_LWD = 2000,

		/// <summary>
		/// Klasyfikacja alternatywna
		/// </summary>
		[Description("Klasyfikacja alternatywna")]
		ST_KLASYFIKACJA_ALTERNATYWNA,

		/// <summary>
		/// Środki trwałe
		/// </summary>
		[Description("Moduł 'Środki trwałe'")]
		ST = 2999,







		/// <summary>
		/// Wymiarowanie zapisów (rozszerzone wymiarowanie)
		/// </summary>
		[Description("Wymiarowanie zapisów (rozszerzone wymiarowanie)")]
		FK_WYMIAROWANIE_ZAPISOW = 3000,

		/// <summary>
		/// Finanse i Księgowość
		/// </summary>
		[Description("Moduł 'Finanse księgowość'")]
		FK = 3999,






		/// <summary>
		/// Wymiarowanie pozycji
		/// </summary>
		[Description("Wymiarowanie pozycji")]
		HM_WYMIAROWANIE_POZYCJI = 4000,

		/// <summary>
		/// Handel
		/// </summary>
		[Description("Moduł 'Handel'")]
		HM = 4999,







		/// <summary>
		/// Kreator raportów
		/// </summary>
		[Description("Kreator raportów")]
		PZ_KREATOR_RAPORTOW = 5001,

		/// <summary>
		/// Harmonogramowanie
		/// </summary>
		[Description("Harmonogramowanie")]
		PZ_HARMONOGRAMOWANIE,

		/// <summary>
		/// Produkcja
		/// </summary>
		[Description("Moduł 'Produkcja'")]
		PZ = 5999,


		/// <summary>
		/// Współpraca e-Dokumentów z innymi liniami
		/// </summary>
		[Description("Współpraca e-Dokumentów z innymi liniami")]
		ED_Wspolpraca_Z_Innymi_Liniami = 6001,

		/// <summary>
		/// Nielimitowana wysyłka przez SMF-a
		/// </summary>
		[Description("Nielimitowana wysyłka przez SMF-a")]
		ED_SMF_Unlimited,

		/// <summary>
		/// e-Dokumenty
		/// </summary>
		[Description("Moduł 'e-Dokumenty'")]
		ED = 6999



	}
}
