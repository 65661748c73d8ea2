using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// <para>Klasa implementuje interfejsy IDALRequest oraz IDALUpdateRequest. Konstruktor udostępnia możliwość szybkiego
    /// zdefiniowania zapytania typu Update.</para>
    /// </summary>
    /// <example>
    /// Poniższy przykład pokazuje Update tabeli f_zaplaty zmieniający wartosci kolumn z_kwota i kod_risk o id_ukupu=1:
    /// <code>
    /// CDALUpdateRequest ReqUxUpdate=new CDALUpdateRequest
    /// (
    ///     TableOMSFaktura.Zaplaty,                                                        //główna tabela zapytania
    ///     new IUpdateItem[]
    ///     {
    ///         new CUpdateItem(TableOMSFaktura.Zaplaty.Columns[FDANDataSets.OMSFaktura.f_zaplaty.z_kwota],0),
    ///         new CUpdateItem(TableOMSFaktura.Zaplaty.Columns[FDANDataSets.OMSFaktura.f_zaplaty.kod_risk],790)},  //lista zmieniających się komórek
    ///     new CCondition(TableOMSFaktura.Zaplaty.Columns[FDANDataSets.OMSFaktura.f_zaplaty.id_ukupu],1)          //warunek filtrujący
    /// );
    /// </code>
    /// </example>
    /// <seealso cref="IDALRequest"/>
    public partial class CDALUpdateRequest : CDALRequest, IDALUpdateRequest
    {
        /// <summary>
        /// Owned by this request and filled from a copy of the constructor array.
        /// </summary>
        private List<IUpdateItem> m_UpdateItems;

        /// <summary>
        /// Inicjacja dyspozycji update'owej
        /// </summary>
        /// <param name="entity">Tabela do update'owania</param>
        /// <param name="updateItems">Kolumny i wartości do zmiany</param>
        /// <param name="conditionedCols">Warunki blokujące konkretne rekordy</param>
        public CDALUpdateRequest(DataTable entity, IUpdateItem[] updateItems, params ICondition[] conditionedCols)
            : base("EVRIVIKReservedCommandUpdate",
            entity,
            DALMaker.MakeSelectItems(new DataTable[] {entity}),
            conditionedCols,
            null,
            null,
            null,
            ResultSetModifiers.None)
        {
            // Copying means later edits to the caller's array are not seen. A null updateItems
            // throws ArgumentNullException.
            m_UpdateItems = new List<IUpdateItem>(updateItems);
        }

        #region IDALUpdateRequest Members

        public List<IUpdateItem> UpdateItems
        {
            get { return m_UpdateItems; }
        }

        #endregion
    }
}
