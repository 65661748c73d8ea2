namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Nazwy zarezerwowanych poleceń DAL.
    /// </summary>
    public static class FReservedCommandNames
    {
        /// <summary>
        /// Polecenia tworzenia wyzwalaczy historii na tabeli klienta.
        /// </summary>
        public static class FCreateHistoryTriggersNames
        {
            public const string INSERT_TRIGGER_PROC_NAME = "EVRIVIKReservedCommandCreateHistoryInsertTrigger";
            public const string UPDATE_TRIGGER_PROC_NAME = "EVRIVIKReservedCommandCreateHistoryUpdateTrigger";
            public const string DELETE_TRIGGER_PROC_NAME = "EVRIVIKReservedCommandCreateHistoryDeleteTrigger";
        }

        /// <summary>
        /// Polecenie usuwania wyzwalaczy historii z tabeli klienta.
        /// </summary>
        public static class FDropHistoryTriggersNames
        {
            public const string DROP_TRIGGER_PROC_NAME = "EVRIVIKReservedCommandDropHistoryTriggers";
        }
    }
}
