/*
 * Holds one root element of a structure: its name, identifier, element GUID and structure GUID.
 * Read fills these from a database row, and CopyFrom fills them from another IStartingPoint. Only
 * Id has a setter, so until one of those runs the name is null and both GUIDs are empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Runtime.InteropServices;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
  /// <summary>
  /// Klasa reprezentująca elementy będące korzeniami struktury
  /// </summary>
  [ComVisible(false)]
  public class CStartingPoint : IStartingPoint, IDRInterpreter, ICopyFrom
  {
    string name;
    CIdentifier id;
    Guid elementGuid;
    Guid structureGuid;

    public CStartingPoint()
    {
    }

    [DisplayName("Guid struktury")]
    public Guid StructureGuid
    {
      get { return structureGuid; }
    }

    [DisplayName("Guid elementu")]
    public Guid ElementGuid
    {
      get { return elementGuid; }
    }

    [DisplayName("Nazwa")]
    public string Name
    {
      get { return name; }
    }

    #region IIdentifiable Members

    [DisplayName("Identyfikator")]
    public IIdentifier Id
    {
      get { return id; }
      set { id = new CIdentifier(value); }
    }

    #endregion

    #region IDRInterpreter Members

    /// <summary>
    /// Column names come from a new StartingPointsDataTable schema, not from the columns
    /// dictionary, which is not used. The reader's getters are called with no DBNull check, so all
    /// five columns must hold values. Always returns true.
    /// </summary>
    public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
    {
      DataSetStruct.StartingPointsDataTable table = new DataSetStruct.StartingPointsDataTable();
      int id = dbReader.GetInt32(dbReader.GetOrdinal(table.IdColumn.ColumnName));
      Guid guid = dbReader.GetGuid(dbReader.GetOrdinal(table.GuidColumn.ColumnName));
      this.id = new CIdentifier(id, guid);
      this.name = dbReader.GetString(dbReader.GetOrdinal(table.NameColumn.ColumnName));
      this.elementGuid = dbReader.GetGuid(dbReader.GetOrdinal(table.ElementGuidColumn.ColumnName));
      this.structureGuid = dbReader.GetGuid(dbReader.GetOrdinal(table.StructureGuidColumn.ColumnName));
      return true;
    }

    #endregion

    #region ICopyFrom Members

    /// <summary>
    /// A source that is not an IStartingPoint, including null, leaves this instance unchanged. The
    /// identifier is passed through a new CIdentifier rather than stored directly.
    /// </summary>
    public void CopyFrom(object source)
    {
      IStartingPoint src = source as IStartingPoint;
      if (src != null)
      {
        id = new CIdentifier(src.Id);
        name = src.Name;
        elementGuid = src.ElementGuid;
        structureGuid = src.StructureGuid;
      }
    }
    #endregion

    public override string ToString()
    {
      return name;
    }
  }
}
