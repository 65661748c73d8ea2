using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// <para>Klasa implementuje interfejsy IDALRequest oraz IDALInsertRequest. Konstruktory udostępniają możliwość szybkiego
    /// zdefiniowania zapytania typu Insert.</para>
    /// </summary>
    /// <example>
    /// Poniższy przykład pokazuje wstawienie regułki "OMSFaktura.f_Dokument" do tabeli f_zaplaty:
    /// <code>
    /// CDALInsertRequest InsRq = new CDALInsertRequest
    /// (
    ///     TableOMSFaktura.Zaplaty,                                                                                //tabela wstawiania
    ///     new IInsertItem[]
    ///     {
    ///         new CInsertItem(TableOMSFaktura.Zaplaty.Columns[FDANDataSets.OMSFaktura.f_zaplaty.z_kwota],0),
    ///         new CInsertItem(TableOMSFaktura.Zaplaty.Columns[FDANDataSets.OMSFaktura.f_zaplaty.kod_risk],790)
    ///     },                                                                                                      //lista kolumn i wartości do wstawienia
    ///     new CCondition(TableOMSFaktura.Zaplaty.Columns[FDANDataSets.OMSFaktura.f_zaplaty.id_ukupu],1)           //warunek filtrujący
    /// );
    /// </code>
    /// </example>
    /// <seealso cref="IDALRequest"/>
    public class CDALInsertRequest : CDALRequest, IDALInsertRequest
    {
        private List<IInsertItem> m_InsertItems;

        /// <summary>
        /// Podstawowy konstruktor
        /// </summary>
        /// <param name="entity">Tabela reguły, która ma być wstawiona</param>
        /// <param name="insertItems">Lista elementów wstawienia</param>
        /// <param name="conditionedCols">Lista filtrów jakie spełnić powinno nowo-wstawianie elementy</param>
        public CDALInsertRequest(DataTable entity, IInsertItem[] insertItems, params ICondition[] conditionedCols)
            : base("EVRIVIKReservedCommandInsert",
            entity,
            DALMaker.MakeSelectItems(new DataTable[] { entity }),
            conditionedCols,
            null,
            null,
            null,
            ResultSetModifiers.None)
        {
            // Copying means later edits to the caller's array are not seen. A null insertItems
            // throws ArgumentNullException.
            m_InsertItems = new List<IInsertItem>(insertItems);
        }

        /// <summary>
        /// Passes null as the third base argument and the caller's fromColumns instead of columns
        /// derived from the table.
        /// </summary>
        public CDALInsertRequest(DataTable execTable, IInsertItem[] insertItems, ICollection<IResultColumn> fromColumns, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
            : base("EVRIVIKReservedCommandInsert", execTable, null, fromColumns, joins, conditions, orderedCols, aggregates, parameters, resultModifiers)
        {
            m_InsertItems = new List<IInsertItem>(insertItems);
        }

        /// <summary>
        /// Same as the previous overload, except the given data set is passed to the base in place
        /// of null.
        /// </summary>
        public CDALInsertRequest(DataTable execTable, DataSet ds, IInsertItem[] insertItems, ICollection<IResultColumn> fromColumns, ICollection<IJoinCriteria> joins, ICollection<ICondition> conditions, ICollection<IOrderedCol> orderedCols, ICollection<IAggregate> aggregates, ICollection<DALParameter> parameters, ResultSetModifiers resultModifiers)
            : base("EVRIVIKReservedCommandInsert", execTable, ds, fromColumns, joins, conditions, orderedCols, aggregates, parameters, resultModifiers)
        {
            // Each overload copies the array; a null insertItems throws ArgumentNullException.
            m_InsertItems = new List<IInsertItem>(insertItems);
        }
        public List<IInsertItem> InsertItems
        {
            get { return m_InsertItems; }
        }
    }
}
