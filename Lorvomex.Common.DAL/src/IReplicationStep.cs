namespace Lorvomex.Common.DAL
{
    using System;
    using System.Data;

    using Lorvomex.Common.Defs;

    using Lorvomex.Common.DAL;

    /// <summary>
    ///Delegat NEW na obiekcie wykonuje operację NEW
    /// </summary>
    /// <param name="obj">objekt na ktorym wykonywana jest operacja</param>
    /// <returns></returns>
    public delegate IResult NewDelegate( out object obj);

    /// <summary>
    /// Delegat NEWFROMROW na obiekcie wykonuje operację NEW FROMROW tworzenia nowego obiektu
    /// </summary>
    /// <param name="row">Row wykorzystany do inicjalizacji obiektu</param>
    /// <param name="obj">objekt na ktorym wykonywana jest operacja</param>
    /// <returns></returns>
    public delegate IResult NewFromRowDelegate(DataRow row, out object obj);

    /// <summary>
    /// Delegat SAVE na obiekcie wykonuje operację SAVE zapisania obiektu
    /// </summary>
    /// <param name="obj">objekt na ktorym wykonywana jest operacja</param>
    /// <returns></returns>
    public delegate IResult SaveDelegate(object obj);

    /// <summary>
    /// Delegat SHOULDSAVEREPLICATED na obiekcie sprawdzi czy obiekt ma być zapisany do targetu przy odbieraniu - receivowaniu replikacji
    /// </summary>
    /// <param name="obj">objekt na ktorym wykonywana jest operacja</param>
    /// <param name="targetFor">target dla którego będzie zapisywany obiekt</param>
    /// <param name="rowState">Status wiersza z tabeli repliakcji</param>
    /// <param name="shouldSaveReplicated">czy został ustawiony status obiektu - true - oznacza że został ustawiony na if objekt</param>
    /// <returns></returns>
    public delegate IResult ShouldSaveReplicatedDelegate(object obj, ReplicationTarget targetFor, DataRowState rowState, out bool shouldSaveReplicated);

    /// <summary>
    /// One replication step: how to create, read, save, delete and compare objects of BOClass.
    /// </summary>
    public interface IReplicationStep
    {
        /// <summary>
        /// Type of the business object this step handles.
        /// </summary>
        Type BOClass { get; }

        /// <summary>
        /// Column that identifies the same object on both sides.
        /// </summary>
        DataColumn UniqueColumn { get; }

        /// <summary>
        /// Returns a new empty table for this step.
        /// </summary>
        DataTable NewTable();

        /// <summary>
        /// Table this step works on.
        /// </summary>
        DataTable TableToExecOn { get; }

        /// <summary>
        /// Creates a new empty object.
        /// </summary>
        NewDelegate New { get; }

        /// <summary>
        /// Creates an object initialised from a row of the replication table.
        /// </summary>
        NewFromRowDelegate NewFromRow { get; }

        GetDelegate Get
        {
            get;
        }

        SaveDelegate Save
        {
            get;
        }

        /// <summary>
        /// Deletes the object.
        /// </summary>
        DeleteDelegate Delete { get; }

        /// <summary>
        /// Decides whether a received object is saved to the target, based on the row state.
        /// </summary>
        ShouldSaveReplicatedDelegate ShouldSaveReplicated { get; }

        /// <summary>
        /// Compares objects from both sides.
        /// </summary>
        CompareDelegate Compare { get; }

        /// <summary>
        /// Prepares history data for the object.
        /// </summary>
        FDataHistory.PrepareHistoryDataGraphDelegate HistoryGraphPreparer { get; }

        /// <summary>
        /// Outer join settings used together with history.
        /// </summary>
        FDataHistory.LeftOuterJoinSettings LeftOuterJoinSettingsDelegate { get; }

        /// <summary>
        /// Outer join settings used without history.
        /// </summary>
        FDataHistory.LeftOuterJoinSettings LeftOuterJoinSettingsDelegateWithoutHistory { get; }

		/// <summary>
		/// Describes the save operation.
		/// </summary>
		DescribeTDelegate DescribeSave { get;}
    }
}
