/*
 * Orders a banner's lifecycle from DRAFT through SCHEDULED and VISIBLE to ARCHIVED, with values 0
 * to 3 following that order. Per the labels, start and end dates decide between scheduled, visible
 * and archived.
 */
using System.ComponentModel;

namespace Lorvomex.GraphQL.ClientApi
{
	[Description("Status baneru (obliczany dynamicznie, nie przechowywany w bazie danych)")]
    public enum BannerStatus
    {

		        [Description("Roboczy - baner w trakcie tworzenia/edycji")]
        DRAFT,

        [Description("Zaplanowany - baner opublikowany, ale data startu jest w przyszłości")]
        SCHEDULED,

        [Description("Widoczny - baner aktywny i wyświetlany użytkownikom")]
        VISIBLE,

        [Description("Archiwalny - baner zakończony (data końcowa minęła)")]
        ARCHIVED
    }
}
