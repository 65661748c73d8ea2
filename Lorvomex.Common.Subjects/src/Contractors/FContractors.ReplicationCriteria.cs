/*
 * Supplies the contractor facade's pieces for replication, criteria search, related-GUID matching
 * and comparison. ReplicateEx wires the contractor delegates into a single replication step and
 * schedules Initialize before it on both sides. PrepareHistoryDataGraph fills a fresh history
 * dataset for that step. For searches, GetSimilarObjects and GetSimilarObjectsId run Initialize,
 * turn each CriterionCondition into a DAL condition through the recursive TranslateCondition, and
 * query with the condition list. TranslateCondition also records Element and Contact joins in the
 * shared ContractorDataTables. Most public methods take the state lock when a firm is logged on,
 * and report exceptions in the returned IResult instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Transactions;
using System.Data;
using System.Linq;
using System.Data.Common;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Dictionaries;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Application;
using Lorvomex.Common.Criteria;

using CDefs= Lorvomex.Common.Defs.CResult;



namespace Lorvomex.Common.Subjects.Contractors
{
  /// <exclude />
  public static partial class FContractors
  {
    #region Describe...

    /// <summary>
    /// Matches the describe delegate handed to ReplicationStep in ReplicateEx. Returns the
    /// contractor's name and id, and appends the exception message when exc is set.
    /// </summary>
    public static string DescribeContractor (object obj, Exception exc)
    {
      IContractor contractor;

      // A null obj or any object that is not an IContractor yields an empty string rather than an
      // exception.
      if (null == (contractor = obj as IContractor))
        return string.Empty;

      if (exc != null)
      {
        return
          string.Format
            ("Kontrahent (Nazwa: {0}; {1}) nie został zapisany z powodu wyjątku: {2}",
             contractor.Name, contractor.Id, exc.Message);
      }
      else
        return
          string.Format
            ("Kontrahent (Nazwa: {0}; {1})", contractor.Name, contractor.Id);
    } //DescribeContractor


    #endregion Describe...



    #region Replikacja

    /// <summary>
    /// Only returns a descriptor naming the stored procedure; the lock is held just while the
    /// object is built.
    /// </summary>
    public static FillHistoryProcedure GetFillHistoryProcedure ()
    {
      using (FApplication.AcquireStateLockIf (ApplicationState.FirmLoggedOn))
      {
        return new FillHistoryProcedure {ProcedureName= "sp_FillContractorsHistoryForReplication"};
      }
    } //GetFillHistoryProcedure


    /// <summary>
    /// Builds the contractor replication plan without running it. If anything throws, execInfo
    /// stays null and the exception is recorded in the result, so callers must check both.
    /// </summary>
    public static IResult ReplicateEx (out IReplicationExecuteInfo execInfo)
    {
      // Assigned before the try so the out parameter is set even when construction throws.
      execInfo= null;  // no hand made execution
      var result= new CResult ("Replikacja kontrahentów");
      // This table instance is used only for its GuidColumn, which is the key that pairs rows
      // across the two sides.
      var historyDataTable= new DSSubjects.ContractorsDataTable();

      try
      {
        using (FApplication.AcquireStateLockIf (ApplicationState.FirmLoggedOn))
        {
          // The delegates are matched by position in the ReplicationStep constructor, so their
          // order must not change; the two nulls fill unused slots.
          var _execInfo=
            new ReplicationExecuteInfo
              (new ReplicationStep <IContractor, DSSubjects.ContractorsDataTable>
                     (historyDataTable.GuidColumn,
                      // new row
                      NewContractor,
                      // row from data reader
                      MakeFromRow,
                      // reference row
                      GetContractor,
                      // save
                      SaveContractor,
                      // remove
                      RemoveContractor,
                      // compare
                      CompareForReplication,
                      DoSaveInReplication,
                      PrepareHistoryDataGraph,
                      null,
                      null,
                      DescribeContractor
                     )
              );

          // Initialize is registered for the Before phase on both the Slave and the Master target,
          // so each side runs it ahead of the step.
          _execInfo.AddToExecute (ReplicationPhase.Before, ReplicationTarget.Slave, Initialize);
          _execInfo.AddToExecute (ReplicationPhase.Before, ReplicationTarget.Master, Initialize);

          // Published only after both registrations succeed; a failure leaves the caller with
          // null.
          execInfo= _execInfo;
        }
      }
      catch (Exception exc)
      {
        result.Add (exc);
      } //try

      return result;
    } //ReplicateEx


    /// <summary>
    /// Validates graphEntry, then fills a new DSBusinessRelations with contractor history from
    /// dataOd in the given direction. It resolves the history table name from graphEntry and
    /// returns that table from the filled dataset.
    /// </summary>
    private static IResult
      PrepareHistoryDataGraph
        (ProgressInfo progressInfo,
         DataTable graphEntry,
         ReplicationDirection direction,
         DateTime dataOd,
         out DataTable graphEntryHistory)
    {
      var result=
        EVRIVIKParamsValidator.Validate
          ("FDataHistory.PrepareHistoryDataGraph",
           new CParamValidator ("graphEntry", graphEntry, null));

      // Starts as an empty table, so the out value is non-null when the code stops before the
      // lookup at the end of the try.
      graphEntryHistory= new DataTable ();

      try
      {
        // replication of history
        // structure of graph equals to graph from table graphEntry
        // DataTable graph, createed for provide only for case of
        // porteing history

        var dsSubjects= new DSBusinessRelations ();

        // The fill result is merged rather than checked, so the name lookup below runs even after
        // the fill reports errors.
        result.Add
          (FDataHistory.Replication.
             FillHistoryGraph /* generic function (no PKAFs) */
               (dsSubjects, direction, dataOd,
                dsSubjects.Contractors, progressInfo)
          );

        var historyTableName= string.Empty;
        // The name comes from graphEntry, not from dsSubjects.Contractors, so graphEntry must map
        // to a table that exists in DSBusinessRelations.
        result.Add (FDataHistory.GetHistoryTableName (graphEntry, out historyTableName));

        graphEntryHistory= dsSubjects.Tables [historyTableName];
      }
      catch (BadResultException bre)
      {
        // BadResultException carries an IResult; merging it keeps its messages instead of reducing
        // them to a single exception.
        result.Add (bre.Result);
      }
      catch (Exception exc)
      {
        result.Add (exc);
      } //try

      return result;
    } //PrepareHistoryDataGraph


    #endregion Replikacja



    #region Części fasady X-code

    #region Części obsługi CriterionCondition

    #region Definicja filtrów sieciowych
    /// <summary>
    /// Zwraca kolekcję obiektów CriterionConditionField dla możliwych filtrów używanych dla danej
    /// fasady.
    /// </summary>
    /// <param name="fields"> Kolekcja obiektów CriterionConditionField dla możliwych filtrów używanych dla danej fasady.</param>
    public static IResult GetCriterionConditionFields(out ICollection<CriterionConditionField> fields)
    {
      // Set before the try so a caller gets an empty collection, not null, when building the list
      // throws.
      fields= new CriterionConditionField[0];

      var result= CResult.New ("FContractor.GetCriterionConditionFields");

      try
      {
        using (FApplication.AcquireStateLockIf (ApplicationState.FirmLoggedOn))
        {
          // The dotted paths are the names TranslateCondition accepts. For example,
          // "Contact.MainPostOfficeAddress.Street" is split into "Contact" and
          // "MainPostOfficeAddress.Street", and the remainder goes to FContacts. "Active" and
          // "Id.GuidId" are remapped there before splitting.
          fields = new CriterionConditionField[]
            {
              new CriterionConditionField("Id.GuidId", typeof(Guid), "Identyfikator globalny"),
              new CriterionConditionField("Shortcut",  typeof(string), "Skrót"),
              new CriterionConditionField("Name",  typeof(string), "Nazwa"),
              new CriterionConditionField("NaturalPerson",  typeof(string), "Osoba fizyczna"),
              new CriterionConditionField("Active",  typeof(bool), "Aktywny"),
              new CriterionConditionField("NIP",  typeof(string), "NIP"),
              new CriterionConditionField("NIP_UE",  typeof(string), "NIP_UE"),
              new CriterionConditionField("PESEL",  typeof(string), "PESEL"),
              new CriterionConditionField("REGON",  typeof(string), "REGON"),

              new CriterionConditionField("Element.Id.GuidId", typeof(Guid), "Guid elementu"),
              new CriterionConditionField("Element.Active", typeof(bool), "Aktywność elementu"),
              new CriterionConditionField("Element.AccountNo", typeof(string), "Numer konta elementu"),
              new CriterionConditionField("Element.Shortcut", typeof(string), "Skrót elementu"),
              new CriterionConditionField("Element.Title", typeof(string), "Tytuł elementu"),

              new CriterionConditionField("Contact.Id.GuidId", typeof(Guid), "Guid kontaktu"),
              new CriterionConditionField("Contact.Name", typeof(string), "Nazwa kontaktu"),
              new CriterionConditionField("Contact.MainPostOfficeAddress.AddressName", typeof(string), "Nazwa adresu"),
              new CriterionConditionField("Contact.MainPostOfficeAddress.ApartmentNo", typeof(int), "Numer mieszkania adresu"),
              new CriterionConditionField("Contact.MainPostOfficeAddress.Commune", typeof(string), "Gmina adresu"),
              new CriterionConditionField("Contact.MainPostOfficeAddress.Country", typeof(string), "Kraj adresu"),
              new CriterionConditionField("Contact.MainPostOfficeAddress.District", typeof(string), "Powiat"),
              new CriterionConditionField("Contact.MainPostOfficeAddress.HouseNo", typeof(int), "Numer domu adresu"),
              new CriterionConditionField("Contact.MainPostOfficeAddress.Place", typeof(string), "Miejscowość adresu"),
              new CriterionConditionField("Contact.MainPostOfficeAddress.PostCode", typeof(string), "Kod pocztowy adresu"),
              new CriterionConditionField("Contact.MainPostOfficeAddress.PostOffice", typeof(string), "Urząd pocztowy adresu" ),
              new CriterionConditionField("Contact.MainPostOfficeAddress.Province", typeof(string), "Województwo adresu"),
              new CriterionConditionField("Contact.MainPostOfficeAddress.Street", typeof(string), "Ulica adresu"),
            };
        }
      }
      catch(Exception exc)
      {
        result.Add(exc);
      }

      return result;
    }
    #endregion 

    #region Pobieranie obiektów z serwera zgodnie z kryteriami

    /// <summary>
    /// Identity mapping, so a single-part criterion field must equal a column name of the
    /// Contractors table, or translation yields no condition.
    /// </summary>
    private static string GetColumnNameForCriteriaField (string fieldName)
    {
      //now, we try do not use any translations
      return fieldName;
    } //GetColumnNameForCriteriaField
    
    /// <summary>
    /// Zwraca listę obiektów z bazy, spełniającą założone kryteria.
    /// </summary>
    /// <param name="conditions"> Warunki do spełnienia jakie muszą mieć zwracane obiekty. </param>
    /// <param name="similarObjects"> Lista zwróconych obiektów. </param>
    public static IResult GetSimilarObjects
      (IEnumerable<CriterionCondition> conditions,
       out IList<IIdentifiable> similarObjects)
    {
      // Fails when conditions is null; an empty sequence passes and produces an empty condition
      // list.
      var result=
        EVRIVIKParamsValidator.Validate
          ("FContractor.GetSimilarObjects",
           new CParamValidator ("conditions", new CEnumerableParam (conditions, conditions != null)));

      similarObjects = null;

      // Initialize runs before the lock, and a failure returns with similarObjects still null.
      if (!result.Check (Initialize ()))
        return result;

      try
      {
        using (FApplication.AcquireStateLockIf (ApplicationState.FirmLoggedOn))
        {
          var whereClauseConditions= new List <ICondition>();

          var tables = new ContractorDataTables();
          CCondition condition;

          // Each condition is translated with nesting enabled; the first failure returns at once,
          // leaving similarObjects null.
          foreach(CriterionCondition cond in conditions)
          {
            if (!result.Check(TranslateCondition(cond, out condition, tables, true)))
              return result;

            whereClauseConditions.Add(condition);
          }

          // Returns with similarObjects null and no query made.
          if (tables.Contractors == null)
            return result;

          DREnumerable <CContractor> guids;

          // Passes only the translated conditions; the join list gathered in tables is not used on
          // this path.
          result.Check
            (_GetContractors
              (out guids, false, whereClauseConditions.ToArray()));

          if (!result)
            return result;

          similarObjects= new List <IIdentifiable>();

          // The using disposes the enumerable after every contractor has been copied into the
          // list.
          using (guids)
          foreach (var identifiable in guids)
            similarObjects.Add (identifiable);
        }
      }
      catch (Exception exc)
      {
        result.Add (exc);
      }

      return result;
    } //GetSimilarObjects


    /// <summary>
    ///Zwraca listę identyfikatorów obiektów z bazy, spełniającą założone kryteria.
    /// </summary>
    /// <param name="conditions"> Warunki do spełnienia jakie muszą mieć zwracane obiekty. </param>
    /// <param name="similarObjects"> Lista zwróconych identyfikatorów obiektów. </param>
    public static IResult GetSimilarObjectsId
      (IEnumerable<CriterionCondition> conditions,
       out IList<IIdentifier> similarObjects)
    {
      // Same validation and setup as GetSimilarObjects, but reads only id and GUID pairs straight
      // from a DAL reader instead of building contractor objects.
      var result= EVRIVIKParamsValidator.Validate
        ("FContractor.GetSimilarObjects",
         new CParamValidator ("conditions", new CEnumerableParam (conditions, conditions != null)));

      similarObjects = null;

      if (!result.Check (Initialize ()))
        return result;

      try
      {
        using (FApplication.AcquireStateLockIf (ApplicationState.FirmLoggedOn))
        {
          var whereClauseConditions= new List <ICondition>();

          var tables = new ContractorDataTables();
          CCondition condition;

          foreach(CriterionCondition cond in conditions)
          {
            if (!result.Check(TranslateCondition(cond, out condition, tables, true)))
              return result;

            whereClauseConditions.Add(condition);
          }

          if (tables.Contractors == null)
            return result;

          IDALResult dalResult;

          // Joins exist only when TranslateCondition met an Element or Contact field whose
          // operator is not IsNull; they select which request constructor is used.
          var joins = tables.GetJoins();

          // Without joins the request targets the Contractors table directly; with joins the table
          // argument is null and the joins define the source.
          if (joins.Count == 0)
          {
            CDALRequest request= new CDALRequest
              (tables.Contractors,
               CDALRequest.GetResCols (tables.Contractors.IdColumn, tables.Contractors.GuidColumn),
               whereClauseConditions, null, null, null,
               ResultSetModifiers.Distinct);
            // Caps the reply at 100 rows. Distinct collapses repeated Id/Guid pairs, which joined
            // rows can produce.
            request.RowsToRetrieve= 100;

            dalResult = DALFExec.ExecuteCmd (request);
          }
          else
          {
            CDALRequest request = new CDALRequest
              (null, null,
               CDALRequest.GetResCols (tables.Contractors.IdColumn, tables.Contractors.GuidColumn),
               joins, whereClauseConditions, null, null, null,
               ResultSetModifiers.Distinct);

            request.RowsToRetrieve= 100;

            dalResult = DALFExec.ExecuteCmd (request);
          }

          // A failed DAL call returns with similarObjects still null; a successful one gives a
          // list even when no row matches.
          if (!result.Check (dalResult))
            return result;

          similarObjects = new List<IIdentifier>();

          var reader= dalResult.DataReader;

          try
          {
            while (reader.Read())
            {
              // Ordinals are looked up by the DataTable column names, so the result set must carry
              // columns with exactly those names.
              var similarObj= new CIdentifier
                (reader.GetInt32 (reader.GetOrdinal (tables.Contractors.IdColumn.ColumnName)),
                 reader.GetGuid (reader.GetOrdinal (tables.Contractors.GuidColumn.ColumnName)));

              similarObjects.Add (similarObj);
            }
          }
          finally
          {
            // Closed in finally so the reader is released even when GetInt32 or GetGuid throws on
            // a row.
            reader.Close();
          }
        }
      }
      catch (Exception exc)
      {
        result.Add (exc);
      }

      return result;
    } //GetSimilarObjectsId

    #endregion Pobieranie obiektów z serwera zgodnie z kryteriami
    #region Pobieranie listy powiązanych Guidów

    /// <summary>
    /// Zwraca parę powiązanych guidów centrali i lokalnego
    /// odnośnie obiektów powiązanych z obiektem centrali i lokalnego.
    /// </summary>
    ///
    /// <param name="master"> Obiekt z systemu centralnego. </param>
    /// <param name="local"> Obiekt z systemu lokalnego. </param>
    /// <param name="guids"> Para guidów wraz z opisem relacji. </param>
    public static IResult GetRelatedGuidsPairs
      (IIdentifiable master,
       IIdentifiable local,
       out IList<RelatedGuidPairs> guids)
    {
      // Both arguments must be contractors; the validator rejects any other IIdentifiable.
      var result= EVRIVIKParamsValidator.Validate
        ("FContractor.GetRelatedGuidsPairs",
         new CParamValidator ("master", master, master is IContractor),
         new CParamValidator ("local", local, local is IContractor)
        );

      // Created before the error check so callers always receive a list, empty when validation
      // fails.
      guids= new List<RelatedGuidPairs>();

      if (result.Error)
        return result;

      var contrMaster= master as IContractor;
      var contrLocal= local as IContractor;

      // The static string.Equals is ordinal and case-sensitive. Surnames that differ only in
      // letter case add no person pair, and neither do the person elements checked inside this
      // block.
      if (contrMaster.MainPerson != null && contrLocal.MainPerson != null &&
         string.Equals(contrMaster.MainPerson.Firstname, contrLocal.MainPerson.Firstname)
         && string.Equals(contrMaster.MainPerson.Surname, contrLocal.MainPerson.Surname))
      {
        guids.Add(
          new RelatedGuidPairs(new Pair<Guid, Guid>(contrMaster.MainPerson.Id.GuidId,
          contrLocal.MainPerson.Id.GuidId), "Osoba"));

        // A person's element pair is considered only once the persons themselves have matched.
        if (contrMaster.MainPerson.Element != null && contrLocal.MainPerson.Element != null)
        {
          guids.Add(
            new RelatedGuidPairs(new Pair<Guid, Guid>(contrMaster.MainPerson.Element.Id.GuidId,
            contrLocal.MainPerson.Element.Id.GuidId), "Element"));
        }
      }

      // Checked regardless of the person match, so at most three pairs result, two of them
      // labelled "Element".
      if (contrMaster.Element != null && contrLocal.Element != null)
      {
        guids.Add(new RelatedGuidPairs(new Pair<Guid, Guid>(contrMaster.Element.Id.GuidId,
          contrLocal.Element.Id.GuidId), "Element"));
      }

      return result;
    } //GetRelatedGuidsPairs

    #endregion Pobieranie listy powiązanych Guidów
    
    /// <summary>
    /// Adapts SaveContractor to an IIdentifiable argument; anything that is not an IContractor
    /// gives a validation error and nothing is saved.
    /// </summary>
    private static IResult _SaveContractor(IIdentifiable contr)
    {
      var result= EVRIVIKParamsValidator.Validate
        (FContractorsResource.SavingContractor,
         new CParamValidator("contr", contr, contr is IContractor));

      if (result.Success)
        result.Check(SaveContractor(contr as IContractor));

      return result;
    }

    #region Funkcje pomocnicze do DAL

    /// <summary>
    /// Returns the Contractors table of a fresh DSSubjects plus joins to the main element, the
    /// contact and the contact's main post office address. The address join hangs off the Contacts
    /// table, which is reached only through the contact join. Unlike the other helpers, it takes no
    /// state lock.
    /// </summary>
    private static IResult GetTableAndJoinCriteria
      (out DataTable dt, out IJoinCriteria[] joinCrit)
    {
      var result= CDefs.New ("GetTableAndJoinCriteria");
      dt = null;
      joinCrit = null;

      try
      {
        var tables = new DSSubjects();

        dt = tables.Contractors;
        joinCrit = new IJoinCriteria[]
          {
            new CJoinCriteria(tables.Contractors.MainElementColumn, tables.Elements.GuidColumn, SSJoinType.LeftInner),
            new CJoinCriteria(tables.Contractors.ContactGuidColumn, tables.Contacts.GuidColumn, SSJoinType.LeftOuter),
            new CJoinCriteria(tables.Contacts.MainPostOfficeAddressColumn, tables.PostOfficeAddresses.GuidColumn, SSJoinType.LeftOuter),
          };
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }


      return result;
    }

    /// <summary>
    /// Maps column names to display labels. Dictionary.Add throws on a repeated key; that exception
    /// would be recorded and the out dictionary left partly filled.
    /// </summary>
    private static IResult GetConflictColumns(out Dictionary<string, string> columns)
    {
      var result = CDefs.New("GetConflictColumns");

      columns= new Dictionary<string,string>();

      try
      {
        using (FApplication.AcquireStateLockIf (ApplicationState.FirmLoggedOn))
        {
          columns.Add("Shortcut"       , "Skrót kontrahenta");
          columns.Add("Name"           , "Nazwa kontrahenta");
          columns.Add("Active"         , "Kontrahent aktywny");
          columns.Add("NIP"            , "NIP kontrahenta");
          columns.Add("NIP_UE"         , "NIP_UE kontrahenta");
          columns.Add("PESEL"          , "PESEL kontrahenta");
          columns.Add("REGON"          , "REGON kontrahenta");
          columns.Add("Note"           , "Notatka");
          columns.Add("ElementsCon_Active", "Aktywność elementu kontrahenta");
          columns.Add("ElementsCon_AccountNo", "Numer konta elementu kontrahenta");
          columns.Add("ElementsCon_Shortcut", "Skrót elementu kontrahenta");
          columns.Add("ElementsCon_Title", "Tytuł elementu kontrahenta");
          columns.Add("PostOfficeAddressesCon_Place", "Miejscowość adresu kontrahenta");
          columns.Add("PostOfficeAddressesCon_PostCode", "Kod pocztowy adresu kontrahenta");
        }
      }
      catch(Exception exc)
      {
        result.Add(exc);
      }


      return result;
    }
    #endregion Funkcje pomocnicze do DAL

    #region CriterionCondition

    /// <summary>
    /// Tłumaczy warunki Criteria na warunki DAL.
    /// </summary>
    /// <param name="critCondition"> Kryterium do tłumaczenia. </param>
    /// <param name="dalCondition"> Zwracany warunek DAL. </param>
    /// <param name="tables"> Słownik tabel fasady. </param>
    /// <param name="withNested"> Czy uwzględniać powiązania zagłębione. </param>
    public static IResult TranslateCondition(CriterionCondition critCondition, out CCondition dalCondition, ContractorDataTables tables, bool withNested)
    {
      // Requires both critCondition and tables; a validation failure returns with dalCondition
      // null.
      var result = EVRIVIKParamsValidator.Validate("FContractors.TranslateConditions",
        new CParamValidator("critCondition", critCondition), 
        new CParamValidator("tables", tables));

      dalCondition = null;

      if (!result)
        return result;

      try
      {
        using (FApplication.AcquireStateLockIf (ApplicationState.FirmLoggedOn))
        {
          // A null FieldName becomes empty, which the split below turns into zero parts, so such a
          // condition is handled as a pure group of nested conditions.
          var string_fieldName = String.Empty;

          if (critCondition.FieldName != null)
            string_fieldName = critCondition.FieldName;
          
          // "Active" is redirected to the element's Active column and goes through the Element
          // branch. "Id.GuidId" becomes the single-part "Guid" column of Contractors.
          if (string_fieldName == "Active")
            string_fieldName = "Element.Active";
          else if (string_fieldName == "Id.GuidId")
            string_fieldName = "Guid";


          // The limit of 2 keeps everything after the first dot together. "Element.Shortcut"
          // yields "Element" and "Shortcut", and deeper paths pass their remainder on intact.
          var fieldNameParts = string_fieldName.Split(new[] { '.' }, 2, StringSplitOptions.RemoveEmptyEntries);

          if (fieldNameParts.Length == 0) // only complex condition
          {
            // Only a call with withNested builds the group. Children are always translated with
            // withNested true, and a group left unbuilt falls through to the null-condition error
            // below.
            if (withNested && critCondition.Conditions != null && critCondition.Conditions.Count > 0)
            {
              dalCondition = new CCondition(critCondition.Logic);

              foreach (var rc in critCondition.Conditions) // przejdź po zagłębionych powiązaniach
              {
                CCondition nestedCond;

                if (!result.Check(TranslateCondition(rc, out nestedCond, tables, true)))
                  return result;

                dalCondition.Conditions.Add(nestedCond);
              }
            }
          }
          else if (fieldNameParts.Length == 1) // proste pole
          {
            // A single part must name a Contractors column; otherwise dalCondition stays null and
            // the error below is added.
            string_fieldName = GetColumnNameForCriteriaField(fieldNameParts[0]);

            if (tables.Contractors.Columns.Contains(string_fieldName))
            {
              DataColumn column = tables.Contractors.Columns[string_fieldName];

              // NIP and NIP_UE compare with spaces and hyphens removed on both sides: the column
              // through two nested Replace expressions and the value in code. For example, "12-34
              // 5" matches a stored "12345". A non-string or empty value is passed on unchanged.
              if (column == tables.Contractors.NIPColumn || column == tables.Contractors.NIP_UEColumn)
              {
                var value = critCondition.DALValue as string;

                if (!String.IsNullOrEmpty(value))
                  value = value.Replace(" ", "").Replace("-", "");

                dalCondition = new CCondition(
                  critCondition.Logic,
                  new CExpression(new CExpression(column, ExpressionType.Replace, " ", ""), ExpressionType.Replace, "-", ""),
                  column, critCondition.DALOperator, !String.IsNullOrEmpty(value) ? value : critCondition.DALValue);
              }
              else
              {
                dalCondition = new CCondition(critCondition.Logic, column, critCondition.DALOperator, critCondition.DALValue);
              }
            }
          }
          else if (fieldNameParts.Length == 2) // pole powiązane
          {
            // A condition built from the original carries the remainder of the path as its field
            // name, for the related facade to translate.
            CriterionCondition nestedRC= new CriterionCondition(critCondition);
            nestedRC.FieldName = fieldNameParts[1];

            switch (fieldNameParts[0])
            {
              case "Element":
                {
                  // The Elements table is created once in tables so the join can use its
                  // GuidColumn. The translation itself runs against separate ElementDataTables
                  // with nesting off.
                  if (tables.Elements == null)
                    tables.Elements = new Lorvomex.Common.StructTree.Struct.DataSetStruct.ElementsDataTable();

                  var elemTables = new Lorvomex.Common.StructTree.Struct.FElements.ElementDataTables();

                  if (!result.Check(Lorvomex.Common.StructTree.Struct.FElements.TranslateCondition(nestedRC, out dalCondition, elemTables, false)))
                    return result;

                  // At most one join is recorded per prefix. IsNull conditions add none, though a
                  // join added by an earlier condition stays.
                  if (!tables.Joins.ContainsKey(fieldNameParts[0]) && nestedRC.DALOperator != SSOperationType.IsNull)
                    tables.Joins.Add(fieldNameParts[0], new CJoinCriteria(tables.Contractors.MainElementColumn, tables.Elements.GuidColumn, SSJoinType.LeftOuter));
                }
                break;
              case "Contact":
                {
                  // Contact fields are translated by FContacts against tables.Contact, and a join
                  // from the contractor's contact GUID is recorded once.
                  if (!result.Check(FContacts.TranslateCondition(nestedRC, out dalCondition, tables.Contact, false)))
                    return result;

                  if (!tables.Joins.ContainsKey(fieldNameParts[0]) && nestedRC.DALOperator != SSOperationType.IsNull)
                    tables.Joins.Add(fieldNameParts[0], new CJoinCriteria(tables.Contractors.ContactGuidColumn, tables.Contact.Contacts.GuidColumn, SSJoinType.LeftOuter));
                }
                break;
              // BankingInfo is accepted but produces no condition, so it ends in the error below,
              // as an unknown prefix does.
              case "BankingInfo":
                break;
            }
          }

          // Any branch that leaves dalCondition null turns into a DALException, naming the field
          // when there is one.
          if (dalCondition == null)
          {
            if (critCondition.FieldName != null)
              result.Add(new DALException("Nie udało się utworzyć warunku DAL dla pola {0}", critCondition.FieldName));
            else
              result.Add(new DALException("Nie udało się utworzyć warunku DAL"));
          }
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }

      return result;
    }

    #endregion CriterionCondition

    #endregion Części obsługi CriterionCondition

    #region Compare

    /// <summary>
    /// Requires both contractors. The same reference counts as equal at once; otherwise equality
    /// means CompareTo returns 0. The out value stays false on a validation error or an exception.
    /// </summary>
    public static IResult CompareContractors(IContractor contractor1, IContractor contractor2, out bool result)
    {
      result = false;

      var cres = EVRIVIKParamsValidator.Validate
        ("FContractors.CompareContractors",
         new CParamValidator("contractor1", contractor1),
         new CParamValidator("contractor2", contractor2)
        );

      if (cres.Error)
        return cres;

      try
      {
        using (FApplication.AcquireStateLockIf (ApplicationState.FirmLoggedOn))
        {
          if (contractor1 == contractor2)
            result = true;
          else
            result = (contractor1.CompareTo(contractor2) == 0);
        }
      }
      catch(Exception exc)
      {
        cres.Add(exc);
      }

      return cres;
    }
    #endregion Compare

    #endregion Części fasady X-code
  } //class FContractors
} //namespace Lorvomex.Common.Subjects.Contractors
