using System;

namespace Lorvomex.Common.Defs.Tracing
{
    #region Typy wyliczeniowe

    /// <summary>
    /// Typy wyliczeniowe określające dotkliwość raportowanych zdarzeń.
    /// </summary>
    [Serializable()]
    public enum EVRIVIKTraceEventType
    {
        /// <summary>
        /// Zdarzenie przedstawia awarię aplikacji. Na przykład utrata dostępu do ważnych zasobów.
        /// </summary>
        [EVRIVIKEnumDescription("Awaria aplikacji")]
        Critical = 0x0001,
        /// <summary>
        /// Zdarzenie przedstawia błąd aplikacji. Aplikacja może nadal działać ale niektóre funkcjonalności mogą być nie dostępne.
        /// </summary>
        [EVRIVIKEnumDescription("Błąd")]
        Error = 0x0002,
        /// <summary>
        /// Zdarzenie przedstawia prośbę o uwagę podczas użytkowania aplikacji. Na przykład użytkownik usiłuje wczytać plik
        /// który już jest otwarty. Lub, dostępny będzie niższy poziom funkcjonalności zależnie od wyboru.
        /// </summary>
        [EVRIVIKEnumDescription("Ostrzeżenie")]
        Warning = 0x0004,
        /// <summary>
        /// Zdarzenie przedstawia informację. Na przykład zdarzenie realizacji żądania lub zamknięcie pliku.
        /// </summary>
        [EVRIVIKEnumDescription("Informacja")]
        Information = 0x0008,
        /// <summary>
        /// Zdarzenie przedstawia informację szczegółową. Wariant trybu informach.
        /// </summary>
        [EVRIVIKEnumDescription("Szczegół")]
        Verbose = 0x0010,
        /// <summary>
        /// Zdarzenie przedstawia informację która jest ważna a zarazem zadością szczegółowa. Wariant trybu informach.
        /// </summary>
        [EVRIVIKEnumDescription("Ważna informacja")]
        ImportantInformation = 0x4000,
        /// <summary>
        /// Zdarzenie przedstawia informację o wznowieniu zawieszonej operacji.
        /// </summary>
        [EVRIVIKEnumDescription("Wznowienie wykonywania operacji")]
        Resume = 0x0800,
        /// <summary>
        /// Zdarzenie przedstawia informację o rozpoczęciu wykonywania nowej operacji.
        /// </summary>
        [EVRIVIKEnumDescription("Rozpoczęcie wykonywania operacji")]
        Start = 0x0100,
        /// <summary>
        /// Zdarzenie przedstawia informację o zakończeniu wykonywania operacji.
        /// </summary>
        [EVRIVIKEnumDescription("Zakończenie wykonywania operacji")]
        Stop = 0x0200,
        /// <summary>
        /// Zdarzenie przedstawia informację o zawieszeniu wykonywania operacji czasowo.
        /// </summary>
        [EVRIVIKEnumDescription("Zawieszenie wykonywania operacji")]
        Suspend = 0x0400,
        /// <summary>
        /// Zdarzenie przedstawia dostęp do chronionego obszaru.
        /// </summary>
        [EVRIVIKEnumDescription("Dostęp do zasobów chronionych")]
        Access = 0x2000,
        /// <summary>
        /// Zdarzenie przedstawia transfer danych. Na przyład odczyt z wybranego pliku. 
        /// </summary>
        [EVRIVIKEnumDescription("Transfer")]
        Data = 0x1000,
        /// <summary>
        /// Zdarzenie przedstawia informację o wydajności operacji wykonywanych w aplikacji.
        /// </summary>
        [EVRIVIKEnumDescription("Komunikat wydajności")]
        Performance = 0x8000,

        /// <summary>
        /// Domyślny typ wyliczeniowy
        /// </summary>
        [EVRIVIKEnumDescription("Nie określone")]

        NotSpecified = 0x7FFFFFFF
    }

    /// <summary>
    /// Typy wyliczeniowe określające dotkliwość zdarzeń wyzwalających proces przekazywania wyjątków.
    /// </summary>
    public enum EVRIVIKTracerState
    {
        /// <summary>
        /// Wszystkie systemy na właściwym poziomie. Wszystkie wyjątki o wszystkich poziomach mogą być przekazywane. 
        /// </summary>
        Stable = 0x0,
        /// <summary>
        /// Wszystko wydaje się być dobre, ale coś może okazać się być niewłaściwe w przyszłości.
        /// </summary>
        /// <remarks>
        ///	<para>
        /// Jeżeli obiekt SCTracer wygeneruje zdarzenie o typie <see cref="EVRIVIKTraceEventType.Error">błąd</see> lub
        /// mniejszym typie to zostanie wywołany proces przekazywania wyjątków.
        /// </para>
        /// </remarks>
        Suspicious = 0x1,
        /// <summary>
        /// Krytyczny błąd wyzwolony w systemie obsługiwanym przez wykrywana jest poprawność danych.
        /// Coś takiego jak utrata dostępu do podstawowych zasobów systemu lub uszkodzenie pliku wewnętrznego.
        /// </summary>
        /// <remarks>
        ///	<para>
        /// Jeżeli obiekt SCTracer wygeneruje zdarzenie o typie <see cref="EVRIVIKTraceEventType.Error">błąd</see> lub
        /// mniejszym typie to zostanie wywołany proces przekazywania wyjątków.
        /// </para>
        /// </remarks>      
        Unstable = 0x2,
        /// <summary>
        /// System jest w stanie krytycznym. Żadne operacje nie są wykonywane.
        /// </summary>
        Panic = 0x3,
    }
    #endregion //Typy wyliczeniowe
}
