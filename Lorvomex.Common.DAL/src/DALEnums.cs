namespace Lorvomex.Common.DAL
{
    public enum ExpressionType: int 
    { 
        /// <summary>
        /// Wyrażenie zwracające jedną z dwóch wartości
        /// </summary>
        Replace, 
        /// <summary>
        /// Wyrażenie służące do sprawdzania, czy pola odpowiadające
        /// stałej zawierają jedynki na odpowiednich pozycjach. Pozycje, na które wskazuje
        /// poszczególna stała tworzą maskę, a wynikiem wyrażenia jest stała 1001101 (ustawione
        /// bity) <b>lub</b> stała 0010010 (bity są wyzerowane)
        /// </summary>
        FlagCheck
    }

    public enum DALFLockTypeEnum { Shared, Update, Exclusive, IntentExclusive, IntentShared };
    public enum DALFLockOwnerEnum { Transaction, Session };

    public enum DatabaseStatus { Actual, NeedsUpgrade, Error, HigherVersion, BadSage, Ok, NotCompatible, Old, LegacyVersion, Active, Archive, Backup };
    public enum AppDBOwner { Unknown, EDS, ACC, ERP }
    public enum CommandExecution { Unknown, NonQuery, Reader, Scalar, Fill, Insert, Update, Delete, AlreadyExecuted }

    public enum AggregateType
    {
        count,
        sum,
        max,
        min,
        avg
    }

    public enum DatabaseRepType
    {
        CommonData,
        Free,
        Mirror
    }

    public enum DALParameterScope
    {
        Local,
        Global
    }

    public enum DALPluginBehavior
    {
        ForceReplace,
        SetIfEmpty,
        AddToRunCascade
    }
}
