namespace Lorvomex.Common.UI.DAL
{
    /// <summary>
    /// Column titles of the trace log records: TraceLogRecord names its properties with them in
    /// [DisplayName(...)] attributes, which take constants only, so they stand here and not in the .resx.
    /// </summary>
    internal partial class DALResources
    {
        internal const string DateTimeStampTitle = "Data i godzina";
        internal const string EventTypeTitle = "Typ zdarzenia";
        internal const string EventIDTitle = "Identyfikator zdarzenia";
        internal const string MachineNameTitle = "Nazwa komputera";
        internal const string UserNameTitle = "Nazwa użytkownika";
        internal const string EventSourceTitle = "Źródło zdarzenia";
        internal const string EventMessageTitle = "Komunikat";
        internal const string XMLExtraDataTitle = "Dodatkowe dane XML";
    }
}
