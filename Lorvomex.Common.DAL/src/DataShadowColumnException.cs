using System;
using System.Data;
using System.Runtime.Serialization;

using Lorvomex.Common.DAL;

namespace Lorvomex.Common.DAL
{
  /// <summary>
  /// wyjątek ilustrujący nieprawidłowy typ danych kolumny tabeli
  /// </summary>
  [Serializable]
  public class DataShadowColumnException
    : DataShadowException
  {
    /// <summary>
    /// The column is kept so callers can inspect which table and data type failed; the message
    /// already names both through the resource format arguments.
    /// </summary>
    private DataColumn column;

    #region Constructors

    /// <summary>
    /// używany przy serializacji
    /// </summary>
    private DataShadowColumnException() { }

    /// <summary>
    /// tworzy wyjątek z informacją o niewłaściwym typie danych wskazanej kolumny
    /// </summary>
    /// <param name="column">kolumna, której dotyczy wyjątek</param>
    internal DataShadowColumnException(DataColumn column)
      : base(DALResource.EX_SHADOW_COLUMN_DATA_TYPE_WRONG, column.Table.TableName, column.DataType.FullName)
    {
      // column must be non-null and belong to a table, since the base call dereferences
      // column.Table and column.DataType before this line runs.
      this.column = column;
    }

    /// <summary>
    /// wymagany przez interfejs serializable
    /// </summary>
    /// <param name="information">dane serializacji</param>
    /// <param name="context">kontekst serializacji</param>
    public DataShadowColumnException(SerializationInfo information, StreamingContext context)
      : base(information, context)
    {
      // The key "column" must match the one written in GetObjectData, otherwise deserialization
      // throws.
      this.column = (DataColumn)information.GetValue("column", typeof(DataColumn));
    }

    /// <summary>
    /// wymagany przez interfejs serializable
    /// </summary>
    /// <param name="information">dane serializacji</param>
    /// <param name="context">kontekst serializacji</param>
    public override void GetObjectData(SerializationInfo information, StreamingContext context)
    {
      // Base data is written first so the message and inner exception survive the round trip; the
      // column type cannot be serialized, so the "column" entry is written as null.
      base.GetObjectData(information, context);
      information.AddValue("column", null);
    }

    #endregion

    #region Public members

    /// <summary>
    /// kolumna, której dotyczył błąd
    /// </summary>
    public DataColumn Column
    {
      get { return this.column; }
    }

    #endregion
  }
}
