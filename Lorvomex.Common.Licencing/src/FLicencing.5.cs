/*
 * Reads, checks, saves, activates and reports licences held in the licence table, routing every
 * query through _GetLicences and every write through the save command of the data layer. Public
 * entry points first validate their arguments and Initialized(), then delegate, so a failing step
 * returns its accumulated result early. All saves funnel into the list overload of SaveLicences,
 * which opens an InternalOperationScope and a TransScope and only then calls _SaveLicence per
 * licence; _SaveLicence refuses to run outside that scope. After a successful batch the product
 * line of the database is raised, rows of lines that cannot work with it are hidden, and modules
 * and LicenceChanged listeners are notified.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Resources;
using Lorvomex.Common.Users;

namespace Lorvomex.Common.Licencing
{
  /// <summary>
  /// Metody operujące licencjami
  /// </summary>
  public static partial class FLicencing
  {
    /// <summary>
    /// Reads licences matching the extra conditions with no row limit, since -1 fails the
    /// rowsToRead &gt; 0 test.
    /// </summary>
    static IResult _GetLicences( DSLicencing.LicencesDataTable table, params ICondition[] xtraConditions )
    {
      return _GetLicences( table, -1, xtraConditions );
    }

    /// <summary>
    /// Fills table with rows matching xtraConditions; a rowsToRead of zero or less leaves
    /// RowsToRetrieve unset, while e.g. 5 caps the read at 5 rows.
    /// </summary>
    static IResult _GetLicences( DSLicencing.LicencesDataTable table, int rowsToRead, params ICondition[] xtraConditions )
    {
      var result = new CResult( LResources._GetLicences );

      // The lock is taken and held for the whole query, and released by the using block even if
      // the command throws.
      using ( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
      {
        CDALRequest request = new CDALRequest( table, xtraConditions );
        if ( rowsToRead > 0 )
        {
          request.RowsToRetrieve = rowsToRead;
        }

        result.Check( DALFExec.ExecuteCmd( request ) );
      }

      return result;
    }


    /// <summary>
    /// Sprawdza możliwość utworzenia nowej licencji
    /// </summary>
    /// <returns></returns>
    public static IResult CanAddLicence()
    {
      // Returns the Initialized failure as is; only an initialized module goes on to the firm data
      // check, whose result is returned directly.
      var result = new CResult( "CanAddLicence" );
      result.Check( Initialized() );
      if ( !result.Success )
      {
        return result;
      }

      return FSecure.CheckFirmData( "Utworzenie nowej licencji nie jest możliwe." ); 
    }

    /// <summary>
    /// Weryfikacja repetycyjności prefiksu (pierwsze 6 cyfr)
    /// </summary>
    /// <param name="lic">wszystkie dane z formularza, zwłaszcza ID</param>
    /// <returns></returns>
    public static IResult VerifyPrefixIdentity( ILicence lic )
    {
      // lic is checked before lic.ID so that the second check never dereferences a null licence.
      var result = EVRIVIKParamsValidator.Validate( LResources.SaveLicence, new CParamValidator( "lic", lic ) );
      if ( !result.Success )
      {
        return result;
      }
      result = EVRIVIKParamsValidator.Validate( LResources.SaveLicence, new CParamValidator( "lic.ID", lic.ID ) );
      if ( !result.Success )
      {
        return result;
      }

      result.Check( Initialized() );
      if ( !result.Success )
      {
        return result;
      }

      try
      {
        // The prefix is everything before the first dash, e.g. "AB12-XY-9" gives "AB12"; a number
        // without a dash makes Substring throw, and the catch below turns that into a result
        // error.
        var prefix = lic.LicenceNumber.Substring( 0, lic.LicenceNumber.IndexOf( '-' ) );

        var t = new DSLicencing.LicencesDataTable();
        // Looks for any other licence, that is one with a different Guid, whose number starts with
        // the same prefix; the licence being edited never matches itself.
        result.Check( _GetLicences( t,
                                    new CCondition( t.LicenceNumberColumn, SSOperationType.Like, prefix + "%" ),
                                    new CCondition( t.GuidColumn, SSOperationType.NotEqual, lic.ID.GuidId ) ) );

        if ( !result.Success )
        {
          return result;
        }

        // One matching row is enough to report the prefix as duplicated.
        if ( t.Count > 0 )
        {
          result.Add( new LicencePrefixDuplicatedException( prefix ) );
          return result;
        }
      }
      catch ( Exception e )
      {
        result.Add( e );
      }

      return result;
    }

    /// <summary>
    /// Weryfikuje prefiksy z listy i zwraca te, które już istnieją w licencjach na FV
    /// </summary>
    /// <param name="prefixes"></param>
    /// <param name="existing"></param>
    /// <returns></returns>
    public static IResult FindExistingPrefixes( IEnumerable<string> prefixes, out List<string> existing )
    {
      // existing is assigned before any early return, so callers always receive a list, empty on
      // failure.
      existing = new List<string>();
      var result = EVRIVIKParamsValidator.Validate("Weryfikacja, które z zadanych prefiksów licencji należą do licencji zapisanych w bazie"
                                               , new CParamValidator("prefixes", prefixes));
      if ( !result.Success )
      {
        return result;
      }

      result.Check( Initialized() );
      if ( !result.Success )
      {
        return result;
      }

      try
      {
        var t = new DSLicencing.LicencesDataTable();
        var conditions = new List<ICondition>();
        // Null and empty prefixes are skipped, and each remaining prefix becomes an OR-joined LIKE
        // condition, so "AB12" and "CD34" match numbers beginning with either.
        foreach ( var prefix in prefixes.Where( prefix => !string.IsNullOrEmpty( prefix ) ) )
        {
          conditions.Add( new CCondition( SSLogic.Or, t.LicenceNumberColumn, SSOperationType.Like, prefix + "%" ) );
        }

        if ( result.Check( _GetLicences( t, conditions.ToArray() ) ).Error )
        {
          return result;
        }

        // The prefix of each found row is recomputed by building a CLicence from its stored number
        // and activation code rather than taken from the query strings.
        var exists = t.Select( s =>
                  {
                    CLicence lic = new CLicence( s.LicenceNumber, s.ActivationCode, false, false );
                    return lic.Prefix;
                  });

        existing.AddRange( exists );

      }
      catch ( Exception e )
      {
        result.Add( e );
      }

      return result;
    }

    /// <summary>
    /// Zapisanie licencji
    /// </summary>
    /// <param name="lic"> licencja</param>
    /// <returns></returns>
    public static IResult SaveLicence( ILicence lic )
    {
      // Single-licence save with cancel exceptions added and module refresh kept; it still goes
      // through the batch path.
      return SaveLicence( lic, true, false );
    }


    /// <summary>
    /// Zapisanie licencji
    /// </summary>
    /// <param name="lic">licencja</param>
    /// <param name="addCancelExceptions">special case: zostaw na kolekcji obiektów anulowania zapisu</param>
    /// <param name="skip_RefreshLicenceInRegisteredModules">rezygnacja z odświeżania przez moduły - ponieważ wiele odświeżeń jest szkodliwe, a można zrobić raz</param>
    /// <returns></returns>
    public static IResult SaveLicence( ILicence lic, bool addCancelExceptions, bool skip_RefreshLicenceInRegisteredModules )
    {
      List< string > tmp;
      // Wraps the licence in a one-element list because _SaveLicence only runs inside the scope
      // opened by the batch overload; the saved prefixes are discarded.
      return SaveLicences( new List< ILicence > { lic }, addCancelExceptions, skip_RefreshLicenceInRegisteredModules, null, out tmp );
    }

    /// <summary>
    /// Zapis wielu Licencji w zadanym pakiecie
    /// </summary>
    /// <param name="licences">licencje do zapisania</param>
    /// <param name="scope"></param>
    /// <returns></returns>
    public static IResult SaveLicences( List<ILicence> licences, OperationProgressScope scope )
    {
      List< string > tmp;
      // Saves with the same defaults as the single-licence overload, reporting progress to scope
      // when it is not null.
      return SaveLicences( licences, true, false, scope, out tmp );
    }

    /// <summary>
    /// Zapisuje wiele licencj podanych w postaci tekstu
    /// </summary>
    /// <param name="strLicences">tekst z wieloma licencjami</param>
    /// <returns></returns>
    public static IResult SaveLicences( string strLicences )
    {
      var result = new CResult( "Zapis wielu licencji zawartych w zadanym tekście" );
      // A null or empty text yields the fresh result without parsing anything.
      if ( string.IsNullOrEmpty( strLicences ) )
      {
        return result;
      }

      try
      {
        List< ILicence > licences;
        result.CheckAndVerify( GetLicencesFromString( strLicences, out licences ) );
        // When the text parses into no licences the parse result is returned; otherwise the result
        // of the save is returned.
        return licences.Count > 0 ? SaveLicences( licences, null ) : result;
      }
      catch ( Exception e )
      {
        result.Add( e );
      }
      return result;
    }

    /// <summary>
    /// Zapisanie Licencji
    /// </summary>
    /// <param name="licences">licencje do zapisania</param>
    /// <param name="addCancelExceptions">special case - dodaj wyjątek licencji przerwania zapisu</param>
    /// <param name="skip_RefreshLicenceInRegisteredModules">rezygnacja odświeżania przez moduły - ponieważ wiele odświeżeń jest szkodliwe, a można zrobić raz</param>
    /// <param name="scope"></param>
    /// <param name="savedPrefixes"></param>
    /// <returns></returns>
    public static IResult SaveLicences( List< ILicence > licences, bool addCancelExceptions, bool skip_RefreshLicenceInRegisteredModules, OperationProgressScope scope, out List< string > savedPrefixes )
    {
      // savedPrefixes is set first so the out list exists on every return path.
      savedPrefixes = new List< string >();

      var result = EVRIVIKParamsValidator.Validate( LResources.SaveLicence, new CParamValidator( "licences", licences ) );
      if ( !result.Success )
      {
        return result;
      }

      // An empty list returns the successful validation result without touching the database.
      if ( licences.Count == 0 )
      {
        return result;
      }

      if ( result.Check( Initialized() ).Error )
      {
        return result;
      }


      // The whole batch is validated and accepted before any write, so one bad licence stops the
      // batch before the transaction starts.
      if ( result.Check( _ValidateLicences( licences ) ).Error )
      {
        return result;
      }

      if ( result.Check( CanAcceptLicences( licences ) ).Error )
      {
        return result;
      }

      // The shadow check runs only when Service is false; a failure stops the batch.
      if ( !Service ) {
        result.Check(_CheckLicencesShadow());
        if ( !result.Success ) return result;
      }


      List< Tuple<DataChangeType, LicenceOperationType, ILicence > > changed = new List< Tuple< DataChangeType, LicenceOperationType, ILicence > >();
      int cnt = 0;
      // InternalOperationScope.SaveManyLicences must be active while _SaveLicence runs, otherwise
      // _SaveLicence throws.
      using ( new InternalOperationScope( InternalOperationScope.SaveManyLicences ) )
      {
        using ( TransScope tscope = new TransScope() )
        {
          try
          {
            // Starts at Unknown and is raised to the highest product line among successfully saved
            // licences.
            SageProductLine sageProductLine = SageProductLine.Unknown;


            foreach ( ILicence lic in licences )
            {
              // Null entries in the list are skipped silently.
              if ( lic != null )
              {
                CResult resultLicence = new CResult( "Zapis licencji" );
                try
                {
                  // Duplicate prefixes are compared on the first six characters upper-cased, e.g.
                  // "ab12-x..." and "AB12-X..." both give "AB12-X"; the later licence is skipped
                  // with a warning. A number shorter than six characters throws here and is
                  // recorded by the catch below.
                  if ( savedPrefixes.Contains( lic.LicenceNumber.ToUpper().Substring( 0, 6 ) ) )
                  {
                    result.Add( new LicencingValidationWarning( string.Format( "Licencja o numerze {0} została pominięta gdyż inna o tym samym prefiksie została już zapisana", lic.LicenceNumber ) ) );
                    continue;
                  }

                  DataChangeType changeType;
                  LicenceOperationType licenceOperationType;
                  resultLicence.Check( _SaveLicence( lic, addCancelExceptions,  out changeType, out licenceOperationType ) );
                  if ( scope != null )
                  {
                    // Progress is reported once per attempted licence, failed or not, with a
                    // running count starting at 1.
                    scope.End( ++cnt, resultLicence );
                  }

                  // Successful saves are recorded for notification and duplicate checks only when
                  // no company synchronization is running.
                  if ( resultLicence.Success&& !InternalOperationScope.IsActive( InternalOperationScope.SynchroLicencesWithCompany ) )
                  {
                    changed.Add( new Tuple< DataChangeType, LicenceOperationType, ILicence >( changeType, licenceOperationType, lic ) );
                    savedPrefixes.Add( lic.LicenceNumber.ToUpper().Substring( 0, 6 ) );

                    SageProductLine licenceSageProductLine = GetSageProductLineFromLicence( lic );
                    // Relies on the product line values being ordered, keeping the largest one
                    // seen.
                    if ( sageProductLine < licenceSageProductLine )
                    {
                      sageProductLine = licenceSageProductLine;
                    }
                  }
                  // The first failed licence ends the method inside the transaction, which is then
                  // left uncompleted, so earlier licences of the batch are not committed.
                  if ( result.Check( resultLicence ).Error )
                  {
                    return result;
                  }

                }
                catch ( Exception e )
                {
                  // An exception for one licence is recorded but the loop continues with the next
                  // one.
                  result.Add( e );
                }
              }
            }

            //Synchronizacja typów firmy i linii produktów
            if ( !InternalOperationScope.IsActive( InternalOperationScope.SynchroLicencesWithCompany ) )
            {
              if ( result.Success )
              {
                // The database is marked with the product line only when every step so far
                // succeeded.
                MarkDatabaseWithSageProductLine( sageProductLine );
              }

              DSLicencing.LicencesDataTable table = new DSLicencing.LicencesDataTable();
              // Re-reads all rows whose numbers start with any saved prefix, so the product line
              // check sees the stored state, including rows hidden earlier.
              if ( result.Check( _GetLicences( table, savedPrefixes.Select( s => new CCondition( table.LicenceNumberColumn, SSOperationType.Like, s + "%" ) ).ToArray() ) ).Error )
              {
                return result;
              }

              foreach ( DSLicencing.LicencesRow row in table )
              {
                if ( row.Visible )
                {
                  ILicence lic = null;
                  if ( result.Check( _MakeFromRow( row, true, out lic ) ).Error ) {return result;}

                  // Visible rows whose product line cannot work with the batch's line are hidden,
                  // and the change is queued as a modification for notification.
                  if ( !GetSageProductLineFromLicence( lic ).CanWorkWith( sageProductLine ) )
                  {
                    row.Visible = false;
                    changed.Add( new Tuple< DataChangeType, LicenceOperationType, ILicence>( DataChangeType.Modify, LicenceOperationType.Empty, lic ) );
                  }
                }
              }

              // The save command is sent only when hiding actually changed at least one row.
              DataTable dataTable = table.GetChanges();
              if ( dataTable != null && dataTable.Rows.Count > 0 )
              {
                result.Add( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandSave", table ) ) );
              }

            }

            result.Add( _CreateLicencesShadow() );

            // The transaction is completed only when the whole batch, shadow creation included,
            // succeeded.
            if ( result.Success )
            {
              tscope.Complete();
            }
          }
          catch ( Exception e )
          {
            result.Add( e );
          }
        }

        // Notifications run after the transaction scope has ended and are skipped entirely during
        // UpdateLastAccess.
        if ( result.Success && !InternalOperationScope.IsActive( InternalOperationScope.UpdateLastAccess ) )
        {
          // Callers saving several batches can skip per-licence module refreshes and refresh once
          // themselves.
          if ( !skip_RefreshLicenceInRegisteredModules )
          {
            foreach ( Tuple< DataChangeType, LicenceOperationType, ILicence> item in changed )
            {
              result.Check( _RefreshLicenceInRegisteredModules( item.Item3 ) );
            }
          }

          // One event is raised per distinct pair of change and operation type, each carrying
          // every changed licence of that change type; e.g. pairs (Modify, Empty) and (Modify,
          // HardKeyFlag) raise two events, both listing all modified licences.
          foreach ( var it in changed.Select( it => new {ChangeType = it.Item1, OperationType = it.Item2}).Distinct())
          {
            result.Check( InvokeLicenceChanged( new LicenceChangedEventArgs( new List< ILicence >( changed.Where( x => x.Item1 == it.ChangeType ).Select( item => item.Item3 ) ), it.ChangeType, it.OperationType ) ) );
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Inserts or updates one licence row, reporting through the out parameters how it changed; it
    /// must only be called from the batch SaveLicences.
    /// </summary>
    static IResult _SaveLicence( ILicence lic, bool addCancelExceptions, out DataChangeType changeType, out LicenceOperationType licenceOperationType )
    {
      changeType = DataChangeType.Modify;
      licenceOperationType = LicenceOperationType.Empty;

      var result = EVRIVIKParamsValidator.Validate( LResources.SaveLicence, new CParamValidator( "lic", lic ) );
      if ( !result.Success )
      {
        return result;
      }
      result.Check( Initialized() );
      if ( !result.Success )
      {
        return result;
      }

      result.Check( _ValidateLicences( new[] { lic } ) );
      if ( !result.Success )
      {
        return result;
      }
      try
      {
        if ( !InternalOperationScope.IsActive( InternalOperationScope.SaveManyLicences ) )
        {
          throw new LicenceException( "Tak nie można zapisywac licencji. Tylko grupowo z metody SaveLicences" );
        }

        DSLicencing.LicencesDataTable t = new DSLicencing.LicencesDataTable();
        var conditions = new List< ICondition >();
        // Finds the existing row either by the licence identifier or, OR-joined, by any number
        // starting with the licence prefix.
        conditions.Add( DALMaker.MakeIdentifierCondition( lic.ID, t.IDColumn, t.GuidColumn ) );

        if ( InternalOperationScope.IsActive( InternalOperationScope.SaveManyLicences ) )
        {
          conditions.Add( new CCondition( SSLogic.Or, t.LicenceNumberColumn, SSOperationType.Like, lic.Prefix + "%" ) );
        }

        result.Check( _GetLicences( t, conditions.ToArray() ) );

        if ( !result.Success )
        {
          return result;
        }

        // b becomes true when an existing row's number or activation code differs from the
        // incoming licence, which selects the re-encoding branch below.
        DSLicencing.LicencesRow row = null;
        bool b = false;
        using( TransScope tscope = new TransScope() )
        {
          // No match means a new licence, otherwise the first matching row is modified.
          if ( t.Count == 0 )
          { //Utworzenie
            row = t.NewLicencesRow();

          }
          else
          { //modyfikacja
            row = t[ 0 ];
            changeType = DataChangeType.Modify;

            // A changed hard key is reported to listeners as the HardKeyFlag operation.
            if ( row.HardKey != lic.HardKey )
              licenceOperationType = LicenceOperationType.HardKeyFlag;

            b = row.LicenceNumber != lic.LicenceNumber || row.ActivationCode != lic.ActivationCode;
          }
          
          // Keeps the caller's Guid, or generates one when the identifier has none.
          row.Guid = lic.ID.GuidId != Guid.Empty ? lic.ID.GuidId : Guid.NewGuid();
          row.HardKey = lic.HardKey;
          row.Visible = lic.Visible;

          if (t.Count == 0)
          {
              if (row.Visible)
              {
                  // A licence requested as visible may still be hidden, and the decision is
                  // written back to both the row and the licence object.
                  row.Visible = lic.Visible = _LicenceCanBeVisible(lic);
              }
            row.LicenceNumber = lic.LicenceNumber;
            row.ActivationCode = lic.ActivationCode;

            CancelLicenceChangingEventArgs args = new CancelLicenceChangingEventArgs( lic, DataChangeType.Modify, LicenceOperationType.Empty );
            result.Check( CanChangeLicence( args, addCancelExceptions ) );
            // A listener can veto the new licence; the method then returns without saving or
            // completing its transaction.
            if ( args.Cancel )
            {
              return result;
            }

            // For "AB12-XY-9" the short prefix is "AB12", and its first three characters "AB1"
            // select the related visible licences below.
            string shortPrefix = lic.LicenceNumber.Substring( 0, lic.LicenceNumber.IndexOf( '-' ) );
            DSLicencing.LicencesDataTable tNoVisible = new DSLicencing.LicencesDataTable();
            if ( lic.Visible )
            {
              result.Check( _GetLicences( tNoVisible,
                                    new CCondition( tNoVisible.LicenceNumberColumn, SSOperationType.Like, shortPrefix.Substring( 0, 3 ) + "%" ),
                                    new CCondition( tNoVisible.VisibleColumn, true ) ) );

              if ( !result.Success )
              {
                return result;
              }

              if ( tNoVisible.Count > 0 )
              {
                // Every related visible licence whose number does not start with the new licence's
                // prefix is hidden, so the new one replaces it in view.
                foreach ( DSLicencing.LicencesRow noVisibleRow in tNoVisible.Rows )
                {
                  if ( !noVisibleRow.LicenceNumber.StartsWith( lic.Prefix ) )
                  {
                    noVisibleRow.Visible = false;
                  }
                }

                result.Add(
                  DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandSave", tNoVisible ) ) );
                if ( !result.Success )
                {
                  return result;
                }
              }
            }

            //sprawdzenie proste czy można uzyskać licencję, sprawdzenie czy istnieje już taki numer licencji i sprawdzanie 'prefiksu' s.BIGF-FV00A-xxxxxx i s.BLGF-FV00B-xxxxxx por. zwłaszcza tab 'Prefiksy licencji'
            result.Check( FSecure.AddLicence( lic ) );
            if ( !result.Success )
            {
              return result;
            }

            row.Licence = lic.Binary;

            t.AddLicencesRow( row );
            result.Add( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandSave", t ) ) );

            // Copies the row ID back to the licence after the save command has run, so the caller
            // sees the stored identifier.
            lic.ID.IntId = row.ID;
          }
          else
          {
            if ( b )
            {
              ILicence lic2 = null;
              // Rebuilds the stored licence from the row so the secure layer can re-encode it with
              // the new number and activation code.
              result.Check( _MakeFromRow( row, true,  out lic2 ) );
              if ( !result.Success )
              {
                return result;
              }

              result.Check( FSecure.ChangeLicence( lic2, lic.LicenceNumber, lic.ActivationCode ) );
              if ( !result.Success )
              {
                return result;
              }

              row.LicenceNumber = lic.LicenceNumber;
              row.ActivationCode = lic.ActivationCode;
              row.Licence = lic2.Binary;

              // wczytanie licencji z wyliczeniem niezbędnych właściwości
              result.Check( _MakeFromRow( row, true, out lic2 ) );
              if ( !result.Success )
              {
                return result;
              }

              if ( result.Check( AcceptLicenceSageProductLine( lic2, GetSageProductLineFromLicence( lic2 ) ) ).Error )
              {
                return result;
              }

              ( ( CLicence ) lic ).CopyFrom( lic2 );
            }
            else
            {
              // During internal operations, such as activation, or company synchronization the
              // incoming binary replaces the stored one even though number and code are unchanged.
              if (InternalOperationScope.IsActive(InternalOperationScope.InternalOperation)
                  || InternalOperationScope.IsActive(InternalOperationScope.SynchroLicencesWithCompany))
              {
                row.Licence = lic.Binary;
              }

              // odkodowanie licencji
              result.Check( _DecodeLicence( ( CLicence ) lic ) );
            }

            // The veto check runs for modifications too, before the row is written.
            CancelLicenceChangingEventArgs args = new CancelLicenceChangingEventArgs( lic, DataChangeType.Modify, LicenceOperationType.Empty );
            result.Check( CanChangeLicence( args, addCancelExceptions ) );
            if ( args.Cancel )
            {
              return result;
            }


            result.Add( DALFExec.ExecuteCmd( DALMaker.MakeRequest( "EVRIVIKReservedCommandSave", t ) ) );
          }

          if ( result.Success )
          {
            tscope.Complete();
          }
        }
      }
      catch ( Exception e )
      {
        result.Add( e );
      }

      return result;
    }

    /// <summary>
    /// Utworzenie nowej licencji serwisowej
    /// </summary>
    /// <param name="serviceLicence"> obiekt licencji serwisowej służący do zebrania danych wejściowych i zwrócenia danych wyjściowych</param>
    /// <returns></returns>
    static IResult _CreateServiceLicence( CServiceLicence serviceLicence )
    {
      // Builds and checks a service licence from the entered number and code, and on success
      // returns the checked licence through serviceLicence.Licence.
      var result = EVRIVIKParamsValidator.Validate( "_CreateServiceLicence", new CParamValidator( "serviceLicence", serviceLicence ) );
      if ( !result.Success )
      {
        return result;
      }
      result.Check( Initialized() );
      if ( !result.Success )
      {
        return result;
      }

      //prosta weryfikacja
      CLicence lic = new CLicence( serviceLicence.LicenceNumber, serviceLicence.ActiveCode, true, false );

      result.Check( _ValidateLicences( new[] { lic } ) );
      if ( !result.Success )
      {
        return result;
      }

      try
      {
        result.Check( FSecure.AddLicence( lic ) );
        if ( !result.Success )
        {
          return result;
        }

        // A missing hard key settings warning is escalated to an error, because a service licence
        // cannot do without those settings.
        if ( result.HasWarnings( true, typeof( LicenceHKSettingsNotExistsWarning ) ) )
        {
          result.Add(
            new LicenceException(
              string.Format( "Ustawienie klucza sprzętowego nie istnieją, a są konieczne dla licencji serwisowej {0}",
                             lic.LicenceNumber ) ) );
        }
        // The licence is assigned even when that warning was escalated, so callers must inspect
        // the result.
        serviceLicence.Licence = lic;
      }
      catch ( Exception e )
      {
        result.Add( e );
      }
      return result;
    }


    /// <summary>
    /// Weryfikacja zadanej licencji - na twardo i nie tylko
    /// </summary>
    /// <param name="lic">licencja</param>
    /// <returns></returns>
    public static IResult ValidateLicence( ILicence lic )
    {
      // Checks the single licence for null, then reuses the batch validation on a one-element
      // array.
      var result = EVRIVIKParamsValidator.Validate( LResources.SaveLicence, new CParamValidator( "lic", lic ) );
      if ( !result.Success )
      {
        return result;
      }

      return ValidateLicences( new[] { lic } );
    }

    /// <summary>
    /// Weryfikacja poprawności licencji
    /// </summary>
    /// <param name="licences">licencje do weryfikacji</param>
    /// <returns></returns>
    public static IResult ValidateLicences( IEnumerable< ILicence> licences )
    {
      // Validates the collection argument and initialization before the internal validation.
      CResult result = EVRIVIKParamsValidator.Validate( "Weryfikacja poprawności grupy licencji", new CParamValidator( "licences", licences ) );
      if ( !result.Success )
      {
        return result;
      }

      result.Check(Initialized());
      if (!result.Success)
      {
        return result;
      }

      return _ValidateLicences( licences );
    }

    /// <summary>
    /// Aktywacja licencji za pomocą kodu aktywacyjnego
    /// </summary>
    /// <param name="licence">licencja na której dokonujemy aktywacji</param>
    /// <param name="activationCode">kod akstywacji</param>
    /// <returns></returns>
    public static IResult ActivateLicence( CLicence licence, string activationCode )
    {
      var result = EVRIVIKParamsValidator.Validate( LResources.ActivateLicences, new CParamValidator( "licence", licence ), new CParamValidator( "activationCode", activationCode, "" ) );
      if ( !result.Success )
      {
        return result;
      }

      result.Check( Initialized() ); 
      if ( !result.Success )
      {
        return result;
      }

      try
      {
        // Activation is tried first on a separate CLicence built from the licence, so the caller's
        // object stays unchanged if it fails.
        CLicence lic = new CLicence(licence);
        if ( result.Check( FSecure.DecodeLicence( lic ) ).Error )
        {
          return result;
        }

        // The product line is read before activation to ensure the activation code does not move
        // the licence to another line.
        var productLineFromLicenceKey = GetSageProductLineFromLicence(licence);

        if (result.Add(FSecure.ActivateLicence(lic, activationCode)).Error)
        {
          return result;
        }

        if ( result.Check(FSecure.DecodeLicence(lic)).Error )
        {
          return result;
        }

        SageProductLine productLineFromLicenceKey2 = GetSageProductLineFromLicence(lic);
        // A mismatch adds an error, which blocks activating and saving the caller's licence below.
        if ( productLineFromLicenceKey != productLineFromLicenceKey2 )
        {
          result.Add(new LicenceException(string.Format("Licencja {0} w linii '{1}' może być aktywowana kodem tylko w tej samej linii", licence.LicenceNumber, productLineFromLicenceKey)));
        }

        if ( result.Success )
        {
          // Only after the trial succeeded is the caller's licence activated and saved; the
          // InternalOperation scope makes _SaveLicence store the new binary even though number and
          // code are unchanged.
          if ( result.Add( FSecure.ActivateLicence( licence, activationCode ) ).Error )
          {
            return result;
          }

          using (new InternalOperationScope(InternalOperationScope.InternalOperation))
          {
            result.Add(SaveLicence(licence));
          }
        }
      }

      catch ( Exception e )
      {
        result.Add( e );
      }

      return result;
    }

    /// <summary>
    /// Wysyłka danych firmy do serwisu producenta
    /// </summary>
    /// <param name="licence">licencja na podstawie której dostajemy się do danych firmy</param> 
    /// <returns></returns>
    public static IResult SendFirmToSAGE( ILicence licence )
    {
      // Stays empty when no module code is a prefix of the licence prefix.
      string appName = string.Empty;
      var result = EVRIVIKParamsValidator.Validate( LResources.SendFirmToSAGE, new CParamValidator( "licence", licence ) );
      if ( !result.Success )
      {
        return result;
      }

      result.Check( Initialized() );
      if ( !result.Success )
      {
        return result;
      }

      try
      {
        IList<IModuleDataBaseVersion> moduleDataBaseVersions = null;
        if ( !result.Check( FModulesVersions.GetModulesVersions( out moduleDataBaseVersions ) ).Success ) 
        { return result; }

        // The first module whose Code starts the licence prefix supplies the application name,
        // e.g. code "AB" matches prefix "AB12".
        foreach (var m in moduleDataBaseVersions)
          if (licence.Prefix.StartsWith(m.Code))
          {
            appName = FResources.GetModuleNameWithProductLine(m.Name);
            break;
          }
      }
      catch ( Exception e )
      {
        result.Add( e );
        // A failure during the lookup returns without sending anything.
        return result;
      }
      return SendFirmToSAGE( licence, appName );
    }

    /// <summary>
    /// Wysłanie informacji o awarii
    /// </summary>
    /// <param name="licence">licencja, w której wystapiła awaria (opcjonalnie)</param>
    /// <param name="appName">nazwa modułu, z którego wysłano informację</param>
    /// <returns></returns>
    public static IResult SendProblemToSAGE(ILicence licence = null, string appName = null)
    {
      var result = new CResult("SendProblemToSAGE");
      // With a licence given, a matching module's name replaces any appName passed in; without a
      // licence, appName is passed on unchanged.
      if (licence != null)
      {
        IList<IModuleDataBaseVersion> moduleDataBaseVersions = null;
        result.CheckAndVerify(FModulesVersions.GetModulesVersions(out moduleDataBaseVersions));

        foreach (var m in moduleDataBaseVersions)
          if (licence.Prefix.StartsWith(m.Code))
          {
            appName = FResources.GetModuleNameWithProductLine(m.Name);
            break;
          }
      }
      result.Check(FSecure.SendProblem(licence, appName));
      return result;
    }

    /// <summary>
    /// Wysyłka danych firmy i informacji aktualnej licencji do serwisu producenta
    /// </summary>
    /// <param name="licence">licencja, na podstawie której dostajemy się do danych firmy</param> 
    /// <param name="appName">nazwa aplikacji, wersji modułu lub innej informacji do przekazania do SAGE</param>
    /// <returns></returns>
    public static IResult SendFirmToSAGE( ILicence licence, string appName )
    {
      var result = EVRIVIKParamsValidator.Validate( LResources.SendFirmToSAGE, new CParamValidator( "licence", licence ) );
      if ( !result.Success )
      {
        return result;
      }
      result.Check( Initialized() );
      if ( !result.Success )
      {
        return result;
      }

      try
      {
        CLicenceDecorate decorate;
        // The limits sent along come from the decorated licence, so nothing is sent when
        // decoration fails.
        if ( !result.Check( DecorateLicence( licence, out decorate ) ).Success ) 
        { return result; }

        result.Add( FSecure.SendToSAGE( licence, appName, decorate.Limits ) );
      }
      catch ( Exception e )
      {
        result.Add( e );
      }
      return result;
    }

    /// <summary>
    /// Próba odkodowania i załadowania licencji
    /// </summary>
    /// <param name="licence">licencja</param>
    /// <returns></returns>
    public static IResult TryLicence( CLicence licence )
    {
      // Tries the licence without loading it.
      return TryLicence( licence, false );
    }

    /// <summary>
    /// Próba odkodowania i załadowania licencji
    /// </summary>
    /// <param name="licence">licencja</param>
    /// <param name="load">także załadować licencję</param>
    /// <returns></returns>
    public static IResult TryLicence( CLicence licence, bool load )
    {
      CResult result = EVRIVIKParamsValidator.Validate( "TryDecode", new CParamValidator( "licence", licence ) );
      if ( !result.Success )
      {
        return result;
      }

      result.Check(Initialized());
      if (!result.Success)
      {
        return result;
      }

      try
      {
        result.Check( FSecure.TryLicence( licence, load ) );
        // The licence is decoded only when loading was requested and the try succeeded.
        if ( result.Success && load )
        {
          result.Check( FSecure.DecodeLicence( licence ) );
        }

      }
      catch ( Exception e )
      {
        result.Add( e );
      }
      return result;
    }
  }
}
