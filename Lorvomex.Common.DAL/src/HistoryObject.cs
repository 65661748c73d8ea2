/*
 * Wraps a pair of rows from a shadow history table, one for creation and an optional one for the
 * last modification, and exposes their dates and user ids along with cached user details read
 * through FDataHistory. One constructor starts from the object's own table and looks up the
 * matching history schema. The other starts from existing history rows and looks up the original
 * schema. Both make sure each table sits in a DataSet and turn off constraint enforcement on the
 * history DataSet. The same two rows are written to XML as user sections plus column dictionaries,
 * and import fills them back from such XML.
 */
using System;
using System.Data;

using System.Xml;
using System.Collections.Generic;

using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
  /// <summary>
  /// obiekt historii
  /// </summary>
  public class HistoryObject
    : IHistoryObject, IXmlTransport, IXmlImport, IXmlExport
  {


    #region Fields

    /// <summary>
    /// The object's own table; its counterpart is objectHistoryTable, and each constructor derives
    /// one from the other through FDataHistory.
    /// </summary>
    private DataTable objectTable;
    private DataTable objectHistoryTable;

    /// <summary>
    /// Row holding creation details. modifyDataRow may stay null, in which case ModifyDate and
    /// ModifyUserId fall back to the creation values.
    /// </summary>
    private DataRow createDataRow;
    private DataRow modifyDataRow;

    private bool dataCopied = false;
    private bool dataCreated = false;
    private IIdentifiable parentObject;

    /// <summary>
    /// User details read from FDataHistory for the create and modify users; they stay null while
    /// the matching user id is empty or has not been looked up.
    /// </summary>
    private FDataHistory.UserData createUserExternalData = null;
    private FDataHistory.UserData modifyUserExternalData = null;


    #endregion    

    #region Constructors

    /// <summary>
    /// konstruktor
    /// </summary>
    public HistoryObject()
    {
    }

    /// <summary>
    /// tworzy obiekt historii na podstawie tabeli obiektu
    /// </summary>
    /// <param name="objectTable">tabela przetrzymująca dane obiektu</param>
    /// <param name="parentObject">wymagany do walidacji obiekt będący właścicielem przeglądanej sekwencji danych</param>
    /// <remarks>podany obiekt (lub kolumna o nazwie połączonej z nazwą klucza) jest wymagany do poprawnej implementacji metod biznesowych w łatwy sposób.</remarks>
    public HistoryObject(DataTable objectTable, IIdentifiable parentObject)
    {
      if (objectTable == null)
        throw new ArgumentNullException("Argument 'objectTable' nie może mieć wartości 'null'");

      if (parentObject == null)
        throw new ArgumentNullException("Argument 'parentObject' nie może mieć wartości 'null'");

      this.parentObject = parentObject;
      this.objectTable = objectTable;
      // The table is wrapped in a DataSet before the schema lookup, and the history table is
      // wrapped after it, because later code reads DataSet.EnforceConstraints on them.
      _EnsureHasDataSet(this.objectTable);
      // try find the mirroring (shadow) table schema and use it for later references
      IResult rslt = FDataHistory.GetHistoryTableSchema(this.objectTable, out this.objectHistoryTable);
      CResult.Verify(rslt); // throws an exception if result is an error
      _EnsureHasDataSet(this.objectHistoryTable);
      this.dataCopied = false;
      this.dataCreated = false;
      // With constraints off, rows can be added to the history table and filled one column at a
      // time without constraint checks firing.
      this.objectHistoryTable.DataSet.EnforceConstraints = false;

      // createDataRow is still null in this constructor, so the else branch runs: the current
      // user's details are cached, and a creation row stamped with the current time and user is
      // added.
      if (!CIdentifier.IsNullOrEmpty(this.parentObject.Id)
       && this.createDataRow != null)
      {
        // the object has existing data and a history record
        this._GetExternalUserData(this.CreateUserId, ref this.createUserExternalData);

        if (this.modifyDataRow != null)
          this._GetExternalUserData(this.ModifyUserId, ref this.modifyUserExternalData);
      }
      else
      {
        // the object is being created
        this._GetExternalUserData(CurrentLoginData.UserId, ref this.createUserExternalData);

        if (this.createDataRow == null)
        {
          // The row is created before the CreateDate and CreateUserId setters run. Those setters
          // call _EnsureCreateDataRow again, but it does nothing once the row exists.
          this._EnsureCreateDataRow(ref this.createDataRow);
          this.CreateDate = EVRIVIKDateTime.Now;
          this.CreateUserId = CurrentLoginData.UserId;
        }
      }
    }

    /// <summary>
    /// konstruktor
    /// </summary>
    /// <param name="parentObject">obiekt, który ma mieć ustawiony obiekt historii</param>
    /// <param name="createDataRow">wiersz danych historii utworzenia</param>
    /// <param name="modifyDataRow">wiersz danych historii ostatniej modyfikacji</param>
    public HistoryObject(IIdentifiable parentObject, DataRow createDataRow, DataRow modifyDataRow)
    {
      // The fields are assigned before the null check on parentObject, so the check throws only
      // after they are set.
      this.createDataRow = createDataRow;
      this.modifyDataRow = modifyDataRow;
      this.parentObject = parentObject;
      if (parentObject == null)
        throw new ArgumentNullException("Argument 'parentObject' nie może mieć wartości 'null'");

      Guid createHistoryDetailHandle;
      // Both rows must carry the same detail handle, which ties them to one object. A modify row
      // with a different handle raises ArgumentException.
      CResult.Verify(FDataHistory.GetHistoryRowDetailHandle(this.createDataRow, out createHistoryDetailHandle));

      if (this.modifyDataRow != null)
      {
        Guid modifyHistoryDetailHandle;
        CResult.Verify(FDataHistory.GetHistoryRowDetailHandle(this.modifyDataRow, out modifyHistoryDetailHandle));
        if (createHistoryDetailHandle != modifyHistoryDetailHandle)
          throw new ArgumentException("Wiersze odpowiadające historii utworzenia i ostatniej modyfikacji opisują różne obiekty");
      }

      // This works in the other direction from the first constructor: the history table comes from
      // the create row, and the original table schema is then derived from it.
      DataTable historyDataTable = this.createDataRow.Table;
      if (historyDataTable == null
       || (this.modifyDataRow != null && this.modifyDataRow.Table == null))
        throw new ArgumentException("Wiersze odpowiadające historii utworzenia i ostatniej modyfikacji nie pochodzą ze wskazanego typu tabeli");
      this.objectHistoryTable = historyDataTable;
      _EnsureHasDataSet(this.objectHistoryTable);
      // find the mirroring (original) table schema and use it for later references
      IResult rslt = FDataHistory.GetOriginalTableSchema(this.objectHistoryTable, out this.objectTable);
      CResult.Verify(rslt); // throws an exception if result is an error
      _EnsureHasDataSet(this.objectTable);
      this.dataCopied = false;
      this.dataCreated = false;
      this.objectHistoryTable.DataSet.EnforceConstraints = false;

      // When a create row is given, the branch depends only on the parent's Id. A non-empty Id
      // loads user details for the stored users. An empty Id caches the current user's details and
      // adds no row.
      if (!CIdentifier.IsNullOrEmpty(this.parentObject.Id) && this.createDataRow != null)
      {
        // the object has existing data and a history record
        this._GetExternalUserData(this.CreateUserId, ref this.createUserExternalData);

        if (this.modifyDataRow != null)
          this._GetExternalUserData(this.ModifyUserId, ref this.modifyUserExternalData);
      }
      else
      {
        // the object is being created
        this._GetExternalUserData(CurrentLoginData.UserId, ref this.createUserExternalData);

        if (this.createDataRow == null)
        {
          this._EnsureCreateDataRow(ref this.createDataRow);
          this.CreateDate = EVRIVIKDateTime.Now;
          this.CreateUserId = CurrentLoginData.UserId;
        }
      }
    }

    /// <summary>
    /// A DataTable may belong to only one DataSet, hence the check. A standalone table named
    /// "Orders" ends up in a new DataSet named "DSOrders".
    /// </summary>
    private void _EnsureHasDataSet(DataTable dataTable)
    {
      if (dataTable.DataSet == null)
      {
        // need to add to a  new one
        DataSet fakeDataSet = new DataSet("DS" + dataTable.TableName);
        fakeDataSet.Tables.Add(dataTable);
      }
    }

    /// <summary>
    /// An empty or null id leaves the ref argument untouched, so any previously cached details are
    /// kept.
    /// </summary>
    private void _GetExternalUserData(IIdentifier userId, ref FDataHistory.UserData userData)
    {
      if (CIdentifier.IsNullOrEmpty(userId))
        return;

      FDataHistory.ReadUserData(userId, out userData);
    }


    #endregion

    #region Public members

    /// <summary>
    /// flaga wskazująca czy Obiekt Historii posiada kiedykolwiek podpięte dane
    /// </summary>
    public bool HasData
    {
      // For a stored object that was not created in this pass, a create row and the create user's
      // details are required, plus the modify user's details when a modify row exists. Otherwise
      // only the cached user details count. Example: an existing object with a modify row whose
      // user cannot be resolved gives false.
      get
      {
        if (!this.DataCreated && !CIdentifier.IsNullOrEmpty(this.parentObject.Id))
        {
          if (this.modifyDataRow == null)
            return this.createDataRow != null && this.createUserExternalData != null;
          else
            return this.createDataRow != null && this.createUserExternalData != null && this.modifyUserExternalData != null;
        }
        else
        {
          if (this.modifyDataRow == null)
            return this.createUserExternalData != null;
          else
            return this.createUserExternalData != null && this.modifyUserExternalData != null;
        }
      }
    }

    /// <summary>
    /// data utworzenia elementu w czasie czytania z danych bazodanowych
    /// </summary>
    public DateTime CreateDate
    {
      // DateTime(1, 1, 1) equals DateTime.MinValue and is treated as an unset date. In that case
      // the current time is returned, so repeated reads of an unset row give different values.
      get
      {
        DateTime result;
        IResult rslt = FDataHistory.GetHistoryRowDetailLastModified(this.createDataRow, out result);
        CResult.Verify(rslt); // throws an exception if result is an error
        if (result != new DateTime(1, 1, 1))
          return result;
        else
          return EVRIVIKDateTime.Now;
      }
      // Adds the creation row to the history table first if none exists.
      private set
      {
        this._EnsureCreateDataRow(ref this.createDataRow);
        CResult.Verify(FDataHistory.SetHistoryRowDetailLastModified(this.createDataRow, value));
      }
    }

    /// <summary>
    /// użytkownik utworzenia elementu w czasie czytania z danych bazodanowych
    /// </summary>
    public IIdentifier CreateUserId
    {
      get
      {
        IIdentifier result;
        IResult rslt = FDataHistory.GetHistoryRowDetailModifiedBy(this.createDataRow, out result);
        CResult.Verify(rslt); // throws an exception if result is an error
        return result;
      }
      // The row is created even for an empty id. An empty value is neither written nor looked up,
      // so the cached create user details stay as they were.
      private set
      {
        this._EnsureCreateDataRow(ref this.createDataRow);
        if (!CIdentifier.IsNullOrEmpty(value))
          CResult.Verify(FDataHistory.SetHistoryRowDetailModifiedBy(this.createDataRow, value));
        this._GetExternalUserData(value, ref this.createUserExternalData);
      }
    }

    /// <summary>
    /// data modyfikacji elementu w czasie czytania z danych bazodanowych
    /// </summary>
    public DateTime ModifyDate
    {
      // With no modify row, this returns the creation date.
      get
      {
        if (this.modifyDataRow == null)
          return this.CreateDate;

        DateTime result;
        IResult rslt = FDataHistory.GetHistoryRowDetailLastModified(this.modifyDataRow, out result);
        CResult.Verify(rslt); // throws an exception if result is an error
        if (result != new DateTime(1, 1, 1))
          return result;
        else
          return EVRIVIKDateTime.Now;
      }
      // Setting this creates the modify row on first use. From then on, ModifyUserId reads that
      // row instead of falling back to the creation user, even if no user was written to it.
      set
      {
        this._EnsureCreateDataRow(ref this.modifyDataRow);
        CResult.Verify(FDataHistory.SetHistoryRowDetailLastModified(this.modifyDataRow, value));
      }
    }

    /// <summary>
    /// użytkownik modyfikacji elementu w czasie czytania z danych bazodanowych
    /// </summary>
    public IIdentifier ModifyUserId
    {
      get
      {
        if (this.modifyDataRow == null)
          return this.CreateUserId;
        IIdentifier result;
        IResult rslt = FDataHistory.GetHistoryRowDetailModifiedBy(this.modifyDataRow, out result);
        CResult.Verify(rslt); // throws an exception if result is an error
        return result;
      }
      // Unlike CreateUserId, this writes the value even when it is empty.
      set
      {
        this._EnsureCreateDataRow(ref this.modifyDataRow);
        CResult.Verify(FDataHistory.SetHistoryRowDetailModifiedBy(this.modifyDataRow, value));
        this._GetExternalUserData(value, ref this.modifyUserExternalData);
      }
    }


    /// <summary>
    /// flaga wskazująca czy dane obiektu zostały skopiowane z wersji dzielonej w czasie czytania
    /// </summary>
    public bool DataCopied
    {
      // Reads true whenever a session is open and replication is in progress, whatever the stored
      // flag holds; the setter changes only the stored flag.
      get { return this.dataCopied || (FCommonServer.CurrentSessionOpened && ReplicationScope.ReplicationInProgress); }
      set { this.dataCopied = value; }
    }

    /// <summary>
    /// flaga wskazująca czy dane tego obiektu historii zostały utworzone w tym przebiegu
    /// </summary>
    public bool DataCreated
    {
      get { return this.dataCreated; }
      set { this.dataCreated = value; }
    }

    /// <summary>
    /// pierwszy wiersz w tabeli Historii
    /// </summary>
    public DataRow FirstHistoryRow
    {
      get { return this.createDataRow; }
      // Swapping the row refreshes the cached user details from the new row's user. If that user
      // id is empty, the old cached details remain.
      set
      {
        this.createDataRow = value;
        this._GetExternalUserData(this.CreateUserId, ref this.createUserExternalData);
      }
    }

    /// <summary>
    /// ostatni wiersz w tabeli Historii
    /// </summary>
    public DataRow LastHistoryRow
    {
      get { return this.modifyDataRow; }
      // Same as FirstHistoryRow. Note that reading ModifyUserId with a null row returns the
      // creation user, so assigning null caches the creation user's details here.
      set
      {
        this.modifyDataRow = value;
        this._GetExternalUserData(this.ModifyUserId, ref this.modifyUserExternalData);
      }
    }

    public FDataHistory.UserData CreateUserExternalData
    {
      get { return this.createUserExternalData; }
    }

    public FDataHistory.UserData ModifyUserExternalData
    {
      // Falls back to the creation user's details when no modify user details are cached.
      get { return this.modifyUserExternalData == null ? this.CreateUserExternalData : this.modifyUserExternalData; }
    }



    #endregion
        
    #region interface IXmlTransport
    
    /// <summary>
    /// implementacja ImportFromXml interfejsu IXmlImport
    /// </summary>
    /// <param name="reader">czytnik XML, w którym zamknięte są informacje</param>
    /// <param name="options">opcje importu</param>
    /// <returns>wynik importu</returns>
    public IResult ImportFromXml(XmlReader reader, XmlImportOptions options)
    {
      CResult rslt = EVRIVIKParamsValidator.Validate("HistoryObject.ImportFromXml", new IParamValidator[] { new CParamValidator("reader", reader, null) });
      if (rslt.Error)
        return rslt;

      try
      {
        // The flag is set before any checks, so even a failed import marks the data as copied.
        dataCopied = true;
        if (this.objectHistoryTable == null)
          throw new DataHistoryInternalMessageException("Nie można importować historii obiektu: tabela historii obiektu nie jest ustawiona");
        if (this.objectHistoryTable.DataSet == null)
          throw new DataHistoryInternalMessageException("Nie można importować historii obiektu: tabela historii obiektu nie jest przypisana do żadnego DataSet-u");
        this.objectHistoryTable.DataSet.EnforceConstraints = false;
        // Read errors are collected into rslt instead of being thrown, so the finally block still
        // runs.
        try
        {
          while (reader.Read())
          {
            switch (reader.NodeType)
            {
              case XmlNodeType.Element:
                _ProcessElementOnReader(reader, options);
                break;
              default:
                break;
            }
          }
        }
        catch (Exception e)
        {
          rslt.Add(e);
        }
        finally
        {
          // Constraints are re-enabled only after a clean read, which validates the imported rows.
          // A ConstraintException thrown here, like a missing create row, reaches the outer catch
          // and is added to rslt.
          if (rslt.Success)
            this.objectHistoryTable.DataSet.EnforceConstraints = true;

          if (this.createDataRow == null) throw new DataHistoryInternalMessageException("Nie można importować historii obiektu: brak informacji o utworzeniu danych w źródle obiektu");
          // AcceptChanges marks the imported rows as unchanged, so they are not later seen as
          // pending inserts.
          this.createDataRow.Table.AcceptChanges();
          if (this.modifyDataRow != null)
            this.modifyDataRow.Table.AcceptChanges();
        }
      }
      catch (Exception e)
      {
        rslt.Add(e);
      }

      return rslt;
    }

    private void _ProcessElementOnReader(XmlReader reader, XmlImportOptions options)
    {
      // Element names are matched case-insensitively. User sections are stored through
      // FDataHistory.SaveUserData rather than cached on this object, and row sections create the
      // row if needed and overwrite all of its columns.
      switch (reader.Name.ToLower())
      {
        case "createuserdata":
        case "modifyuserdata":
          {
            FDataHistory.UserData userData = _ImportUserData(reader);
            FDataHistory.SaveUserData(userData);
          }
          break;
        case "createrowdata":
          {
            this._EnsureCreateDataRow(ref this.createDataRow);
            this._SetOriginalRowData(this.createDataRow, this._ImportRowData(reader, options));
            break;
          }
        case "modifyrowdata":
          {
            this._EnsureCreateDataRow(ref this.modifyDataRow);
            this._SetOriginalRowData(this.modifyDataRow, this._ImportRowData(reader, options));
            break;
          }
        default:
          break;
      }
    }

    /// <summary>
    /// Each child element becomes one entry keyed by its element name. A repeated name makes
    /// Dictionary.Add throw ArgumentException.
    /// </summary>
    private Dictionary<string, object> _ImportRowData(XmlReader masterReader, XmlImportOptions options)
    {
      Dictionary<string, object> rowData = new Dictionary<string, object>();
      using (XmlReader reader = masterReader.ReadSubtree())
      {
        // The first Read on the subtree lands on the section element itself, which is skipped;
        // only the elements after it are collected.
        if (reader.Read())
        {
          while (reader.Read())
          {
            switch (reader.NodeType)
            {
              case XmlNodeType.Element:
                rowData.Add(reader.Name, XmlTransportHelper.ImportElementWithType(reader, options));
                break;
            }
          }
        }
      }

      return rowData;
    }

    /// <summary>
    /// A missing attribute gives null from GetAttribute. The third UserData argument is left empty
    /// on import.
    /// </summary>
    private FDataHistory.UserData _ImportUserData(XmlReader reader)
    {
      CIdentifier userId = new CIdentifier(reader.GetAttribute("Id"));
      string loginName = reader.GetAttribute("Login");
      string dataSource = reader.GetAttribute("DataSource");
      return new FDataHistory.UserData(userId.GuidId, loginName, string.Empty, dataSource);
    }

    /// <summary>
    /// Every column of the table must have a key in the dictionary, or a KeyNotFoundException is
    /// thrown; extra keys are ignored.
    /// </summary>
    private void _SetOriginalRowData(DataRow dataRow, Dictionary<string, object> originalRowData)
    {
      foreach (DataColumn column in dataRow.Table.Columns)
        dataRow[column.ColumnName] = originalRowData[column.ColumnName];
    }

    /// <summary>
    /// New rows go to objectHistoryTable, which in the second constructor is the table of the given
    /// create row.
    /// </summary>
    private void _EnsureCreateDataRow(ref DataRow rowToEnsure)
    {
      if (rowToEnsure == null)
      {
        rowToEnsure = this.objectHistoryTable.NewRow();
        this.objectHistoryTable.Rows.Add(rowToEnsure);
      }
    }

    /// <summary>
    /// The getter always returns All and the setter ignores its value.
    /// </summary>
    [Obsolete("Zaniechano uzycia referencji")]
    [ObsoleteFrom("12.0.36.0")]
    public XmlExImRefOptions RefOptions
    {
      get { return XmlExImRefOptions.All; }
      set { }
    }

    /// <summary>
    /// Exceptions from writing are returned in the result rather than thrown.
    /// </summary>
    public IResult ExportToXml(XmlWriter writer, string tagName, XmlExportOptions options)
    {
      CResult rslt = EVRIVIKParamsValidator.Validate("HistoryObject.ExportToXml");
      if (rslt.Error)
        return rslt;

      try
      {
        this._ExportToXml(writer, tagName, options);
      }
      catch (Exception e)
      {
        rslt.Add(e);
      }
      return rslt;
    }

    /// <summary>
    /// The finally block always closes the outer element, so the writer stays balanced when an
    /// inner step throws.
    /// </summary>
    private void _ExportToXml(XmlWriter writer, string tagName, XmlExportOptions options)
    {
      writer.WriteStartElement(tagName);
      writer.WriteAttributeString("type", this.GetType().FullName);

      try
      {
        FDataHistory.UserData createUserData;

        if (this.createDataRow != null)
        {
          FDataHistory.ReadUserData(this.CreateUserId, out createUserData);
          // When no details are found for the creation user, the currently logged-in user is
          // exported together with the machine name.
          this._ExportUserData(writer, "CreateUserData", (createUserData != null) ? createUserData : new FDataHistory.UserData(CurrentLoginData.UserId.GuidId, CurrentLoginData.UserName, Environment.MachineName, string.Empty));

          Dictionary<string, object> createOriginalRowData;
          this._GetOriginalRowData(this.createDataRow, out createOriginalRowData);
          XmlTransportHelper.ExportDictionary(writer, "CreateRowData", createOriginalRowData, options);
        }

        if (this.modifyDataRow != null)
        {
          // The same local variable now holds the modify user's details, with the same fallback to
          // the logged-in user.
          FDataHistory.ReadUserData(this.ModifyUserId, out createUserData);
          this._ExportUserData(writer, "ModifyUserData", (createUserData != null) ? createUserData : new FDataHistory.UserData(CurrentLoginData.UserId.GuidId, CurrentLoginData.UserName, Environment.MachineName, string.Empty));

          Dictionary<string, object> modifyOriginalRowData;
          this._GetOriginalRowData(this.modifyDataRow, out modifyOriginalRowData);
          XmlTransportHelper.ExportDictionary(writer, "ModifyRowData", modifyOriginalRowData, options);
        }
      }
      finally
      {
        writer.WriteFullEndElement();
      }
    }

    private void _ExportUserData(XmlWriter writer, string sectionName, FDataHistory.UserData userData)
    {
      writer.WriteStartElement(sectionName);
      writer.WriteAttributeString("Id", new CIdentifier(userData.Id).ToString());
      writer.WriteAttributeString("Login", userData.LoginName);
      // DataSource is always written empty, so an export followed by an import brings back an
      // empty data source.
      writer.WriteAttributeString("DataSource", string.Empty);
      writer.WriteEndElement();
    }

    /// <summary>
    /// Every column is copied as is, DBNull values included, keyed by column name as
    /// _SetOriginalRowData expects.
    /// </summary>
    private void _GetOriginalRowData(DataRow dataRow, out Dictionary<string, object> originalRowData)
    {
      originalRowData = new Dictionary<string, object>();
      foreach (DataColumn column in dataRow.Table.Columns)
        originalRowData.Add(column.ColumnName, dataRow[column.ColumnName]);

    }

    #endregion
  }
}
