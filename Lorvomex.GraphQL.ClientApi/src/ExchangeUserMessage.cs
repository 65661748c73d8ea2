/*
 * Result messages for asynchronous KSeF-related operations: invoice downloads, loss of
 * authorization and authorization attempts, plus a type that carries only the shared fields. All
 * four classes repeat RefreshNeeded, SimultaneousRunRelatedTypes and RetryCount without a common
 * base type, so any change to those three must be made in each class. Every value-typed field is
 * nullable, and none of the classes has logic or validation.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Description("Informacja o rezultacie operacji pobrania faktur z KSeF")]
    public class OnDownloadInvoicesResultUserMessage
    {

        /// <summary>
        /// The counts are sent separately from the item lists and are not derived from them here,
        /// so Imported need not equal SuccessItems.Count, and null means not reported.
        /// </summary>
        [Description("Liczba pobranych faktur")]
        public int? Imported { get; set; }

        [Description("Liczba pobranych faktur typu Samofakturowanie")]
        public int? ImportedSelfInvoicing { get; set; }

        [Description("Lista błędnych faktur")]
        public ICollection<DownloadInvoiceItemMessage> ErrorItems { get; set; }

        [Description("Lista prawidłowych faktur")]
        public ICollection<DownloadInvoiceItemMessage> SuccessItems { get; set; }

        /// <summary>
        /// InternalEnabled pairs with the Internal range and ExternalEnabled with the External
        /// range. A range may be present while its flag is false or null, so check the flag before
        /// using the range.
        /// </summary>
        [Description("Pobieranie faktur sprzedażowych")]
        public bool? InternalEnabled { get; set; }

        [Description("Zlecony zakres dat dla faktur sprzedażowych")]
        public DateTimeRange Internal { get; set; }

        [Description("Pobieranie faktur sprzedażowych")]
        public bool? ExternalEnabled { get; set; }

        [Description("Zlecony zakres dat dla faktur zakupowych")]
        public DateTimeRange External { get; set; }

        [Description("Stan procesu pobierania faktur")]
        public DownloadStateUserMessage? State { get; set; }

        /// <summary>
        /// Read together with StateTime, this gives the end of the Pending state: a StateTime of
        /// 10:00:00 and a value of 90 mean Pending ends at 10:01:30. Nothing here does that
        /// arithmetic, and if either value is null no end time can be derived.
        /// </summary>
        [Description("Liczba sekund po którym skończy się state Pending")]
        public int? PendingTimeInSeconds { get; set; }

        [Description("Czas ustawienia nowego stanu (state)")]
        public DateTime? StateTime { get; set; }

        [Description("Określa czy potrzebne jest odświeżenie widoku faktur")]
        public bool? RefreshNeeded { get; set; }

        /// <summary>
        /// Null and empty both mean that no related types were listed, so a consumer checking for
        /// overlapping runs must handle both cases.
        /// </summary>
        [Description("Wskazuje typy notyfikacji, które bedą sprawdzane pod kątem wyeliminowania możliwości jednoczesnego uruchomienia podobnych zadań\r\nnp ręczne i automatyczne pobieranie faktur tego samego typu.")]
        public ICollection<WebsocketNotificationType> SimultaneousRunRelatedTypes { get; set; }

        /// <summary>
        /// Null is distinct from zero retries.
        /// </summary>
        [Description("Zawiera informacje ile razy dana notyfikacja była uruchamiana ponownie w przypadku niepowodzenia")]
        public int? RetryCount { get; set; }
    }

    [Description("Informacja o statusie wyłączenia autoryzacji w KSeF")]
    public class OnUnauthorizedKSeFResultUserMessage
    {
        [Description("Flaga informująca o znalezieniu innego użytkownika z aktywną autoryzacją w kontekście firmy")]
        public bool? AuthorizedUserFound { get; set; }

        /// <summary>
        /// The pending and to-send counts are reported separately and can each be null. A total
        /// therefore needs both added with nulls handled: for example, 3 and null gives 3 only if
        /// null is taken as 0.
        /// </summary>
        [Description("Liczba wstrzymanych faktur w statusie Oczekująca")]
        public int? InterruptedPendingCount { get; set; }

        [Description("Liczba wstrzymanych faktur w statusie Do wysłania")]
        public int? InterruptedSendingCount { get; set; }

        [Description("Uprawnienia użytkownika")]
        public KSeFCredentialState Credentials { get; set; }

        /// <summary>
        /// Kept apart from AuthorizedUserFound and Credentials, so each of the three can be present
        /// or null on its own.
        /// </summary>
        [Description("Wynik wyłączenia autoryzacji w KSeF")]
        public bool? IsUnauthorized { get; set; }

        [Description("Sposób autoryzacji")]
        public KSeFSignedType? SignedType { get; set; }

        [Description("Określa czy potrzebne jest odświeżenie widoku faktur")]
        public bool? RefreshNeeded { get; set; }

        [Description("Wskazuje typy notyfikacji, które bedą sprawdzane pod kątem wyeliminowania możliwości jednoczesnego uruchomienia podobnych zadań\r\nnp ręczne i automatyczne pobieranie faktur tego samego typu.")]
        public ICollection<WebsocketNotificationType> SimultaneousRunRelatedTypes { get; set; }

        [Description("Zawiera informacje ile razy dana notyfikacja była uruchamiana ponownie w przypadku niepowodzenia")]
        public int? RetryCount { get; set; }
    }

    [Description("Wynik próby autoryzacji w KSeF")]
    public class OnAuthorizedInKSeFResultUserMessage
    {
        /// <summary>
        /// A nullable enum, so a message without a result reads as null rather than as the enum's
        /// first member.
        /// </summary>
        [Description("Obecny status autoryzacji")]
        public KSeFAuthResult? Result { get; set; }

        [Description("Określa czy potrzebne jest odświeżenie widoku faktur")]
        public bool? RefreshNeeded { get; set; }

        [Description("Wskazuje typy notyfikacji, które bedą sprawdzane pod kątem wyeliminowania możliwości jednoczesnego uruchomienia podobnych zadań\r\nnp ręczne i automatyczne pobieranie faktur tego samego typu.")]
        public ICollection<WebsocketNotificationType> SimultaneousRunRelatedTypes { get; set; }

        [Description("Zawiera informacje ile razy dana notyfikacja była uruchamiana ponownie w przypadku niepowodzenia")]
        public int? RetryCount { get; set; }
    }

    [Description("Nie używany bezpośrednio w kodzie, tylko w celu kompatybilności z pozostałymi typami")]
    public class OnUndefinedResultUserMessage
    {
        /// <summary>
        /// Carries only the three fields shared by the other message types, so code that handles
        /// messages generically can read those fields from it.
        /// </summary>
        [Description("Określa czy potrzebne jest odświeżenie widoku faktur")]
        public bool? RefreshNeeded { get; set; }

        [Description("Wskazuje typy notyfikacji, które bedą sprawdzane pod kątem wyeliminowania możliwości jednoczesnego uruchomienia podobnych zadań\r\nnp ręczne i automatyczne pobieranie faktur tego samego typu.")]
        public ICollection<WebsocketNotificationType> SimultaneousRunRelatedTypes { get; set; }

        [Description("Zawiera informacje ile razy dana notyfikacja była uruchamiana ponownie w przypadku niepowodzenia")]
        public int? RetryCount { get; set; }
    }
}
