/*
 * Manages subject records for the current server session: reading, validating, adding, updating,
 * removing and replicating them, and exposing them to the criteria and conflict frameworks. A
 * subject row either refers to a person, a contractor or a contact, or carries its own name. The
 * static constructor hooks session opening, and each opened session then hooks entity registration
 * and firm log-on/log-off, where log-on runs Initialize. Per-session flags and SubjectChanged
 * handlers live in a CSessionData stored in the session under the class name. Public operations
 * call Initialize first, work under the firm-logged-on state lock, and raise SubjectChanged after
 * a successful add, modify or remove.
 */
using Lorvomex.Common.Defs;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.DAL;
using System.Transactions;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Application;
using Lorvomex.Common.Users;
using Lorvomex.Common.Subjects.Contacts;
using System;
using System.Text;
using System.Collections;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Subjects.Contractors;
using Lorvomex.Common.Conflicts;

namespace Lorvomex.Common.Subjects.Subjects
{
  public static class FSubjects
  {
    /// <summary>
    /// Cast to PermissionScopeOption for the scope that wraps the dependent module initializations
    /// and registrations in Initialize; the value is used as it stands.
    /// </summary>
    const int PERMISSION_INTERNAL = 184421118;
    
    /// <summary>
    /// Lazily creates the per-session state on first access and stores it in the current session,
    /// so every session has its own initialization flags and its own SubjectChanged handler list.
    /// </summary>
    static CSessionData SessionData
    {
      get
      {
        // typeof(...).Name gives the simple type name "FSubjects", which is the session key shared
        // by every access in this class.
        string key = typeof(Subjects.FSubjects).Name;
        CSessionData sd = FCommonServer.CurrentSession.GetData<CSessionData>(key);
        if( sd == null )
        {
          sd = new CSessionData();
          FCommonServer.CurrentSession[key] = sd;
        }
        return sd;
      }
    }

    /// <summary>
    /// Empty on purpose in effect: calling any static member forces the static constructor to run
    /// once, which subscribes to SessionOpened.
    /// </summary>
    public static void StaticConstruct()
    { }

    /// <summary>
    /// Runs once per application domain; from then on every opened session gets the per-session
    /// handlers added below.
    /// </summary>
    static FSubjects()
    {
      FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
    }

    /// <summary>
    /// Each new session adds these handlers to its own events. The events keep their handlers
    /// per session and skip a handler that is already there.
    /// </summary>
    static void FCommonServer_SessionOpened( object sender, SessionArgs e )
    {
      DALFRegistration.RegisterEntitiesEvent += DALFRegistration_RegisterEntitiesEvent;
      FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
      FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
    }

    /// <summary>
    /// Runs on firm log-on, so subject setup happens as soon as a firm is logged on; the Initialize
    /// result is wrapped in a new CResult.
    /// </summary>
    static IResult FApplication_FirmLoggedOn( object sender, EventArgs args )
    {
      return new CResult( Initialize() );
    }

    /// <summary>
    /// Runs on firm log-off and only clears the session's Initialized flag through Deinitialize.
    /// </summary>
    static IResult FApplication_FirmLoggedOff( object sender, EventArgs args )
    {
      return Deinitialize();
    }

    /// <summary>
    /// Registers the DSSubjects entities with the default registration and then a trigger
    /// configuration for the Subjects table built from four empty strings; both outcomes are merged
    /// into one result through Check.
    /// </summary>
    static IResult DALFRegistration_RegisterEntitiesEvent( DALFRegistration.RegisterEntitiesEventArgs e )
    {
      DSSubjects ds = new DSSubjects();
      CResult result = new CResult( DALFRegistration.RegisterEntitiesDefault( ds ) );
      result.Check( FDALPlugin.RegisterTriggerIODConfiguration( ds.Subjects.TableName, new TriggerIODConfiguration(string.Empty, string.Empty, string.Empty, string.Empty) ) );
      return result;
    }

    /// <summary>
    /// Idempotent per session: the first successful call does the full setup, later calls return at
    /// once because Initialized is set, and a failed setup leaves the flag clear so the next call
    /// tries again.
    /// </summary>
    public static IResult Initialize()
    {
      CResult result = EVRIVIKParamsValidator.Validate( FSubjectsResource.Initialize);
      // A call made while initialization is already running in this session returns at once with
      // the validation result, so a call reached from inside the work below does not recurse.
      if( result.Error || SessionData.Initializying ) return result;
      try
      {
        // The Initialized flag object doubles as the lock, and the flag is checked again inside it
        // so two threads that both passed the first test do not both run the setup.
        lock( SessionData.Initialized )
        {
          if( SessionData.Initialized ) return result;
          // Set before any work so the early return above catches nested calls; the finally block
          // clears it on every path, including exceptions.
          SessionData.Initializying.State = true;
          using( new PermissionScope( (PermissionScopeOption)PERMISSION_INTERNAL ) )
          {
            // Persons, contractors and contacts are initialized in that order as separate
            // statements, so all three run even if an earlier one fails; Check gathers every
            // failure into the result.
            result.Check( Persons.FPersons.Initialize() );
            result.Check( Contractors.FContractors.Initialize() );
            result.Check( Contacts.FContacts.Initialize() );
            // Registers a user-facing message for each of three foreign key constraint names so
            // that DAL exceptions naming these constraints can be reported with that text.
            UserInfosUtility.AddDALExceptionUserInfo( new DALExceptionUserInfo( "FK_Persons_Subjects", SubjectsResource.FK_Persons_SUbjects_UserInfo ) );
            UserInfosUtility.AddDALExceptionUserInfo( new DALExceptionUserInfo( "FK_Contacts_Subjects", SubjectsResource.FK_Contacts_Subjects_UserInfo ) );
            UserInfosUtility.AddDALExceptionUserInfo( new DALExceptionUserInfo( "FK_Contractors_Subjects", SubjectsResource.FK_Contractors_Subjects_UserInfo ) );

            // Registration with FCriteria and FConflicts under the name "Podmiot" happens only
            // when all three dependent initializations succeeded.
            if( result.Success )
            {              
              // Supplies the field list and the two similarity lookups that FCriteria calls for
              // subject criteria.
              result.Check( FCriteria.RegisterObject("Podmiot", typeof(CSubject),               
                               GetCriterionConditionFields, GetSimilarObjects, GetSimilarObjectsId)); 
              // Supplies the getter, saver, remover, table provider and conflict column provider;
              // the IIdentifiable-based _GetSubject and _SaveSubject overloads from the conflict
              // region match these delegate types.
              result.Check( FConflicts.RegisterObject("Podmiot", typeof(CSubject), _GetSubject,
                _SaveSubject, RemoveSubject, GetTableAndJoinCriteria, GetConflictColumns) );
            }
          }
          // Only a fully successful setup marks the session as initialized; otherwise the next
          // call repeats the whole sequence.
          if( result.Success )
            SessionData.Initialized.State = true;
        }
      }
      catch( System.Exception exc )
      {
        result.Add(exc);
      }
      finally
      {
        SessionData.Initializying.State = false;
      }
      return result;
    }

    /// <summary>
    /// Only clears the session's Initialized flag under the same lock used by Initialize, so the
    /// next Initialize call runs the whole setup again; a session that is not initialized is left
    /// as it is.
    /// </summary>
    public static IResult Deinitialize()
    {
      CResult result = EVRIVIKParamsValidator.Validate( FSubjectsResource.Deinitialize);
      if( result.Error ) return result;
      try
      {
        lock( SessionData.Initialized )
        {
          if( !SessionData.Initialized ) return result;
          if( result.Success )
            SessionData.Initialized.State = false;
        }
      }
      catch( System.Exception exc )
      {
        result.Add( exc );
      }
      return result;
    }

    /// <summary>
    /// Reads one subject with its person, contractor and contact by numeric id or Guid; a missing
    /// subject gives a SubjectNotFoundWarning with subject left null, not an error.
    /// </summary>
    public static IResult GetSubject(IIdentifier subjectId, out ISubject subject)
    {
      subject = null;
      CResult result = EVRIVIKParamsValidator.Validate(FSubjectsResource.GetSubject,
        new CParamValidator("subjectId", subjectId, null, CIdentifier.Empty));
      // A null or empty id stops here with an extra info line, before Initialize runs.
      if( !result ) { result.AddInfo( FSubjectsResource.STCParamsValidationError ); return result; }
      if( !result.Check( Initialize() ) ) return result;
      try
      {
        result.Check( _GetSubject( subjectId,out subject ) );
      }
      catch(System.Exception e)
      {
        result.Add( e );
      }
      return result;
    }

    /// <summary>
    /// Fills a fresh Subjects table with the rows matching the id on the Id or Guid column; no
    /// warning is added when nothing matches, so callers test the row count, as _SaveSubject does.
    /// </summary>
    static IResult _GetSubject( IIdentifier subjectId, out DSSubjects.SubjectsDataTable subjectsDt)
    {
      subjectsDt = new DSSubjects.SubjectsDataTable();
      return DALFExec.ExecuteCmd( new CDALRequest(subjectsDt,
        new ICondition[] {DALMaker.MakeIdentifierCondition(subjectId,subjectsDt.IdColumn, subjectsDt.GuidColumn) }));
    }

    /// <summary>
    /// Reads through the joined subject reader so the nested person, contractor and contact are
    /// filled in the same pass; if several rows match, the loop keeps the last one read.
    /// </summary>
    static IResult _GetSubject( IIdentifier subjectId, out ISubject subject )
    {
      subject = null;
      CResult result = EVRIVIKParamsValidator.Validate( FSubjectsResource.GetSubject,
      new CParamValidator("subjectId", subjectId, null, CIdentifier.Empty) );
      DALDataReader dr = null;
      try
      {
        DSSubjects.SubjectsDataTable subjectsDt = new DSSubjects.SubjectsDataTable();
        ICondition cond = DALMaker.MakeIdentifierCondition( subjectId, subjectsDt.IdColumn, subjectsDt.GuidColumn );
        result.Check( _GetSubjectsReader( out dr,cond ) );
        if( !result.Success )
          return result;
        int cnt = 0;
        CSubject s = null;
        while( dr.Read() )
        {
          s = new CSubject();
          // An empty column map is passed, so CSubject.Read gets no column name overrides.
          s.Read(dr,new Dictionary<string,string>());
          cnt++;
        }
        subject = s;
        // Not finding the subject is a warning plus an info message, which lets callers such as
        // GetSubject tell it apart from a read error.
        if( subject == null )
        {
          SubjectNotFoundWarning wrn = new SubjectNotFoundWarning( subjectId );
          result.Add( wrn );
          result.AddInfo( wrn.Message );
        }
      }
      catch(System.Exception exc)
      {
        result.Add(exc);
      }
      finally
      {
        // Runs on every path, including the early return after a failed reader request; the reader
        // is closed, and an exception from Dispose is discarded so it cannot replace the real
        // result.
        if( dr != null && !dr.IsClosed )
        {
          dr.Close();
          try{dr.Dispose();} catch(System.Exception){}
        }
      }
      // Any error, from the reader request or an exception, gets one general read-error info line.
      if( result.Error )
        result.AddInfo( FSubjectsResource.SubjectReadError );
      return result;
    }

    /// <summary>
    /// Returns every subject matching the conditions, with no row limit, extra joins or ordering;
    /// the DREnumerable wraps an open reader and has to be disposed after enumeration, as
    /// GetSimilarObjects does with its using block.
    /// </summary>
    public static IResult GetSubjects(out DREnumerable<CSubject> subjects,
      ICollection<ICondition> xtraConditions)
    {
      return _GetSubjects( out subjects, -1, null, xtraConditions, null );
    }

    /// <summary>
    /// subjects is non-null only when the request succeeded and produced a reader; on failure the
    /// caller gets null together with the failed result.
    /// </summary>
    static IResult _GetSubjects( out DREnumerable<CSubject> subjects,int maxCount,
      IEnumerable<IJoinCriteria> xtraJoins, IEnumerable<ICondition> xtraConditions, IEnumerable<IOrderedCol> xtraOrderedCols )
    {
      DALDataReader reader;
      IResult res = _GetSubjectsReader( out reader, maxCount,null, xtraJoins, xtraConditions, xtraOrderedCols );
      if( res.Success && reader != null )
      {
        subjects = new DREnumerable<CSubject>( reader);
        return res;
      }
      subjects = null;
      return res;
    }

    /// <summary>
    /// Convenience form that takes the conditions as a params array and applies no row limit.
    /// </summary>
    static IResult _GetSubjects(out DREnumerable<CSubject> subjects, params ICondition[] xtraConditions)
    {
      return _GetSubjects( out subjects, -1,null, xtraConditions,null );
    }



    /// <summary>
    /// Only builds an empty in-memory CSubject after Initialize succeeds; nothing is written, and
    /// ReplicateEx uses it as the factory for new objects.
    /// </summary>
    public static IResult NewSubject(out ISubject subject)
    {
      subject = null;
      IResult res = Initialize();
      if( res.Error )
        return res;

      CResult result = new CResult(FSubjectsResource.AddSubject );
      try
      {
        // The firm-logged-on state lock is held only while the object is created and released when
        // the using block ends.
        using( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
        {
          subject = new CSubject();
        }
      }
      catch(Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }

    /// <summary>
    /// Inserts one subject row inside a transaction scope: the contact is saved first so its id can
    /// be stored, while person and contractor are only referenced by their ids and are not saved
    /// here.
    /// </summary>
    static IResult _AddSubject( ISubject iSubject )
    {
      CResult result = EVRIVIKParamsValidator.Validate( FSubjectsResource.AddSubject,
        new CParamValidator("iSubject",iSubject) );
      if( !result ) return result;
      try
      {
        using (TransScope ts = new TransScope())
        {
          // A subject with no id or an empty Guid gets a fresh Guid, so row.Guid below always has
          // a value; a subject that already carries a Guid keeps it.
          if (iSubject.Id == null || iSubject.Id.GuidId.Equals(Guid.Empty))
            iSubject.Id = new CIdentifier(Guid.NewGuid());

          // A failed contact save returns before the row is added, leaving the scope without
          // Complete.
          if (!CContact.IsNullOrEmpty(iSubject.Contact))
          {
            if (!result.Check(FContacts.SaveContact(iSubject.Contact)))
              return result;
            iSubject.ContactId = iSubject.Contact.Id;
          }

          if (iSubject.Person != null)
          {
            iSubject.PersonId = iSubject.Person.Id;
          }

          if (iSubject.Contractor != null)
          {
            iSubject.ContractorId = iSubject.Contractor.Id;
          }

          DSSubjects.SubjectsDataTable subjectsDt = new DSSubjects.SubjectsDataTable();
          DSSubjects.SubjectsRow row = subjectsDt.NewSubjectsRow();
          row.Guid = iSubject.Id.GuidId;
          // Person and contractor subjects store an empty name, since their display name comes
          // from the referenced person or contractor; only other subjects store Name.
          if (iSubject.Type == SubjectType.Contractor || iSubject.Type == SubjectType.Person)
            row.Name = string.Empty;
          else
            row.Name = iSubject.Name;
          // The person and contractor columns follow whether the Person and Contractor objects are
          // loaded; when one is null its column is set to database null.
          if (iSubject.Person == null)
            row.SetPersonGuidNull();
          else
            row.PersonGuid = iSubject.PersonId.GuidId;
          if (iSubject.Contractor == null)
            row.SetContractorGuidNull();
          else
            row.ContractorGuid = iSubject.ContractorId.GuidId;
          if (CContact.IsNullOrEmpty(iSubject.Contact))
            row.SetContactGuidNull();
          else
            row.ContactGuid = iSubject.ContactId.GuidId;

          subjectsDt.AddSubjectsRow(row);
          // Inside a conflict action the row is registered with the conflict scope instead of
          // being saved, so nothing is written by this method in that branch.
          if (ObjectWriteScope.IsConflictAction)
          {
            if (!result.Add(FConflicts.RegisterConflictInScope(row, subjectsDt.IdColumn, subjectsDt.GuidColumn)))
              return result;
          }
          else
          {
            // The reserved save command writes the new row; after it the row holds the Id assigned
            // by the store, which is copied back into the subject.
            if (!result.Check(DALFExec.ExecuteCmd("EVRIVIKReservedCommandSave", subjectsDt)))
              return result;
            iSubject.Id = new CIdentifier(row.Id, row.Guid);
          }
          // Runs in both branches, so the subject always ends up with the row's Id and Guid.
          iSubject.Id = new CIdentifier(row.Id, row.Guid);

          // Complete is called only when every step succeeded; on any earlier return or exception
          // the scope is disposed without it.
          if( result.Success )
            ts.Complete();
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);

      }
      // The change event is raised only after the transaction scope has ended and only on success.
      if( result.Success )
        InvokeSubjectChanged( iSubject, DataChangeType.Add );
      if (result.Error)
        result.AddInfo(FSubjectsResource.AddSubjectError);
      return result;
    }

    /// <summary>
    /// Updates an existing subject row: it reads the current row, clears the references that do not
    /// belong to the subject's type, writes the row and then removes a contact that no longer
    /// belongs; a missing row is an error, not a warning.
    /// </summary>
    static IResult _ModifySubject( ISubject iSubject )
    {
      CResult result = EVRIVIKParamsValidator.Validate( FSubjectsResource.ModifySubject,
        new CParamValidator("iSubject",iSubject) );
      if( result.Error ) return result;

      try
      {
        DSSubjects.SubjectsDataTable subjectsDt = new DSSubjects.SubjectsDataTable();
        // The current row is read before the transaction scope opens; the edits below are made to
        // this row and saved back with the reserved save command.
        result.CheckAndVerify( DALFExec.ExecuteCmd( DALMaker.MakeReadRequest( subjectsDt,
          DALMaker.MakeIdentifierCondition( iSubject.Id, subjectsDt.IdColumn, subjectsDt.GuidColumn ) ) ) );
        if( subjectsDt.Rows.Count == 0 )
        {
          result.Add( new SubjectNotFoundException( iSubject.Id ) );
          return result;
        }

        DSSubjects.SubjectsRow row = subjectsDt.Rows[0] as DSSubjects.SubjectsRow;
        
        using (TransScope ts = new TransScope())
        {

          // Example: for a Person subject, ContractorId, ContactId and Name are cleared, so the
          // row gets null contractor and contact Guids and an empty name even if the caller set
          // them.
          switch (iSubject.Type)
          {
            case SubjectType.Person:
              iSubject.ContractorId = null;
              iSubject.ContactId = null;
              iSubject.Name = string.Empty;
              break;
            case SubjectType.Contractor:
              iSubject.PersonId = null;
              iSubject.ContactId = null;
              iSubject.Name = string.Empty;
              break;
            case SubjectType.Other:
              iSubject.ContractorId = null;
              iSubject.PersonId = null;
              break;
          }

          // An "other" subject saves its contact before the row, so the row can refer to it.
          if (iSubject.Type == SubjectType.Other && !CContact.IsNullOrEmpty(iSubject.Contact))
          {
            result.CheckAndVerify(FContacts.SaveContact(iSubject.Contact));
            iSubject.ContactId = iSubject.Contact.Id;
          }

          // Name comes from the subject after the switch, so it is empty for person and contractor
          // subjects.
          row.Name = iSubject.Name;

          // PersonId and ContractorId are read without a null check: the switch assigns null,
          // which the subject's setters store as an empty identifier.
          if (iSubject.PersonId.GuidId == Guid.Empty)
            row.SetPersonGuidNull();
          else
            row.PersonGuid = iSubject.PersonId.GuidId;

          // For an Other subject ContactId was just copied from Contact.Id, so both give the same
          // Guid; the switch cleared ContactId for the other types, so they take the null branch.
          if (CIdentifier.IsNullOrEmpty(iSubject.ContactId))
            row.SetContactGuidNull();
          else
            row.ContactGuid = iSubject.Contact.Id.GuidId;

          if (iSubject.ContractorId.GuidId == Guid.Empty)
            row.SetContractorGuidNull();
          else
            row.ContractorGuid = iSubject.ContractorId.GuidId;

          // The row is written before any contact is removed, so at the time of removal the row no
          // longer refers to that contact.
          result.CheckAndVerify( DALFExec.ExecuteCmd( "EVRIVIKReservedCommandSave", subjectsDt ) );

          // After the row is saved, types other than "other" delete the contact they still carry.
          if (!CContact.IsNullOrEmpty(iSubject.Contact))
          {
            if (iSubject.Type != SubjectType.Other)
            {
              result.CheckAndVerify(FContacts.RemoveContact(iSubject.Contact.Id));
              // The contact reference is dropped after removal so the in-memory subject matches
              // the stored row.
              iSubject.Contact = null;
            }
          }

          ts.Complete();
        }
      }
      catch( Exception exc )
      {
        result.Add( exc );
      }

      // Listeners hear about the modification only when every step succeeded.
      if( result.Success )
        InvokeSubjectChanged( iSubject, DataChangeType.Modify );

      return result;
    }

    /// <summary>
    /// Wraps the other overload and turns validation failures into the out flag: correct is false
    /// if any ObjectValidationException was reported, and those errors are removed so the returned
    /// result only carries other failures. Example: an Other subject with an empty name gives
    /// correct false and a result without that error.
    /// </summary>
    public static IResult ValidateSubject(ISubject subject, out bool correct)
    {
      correct = true;
      CResult result = new CResult(ValidateSubject(subject));
      var exc = result.GetErrors(true, typeof(ObjectValidationException));
      if (exc.Length != 0) correct = false;
      result.RemoveError(exc);
      return result;
    }

    /// <summary>
    /// Checks a subject against its type's rules and reports each broken rule as an
    /// ObjectValidationException naming the property; checks do not stop at the first failure, so
    /// several errors can be returned together.
    /// </summary>
    public static IResult ValidateSubject(ISubject subject)
    {
      CResult result = EVRIVIKParamsValidator.Validate("ValidateSubject");
      result.Check(Initialize());
      if (result.Error) return result;
      // A null subject is reported as a validation error, not a parameter error, so the out-flag
      // overload reports it as correct = false.
      if (subject == null)
      {
        result.Add(new ObjectValidationException("Obiekt nie został zainstancjonowany, ma wartość null",
          "ISubject"));
        return result;
      }
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          DSSubjects.SubjectsDataTable subjectDt = new DSSubjects.SubjectsDataTable();
          if (subject.Type == SubjectType.Other)
          {
            if (string.IsNullOrEmpty(subject.Name))
              result.Add(new ObjectValidationException("Nazwa podmiotu nie może być pusta", "Name"));
            else
            {
              // The limit is the MaxLength of the typed dataset's Name column; for example, if
              // that column allows 100 characters, a 101-character name fails.
              if (subject.Name.Length > subjectDt.NameColumn.MaxLength)
                result.Add(new ObjectValidationException(
                  string.Format("Długość nazwy podmiotu nie może przekraczać {0} znaków",
                  subjectDt.NameColumn.MaxLength), "Name"));
            }
            if (subject.Contact != null)
            {
              // The contact's own errors are added as they are, plus one summarizing validation
              // error on Contact when any of them is an ObjectValidationException.
              CResult resultContact = new CResult(FContacts.ValidateContact(subject.Contact));
              result.Add(resultContact);
              var exc = resultContact.GetErrors(true, typeof(ObjectValidationException));
              if (exc.Length != 0)
                result.Add(new ObjectValidationException("Niepoprawne dane kontaktu podmiotu", "Contact"));
            }
            // The uniqueness query matches rows with the same name and, for a stored subject,
            // excludes its own id, so saving an unchanged subject is not seen as a duplicate; for
            // a new subject every row with that name counts. The query also runs when the name is
            // empty.
            List<ICondition> conditions = new List<ICondition>();
            conditions.Add(new CCondition(subjectDt.NameColumn, subject.Name));
            if (!CIdentifier.IsNullOrEmpty(subject.Id))
            {
              conditions.Add(DALMaker.MakeIdentifierCondition(subject.Id, subjectDt.IdColumn, subjectDt.GuidColumn,
                SSOperationType.NotEqual));
            }
            result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(subjectDt,
              conditions.ToArray())));
            if (subjectDt.Count > 0)
              result.Add(new ObjectValidationException("Nazwa podmiotu musi być unikalna. Istnieje już podmiot, który ma taką samą nazwę", "Name"));
          }
          // Person and contractor subjects are checked only for the presence of their reference
          // id, not for the referenced object.
          if (subject.Type == SubjectType.Person && CIdentifier.IsNullOrEmpty(subject.PersonId))
          {
            result.Add(new ObjectValidationException("Podmiot nie zawiera danych o osobie", "PersonId"));
          }
          if (subject.Type == SubjectType.Contractor && CIdentifier.IsNullOrEmpty(subject.ContractorId))
          {
            result.Add(new ObjectValidationException("Podmiot nie zawiera danych o kontrahencie", "ContractorId"));
          }
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }

    /// <summary>
    /// Public save entry point: makes sure the module is initialized, validates the argument and
    /// runs _SaveSubject under the firm-logged-on state lock.
    /// </summary>
    public static IResult SaveSubject(ISubject subject)
    {
      IResult res = Initialize();
      if( res.Error )
      {
        CResult src = new CResult( res );
        // An initialization failure is returned as a copy of its result with a saving-specific
        // info line added.
        src.AddInfo( FSubjectsResource.SavingSubject + ": " + FSubjectsResource.SubjectInitializeError );
        return src;
      }
      CResult result = EVRIVIKParamsValidator.Validate( FSubjectsResource.SavingSubject,
        new CParamValidator("subject", subject) );
      if( result.Error ) return result;
      try
      {
        using( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
        {
          // CompleteRead is set on the caller's object before the save runs.
          subject.CompleteRead = true;
          result.Check( _SaveSubject( subject ) );
        }        
      }
      catch(Exception exc)
      {
        result.Add(exc);
        // An exception adds both the exception and a formatted info line naming the save
        // operation.
        result.AddInfo( EVRIVIKUtility.FormatString( SubjectsResource.CannotExe, FSubjectsResource.SavingSubject ) );
      }
      return result;
    }

    /// <summary>
    /// Decides how to write the subject, then performs that write for each compiled criterion. At
    /// top level it checks the save criteria; inside a parent New or Update it starts with no
    /// criteria; with any other parent action the subject follows that action. When no criterion
    /// results, the choice is New for an empty id, Update when a row with the id exists, and New
    /// otherwise.
    /// </summary>
    static IResult _SaveSubject( ISubject subject )
    {
      CResult result = EVRIVIKParamsValidator.Validate( FSubjectsResource.SavingSubject,
        new CParamValidator("subject", subject) );
      if( result.Error ) return result;

      CompliedCriteria threw;
      try
      {
        // The write scope for this subject is open for the whole decision and write, and
        // ObjectWriteScope.ParentAction reports the action of the enclosing write.
        using(ObjectWriteScope wsScope = new ObjectWriteScope( subject ))
        {
          if( ObjectWriteScope.ParentAction == WriteAction.None ||
            ObjectWriteScope.ParentAction == WriteAction.New ||
            ObjectWriteScope.ParentAction == WriteAction.Update )
          {
            if( ObjectWriteScope.ParentAction == WriteAction.None )
            {
              // Only a top-level save runs the criteria check; a failed check stops the save.
              if( !result.Check( FCriteria.CheckCriteria( subject, false, out threw ) ) )
                return result;
            }
            else threw = new CompliedCriteria();

            // Covers both no criteria being defined and none being produced; in either case the
            // action is decided from the stored data instead.
            if( threw.DefinedCriteriaCount == 0 || threw.Count == 0 )
            {
              // CIdentifier.Empty means the subject has never been stored, so it is added without
              // a lookup.
              if( subject.Id.Equals( CIdentifier.Empty ) )
              {
                threw.Add( new CompliedCriterion( WriteAction.New, null, null ) );
              }
              else
              {
                DSSubjects.SubjectsDataTable dt;
                // A row found by id means update; an id with no row is inserted, and _AddSubject
                // keeps its Guid because it is not empty.
                if( result.Check( _GetSubject( subject.Id, out dt ) ) )
                {
                  if( dt != null && dt.Rows.Count > 0 )
                  {
                    threw.Add( new CompliedCriterion( WriteAction.Update,
                      new IIdentifier [] { subject.Id }, new IIdentifiable [] { subject } ) );
                  }
                  else
                    threw.Add( new CompliedCriterion( WriteAction.New, null, null ) );
                }
                else
                {
                  // A failed existence lookup stops the save, since New and Update cannot be told
                  // apart.
                  result.AddInfo( FSubjectsResource.SavingSubject + ": " + FSubjectsResource.SubjectsTableReadError );
                  return result;
                }
              }
            }
          }
          else
          {
            // For any other parent action the subject takes the parent's action.
            threw = new CompliedCriteria();
            threw.Add( new CompliedCriterion( ObjectWriteScope.ParentAction, null, null ) );
          }

          foreach( CompliedCriterion cri in threw )
          {
            // The action is put on the scope before acting so that code run inside the scope can
            // read it.
            ObjectWriteScope.Action = cri.Action;

            switch( cri.Action )
            {
              case WriteAction.New:
                result.Check( _AddSubject( subject ) );
                break;
              case WriteAction.Update:
                result.Check( _ModifySubject( subject ) );
                break;
              // Duplicates first record their conflicts with the ids of the matching objects, then
              // go through _AddSubject, which checks ObjectWriteScope.IsConflictAction.
              case WriteAction.PendingDuplicate:
              case WriteAction.ApprovedDuplicate:
                ObjectWriteScope.SetConflicts( subject, cri, cri.Ids );
                result.Check( _AddSubject( subject ) );
                break;
              // Reject adds an error and NoChange adds a warning; AddReference writes nothing.
              case WriteAction.Reject:
                result.Add( new ObjectSaveRejectedException() );
                break;
              case WriteAction.NoChange:
                result.Add( new ObjectSaveIgnoredWarning() );
                break;
              case WriteAction.AddReference:
                break;
            }
          }
        }
      }
      catch(System.Exception exc)
      {
        result.Add(exc);
      }
      if( result.Error )
        result.AddInfo( FSubjectsResource.SaveSubjectError );
      return result;
    }

    /// <summary>
    /// Removes by the subject's id under the firm-logged-on state lock; the id-based overload does
    /// the validation and checks.
    /// </summary>
    public static IResult RemoveSubject(ISubject subject)
    {
      CResult result = EVRIVIKParamsValidator.Validate( FSubjectsResource.RemoveSubject,
        new CParamValidator("subject",subject) );
      if( result.Error ) return result;
      try
      {
        using( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
        {
          result.Add( RemoveSubject( subject.Id ) );
        }
      }
      catch(Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }

    /// <summary>
    /// Removes a subject by numeric id or Guid. A missing subject ends with a warning, a session
    /// holding common data refuses the removal unless replication is running, and the actual delete
    /// needs the Guid filled in first.
    /// </summary>
    public static IResult RemoveSubject(IIdentifier subjectId)
    {
      CResult result = EVRIVIKParamsValidator.Validate( FSubjectsResource.RemoveSubject,
        new CParamValidator("subjectId", subjectId, null, CIdentifier.Empty) );
      if (result.Error) return result;
      if (!result.Check(Initialize()))
        return result;
      try
      {
        using( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
        {
          // false asks for a not-found warning instead of an exception, so removing a subject that
          // no longer exists is not an error.
          result.Check( _SupplySubjectGuid( subjectId, false ) );
          if( !result || result.HasWarnings(true, typeof(SubjectNotFoundWarning)))
            return result;
          // Replication may delete subjects even in a session with common data; outside
          // replication such sessions get CannotDeleteWithCommonDataException.
          if (!ReplicationScope.ReplicationInProgress)
          {
            if (FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.WithCommonData ||
              FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData)
            {
              result.Add(new CannotDeleteWithCommonDataException("podmiotu"));
              return result;
            }
          }
          result.Check( _RemoveSubject( subjectId ) );
        }
      }
      catch(Exception exc)
      {
        result.Add(exc);
        result.AddInfo( EVRIVIKUtility.FormatString( SubjectsResource.CannotExe, FSubjectsResource.RemoveSubject ) );
      }
      return result;
    }

    /// <summary>
    /// Makes sure the identifier carries its Guid, reading the row by numeric id if needed and
    /// writing the Guid into the caller's id object itself; notFoundException chooses between an
    /// error and a warning when no row matches.
    /// </summary>
    static IResult _SupplySubjectGuid( IIdentifier id, bool notFoundException )
    {
      CResult result = EVRIVIKParamsValidator.Validate( FSubjectsResource.SupplySubjectGuid,
        new CParamValidator("id",id,null, CIdentifier.Empty) );
      if( !result ) return result;

      // A bitwise flag test: an id whose Kind includes Global already has what _RemoveSubject
      // needs, so no query is run.
      if( (id.Kind & IdentifierKind.Global) == IdentifierKind.Global )
        return result;

      try
      {
        DSSubjects.SubjectsDataTable dt = new DSSubjects.SubjectsDataTable();
        EVRIVIKUtility.Verify( DALFExec.ExecuteCmd(
          DALMaker.MakeReadRequest(dt, DALMaker.MakeIdentifierCondition( id, dt.IdColumn, dt.GuidColumn ) ) ) );

        if( dt == null || dt.Rows.Count <= 0 )
        {
          if( notFoundException )
            result.Add( new SubjectNotFoundException( id ) );
          else
            result.Add( new SubjectNotFoundWarning( id ) );
          return result;
        }
        DSSubjects.SubjectsRow row = dt.Rows[0] as DSSubjects.SubjectsRow;
        // Changes the identifier passed in, so the caller sees the Guid after this returns.
        id.GuidId = row.Guid;
      }
      catch( Exception exc )
      { 
        result.Add(exc);
      }
      return result;
    }

    /// <summary>
    /// Deletes every subject row with the given Guid together with the contacts those rows refer
    /// to, in one transaction scope, and then raises SubjectChanged for the removed subject.
    /// </summary>
    static IResult _RemoveSubject(IIdentifier subjectId)
    {
      CResult result = EVRIVIKParamsValidator.Validate( FSubjectsResource.RemoveSubject, 
        new CParamValidator("subjectId",subjectId, !CIdentifier.IsNullOrEmpty(subjectId) && (subjectId.Kind & IdentifierKind.Global) == IdentifierKind.Global) );
      if (!result) return result;
      try
      {
        DSSubjects.SubjectsDataTable subjectsDt = new DSSubjects.SubjectsDataTable();
        EVRIVIKUtility.Verify( DALFExec.ExecuteCmd(
          new CDALRequest( subjectsDt, 
            new CCondition(subjectsDt.GuidColumn, subjectId.GuidId))));
        // No matching row is a removal-specific warning, not an error.
        if (subjectsDt.Rows.Count == 0)
          result.Add(new RemovingSubjectNotFoundWarning(subjectId));
        else
        {
          ISubject subject = null;
          // The subject is built before its row is deleted, since it cannot be read afterwards and
          // is needed for the event; this happens only when exactly one row matched, so with
          // several rows no event is raised.
          if (subjectsDt.Rows.Count == 1)
            result.Check( MakeFromRow( subjectsDt[0], out subject) );
          using(TransScope ts = new TransScope())
          {
            IList<Guid> contactGuids = new List<Guid>();
            foreach(DSSubjects.SubjectsRow row in subjectsDt.Rows)
            {
              // The contact Guids are collected before Delete because ADO.NET does not allow
              // reading current values from a row once it is marked Deleted.
              if (!row.IsContactGuidNull())
                contactGuids.Add(row.ContactGuid);
              row.Delete();
            }
            // The subject rows are deleted first and their contacts afterwards, since the subject
            // rows hold the references to the contacts.
            result.Check( EVRIVIKUtility.Verify( DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandSave", 
              subjectsDt)) ));
            if (!result)
            {
              // A failure is passed to the foreign key analysis, which can return a replacement
              // result with a user-facing message.
              CResult qr = UserInfosUtility.AnalyzeDALSaveFKConstraintException(result);
              if (qr != null) return qr;
            }
            foreach(Guid guid in contactGuids)
            {
              IIdentifier cid = new CIdentifier(guid);
              // The first failed contact removal returns without Complete.
              if (!result.Check(FContacts.RemoveContact(cid)))
                return result;
            }
            ts.Complete();
          }
          if (result.Success && subject != null)
            InvokeSubjectChanged( subject, DataChangeType.Delete );
          else
          {
            // When the removal failed, or no subject was built, the foreign key analysis gets
            // another chance to turn the result into a user-facing one.
            CResult qr = UserInfosUtility.AnalyzeDALSaveFKConstraintException(result);
            if (qr != null) return qr;
          }
        }
      }
      catch (BadResultException exc)
      {
        result.Add(exc.Result);
      }
      catch(Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }

    /// <summary>
    /// Only describes subject replication and runs nothing itself: one step for the Subjects table
    /// matched by the Guid column, with delegates for creating, building from a row, reading,
    /// saving, deleting, comparing, filtering, history preparation and description.
    /// </summary>
    public static IResult ReplicateEx( out IReplicationExecuteInfo execInfo )
    {
      execInfo = null;

      CResult result  = new CResult( "Replikacja podmiotów" );
      try
      {
        using( FApplication.AcquireStateLockIf( ApplicationState.FirmLoggedOn ) )
        {
          ReplicationExecuteInfo exInfo = new ReplicationExecuteInfo(
            new IReplicationStep [] {
              new ReplicationStep<ISubject, DSSubjects.SubjectsDataTable>( 
                new DSSubjects.SubjectsDataTable().GuidColumn, new ReplicationStep<ISubject, DSSubjects.SubjectsDataTable>.NewTDelegate(NewSubject),
                new ReplicationStep<ISubject, DSSubjects.SubjectsDataTable>.NewFromRowTDelegate(MakeFromRow),
                new ReplicationStep<ISubject, DSSubjects.SubjectsDataTable>.GetTDelegate(GetSubject),
                new ReplicationStep<ISubject, DSSubjects.SubjectsDataTable>.SaveTDelegate(SaveSubject),
                new ReplicationStep<ISubject, DSSubjects.SubjectsDataTable>.DeleteTDelegate(RemoveSubject),
                new ReplicationStep<ISubject, DSSubjects.SubjectsDataTable>.CompareTDelegate(CompareForReplication),
                new ReplicationStep<ISubject, DSSubjects.SubjectsDataTable>.ShouldSaveReplicatedTDelegate(DoSaveInReplication),
                new FDataHistory.PrepareHistoryDataGraphDelegate(PrepareHistoryDataGraph),
                null,
                null,
                new DescribeTDelegate(DescribeSubject)
              )
            });
          // After replication, Initialize runs on both the master and the slave side.
          exInfo.AddToExecute( ReplicationPhase.After, ReplicationTarget.Master, FSubjects.Initialize );
          exInfo.AddToExecute( ReplicationPhase.After, ReplicationTarget.Slave, FSubjects.Initialize );
          execInfo = exInfo;
        }
      }
      catch(System.Exception exc)
      {
        result.Add( exc );
      }
      return result;
    }

    /// <summary>
    /// Builds a one-line description for replication messages from the subject's type and its
    /// person, contractor or name, with the exception message appended when one is given; an object
    /// that is not an ISubject gives an empty string.
    /// </summary>
    public static string DescribeSubject(object obj, Exception exc)
    {
      ISubject subject = obj as ISubject;
      if (subject == null)
        return string.Empty;
      StringBuilder sb = new StringBuilder();
      switch (subject.Type)
      {
        case SubjectType.Person:
          if(subject.Person != null)
            sb.Append(string.Format("Podmiot typu osoba ({0} {1}; {2})", subject.Person.Firstname, subject.Person.SecondName, subject.Person.Id));
          else
            sb.Append("Podmiot typu osoba (nie wskazana osoba)");
          break;
        case SubjectType.Contractor:
          if (subject.Contractor != null)
            sb.Append(string.Format("Podmiot typu kontrahent ({0}; {1})", subject.Contractor.Name, subject.Contractor.Id));
          else
            sb.Append("Podmiot typu osoba (nie wskazany kontrahent)");
          break;
        case SubjectType.Other:
          sb.Append(string.Format("Podmiot typu inny ({0})", subject.Name));
          break;
      }
      if (exc != null)
      {
        sb.Append(string.Format(" nie został zapisana z powodu wyjątku: {0}", exc.Message));
      }
      return sb.ToString();
    }

    /// <summary>
    /// Lets every subject through, whatever the target or row state.
    /// </summary>
    static IResult DoSaveInReplication( ISubject obj, ReplicationTarget targetFor, DataRowState rowState,
      out bool shouldReplicate )
    {
      shouldReplicate = true;
      return new CResult( "" );
    }

    /// <summary>
    /// Collects history data for subjects: it prepares the DSSubjects tables, fills the history
    /// graph of a DSBusinessRelations dataset starting from its Subjects table in the given
    /// direction and from dataOd, and returns the dataset table whose name matches graphEntry's
    /// history table.
    /// </summary>
    static IResult PrepareHistoryDataGraph( ProgressInfo progressInfo, DataTable graphEntry, ReplicationDirection direction,
      DateTime dataOd, out DataTable graphEntryHistory )
    {
      CResult result = EVRIVIKParamsValidator.Validate( "FSubjects.PrepareHistoryDataGraph",
        new CParamValidator("graphEntry",graphEntry) );

      // Assigned first so the out parameter holds an empty table if an exception comes before the
      // lookup.
      graphEntryHistory = new DataTable();
      try
      {
        // Each DSSubjects table gets its attributes moved into extended properties, done on a
        // fresh dataset.
        foreach( DataTable dt in (new DSSubjects()).Tables )
          DALMaker.MoveAttrs2ExtendedProp( dt );
        DSBusinessRelations ds = new DSBusinessRelations();
        result.Add( FDataHistory.Replication.FillHistoryGraph( ds, direction, dataOd, ds.Subjects, progressInfo ) );

        string historyTableName = string.Empty;
        result.Add( FDataHistory.GetHistoryTableName( graphEntry, out historyTableName ) );
        // The DataTableCollection string indexer returns null when no table has that name, so
        // graphEntryHistory can end up null.
        graphEntryHistory = ds.Tables[historyTableName];
      }
      catch(BadResultException exc)
      {
        result.Add(exc.Result);
      }
      catch(Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }

    /// <summary>
    /// Uses only Id and Guid from the row and reloads the whole subject with GetSubject, so the
    /// person, contractor and contact are included. A null row casts to null and reaches the else
    /// branch; a row of another type throws at the cast and only the exception message is added.
    /// </summary>
    static IResult MakeFromRow( DataRow row, out ISubject iSubject )
    {
      iSubject = null;
      CResult result = new CResult( "FSubjects.MakeFromRow" );
      try
      {
        DSSubjects.SubjectsRow subjectsRow = (DSSubjects.SubjectsRow)row;
        if( subjectsRow != null )
        {          
          result.Add( GetSubject( new CIdentifier(subjectsRow.Id,subjectsRow.Guid), out iSubject ) );
        }
        else
          result.Add( new Exception( "Nieprawidłowy typ danych" ) );
      }
      catch( Exception exc )
      {
        result.Add( exc.Message );
      }
      return result;
    }

    /// <summary>
    /// Null on either side gives equal = false without an error; otherwise the subjects are equal
    /// when CompareTo returns zero.
    /// </summary>
    static IResult CompareForReplication( ISubject objMaster, ISubject objSlave, out bool equal )
    {
      equal = false;
      CResult result = new CResult( "FSubjects.CompareForReplication" );

      if( objMaster == null || objSlave == null )
        return result;
      equal = objMaster.CompareTo( objSlave ) == 0;
      return result;
    }

    /// <summary>
    /// Reports equality when both arguments are the same reference, or when person, person id,
    /// contact, contact id, contractor, contractor id, name and id all match pairwise. Objects
    /// match when both are null or CompareTo returns zero; ids match when both are null/empty or
    /// both are set and Equals. Example: two Other subjects with the same name and references, one
    /// with an empty Id and one stored, compare unequal.
    /// </summary>
    public static IResult CompareSubjects(ISubject subject1, ISubject subject2, out bool result)
    {
      result = false;
      CResult opResult = EVRIVIKParamsValidator.Validate(Persons.Resource.ComparePersons,
        new CParamValidator("subject1", subject1),
        new CParamValidator("subject2", subject2));
      if (opResult.Error) return opResult;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          if (ReferenceEquals(subject1, subject2))
            result = true;
          else if ((subject1.Person == null && subject2.Person == null)
            || (subject1.Person != null && subject2.Person != null && subject1.Person.CompareTo(subject2.Person) == 0))
          {
            if ((CIdentifier.IsNullOrEmpty(subject1.PersonId) && CIdentifier.IsNullOrEmpty(subject2.PersonId))
              || (!CIdentifier.IsNullOrEmpty(subject1.PersonId) && !CIdentifier.IsNullOrEmpty(subject2.PersonId)
              && subject1.PersonId.Equals(subject2.PersonId)))
            {
              if ((subject1.Contact == null && subject2.Contact == null)
                || (subject1.Contact != null && subject2.Contact != null && subject1.Contact.CompareTo(subject2.Contact) == 0))
              {
                if ((CIdentifier.IsNullOrEmpty(subject1.ContactId) && CIdentifier.IsNullOrEmpty(subject2.ContactId))
                  || (!CIdentifier.IsNullOrEmpty(subject1.ContactId) && !CIdentifier.IsNullOrEmpty(subject2.ContactId)
                  && subject1.ContactId.Equals(subject2.ContactId)))
                {
                  if ((subject1.Contractor == null && subject2.Contractor == null)
                    || (subject1.Contractor != null && subject2.Contractor != null && subject1.Contractor.CompareTo(subject2.Contractor) == 0))
                  {
                    if ((CIdentifier.IsNullOrEmpty(subject1.ContractorId) && CIdentifier.IsNullOrEmpty(subject2.ContractorId))
                      || (!CIdentifier.IsNullOrEmpty(subject1.ContractorId) && !CIdentifier.IsNullOrEmpty(subject2.ContractorId)
                      && subject1.ContractorId.Equals(subject2.ContractorId)))
                    {
                      // Names are compared with EVRIVIKUtility.SafeCompare, which is called with
                      // both names as they are, nulls included.
                      if (EVRIVIKUtility.SafeCompare(subject1.Name, subject2.Name) == 0)
                      {
                        if ((CIdentifier.IsNullOrEmpty(subject1.Id) && CIdentifier.IsNullOrEmpty(subject2.Id))
                          || (!CIdentifier.IsNullOrEmpty(subject1.Id) && !CIdentifier.IsNullOrEmpty(subject2.Id)
                          && subject1.Id.Equals(subject2.Id)))
                        {
                          result = true;
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      catch (Exception exc)
      {
        opResult.Add(exc);
      }
      return opResult;
    }
    
    
    /// <summary>
    /// Handlers are kept in the current session's list, not in a delegate field, so each session
    /// has its own subscribers; adding one that is already there does nothing.
    /// </summary>
    public static event ResultEventHandler<SubjectChangedEventArgs> SubjectChanged
    {
      add
      {
        if( value != null )
        {
          try
          {
            // The handler list object is the lock, so adds and removes within one session are
            // serialized.
            lock(SessionData.SubjectChangedHandlers)
            {
              if(!SessionData.SubjectChangedHandlers.Contains(value))
                SessionData.SubjectChangedHandlers.Add(value);
            }
          }
          catch(System.Exception exc)
          {
            // Exceptions are not rethrown directly; they are wrapped in a CResult and handed to
            // EVRIVIKUtility.Verify.
            EVRIVIKUtility.Verify(new CResult("RegisterForSubjectChanged",exc));
          }
        }
      }
      remove
      {
        if( value != null )
        {
          try
          {
            lock(SessionData.SubjectChangedHandlers)
            {
              if(SessionData.SubjectChangedHandlers.Contains(value))
                SessionData.SubjectChangedHandlers.Remove(value);
              else
                throw new SubjectHandlerNotRegisteredWarning();
            }
          }
          catch(System.Exception exc)
          {
            EVRIVIKUtility.Verify(new CResult("UnregisterForSubjectChanged",exc));
          }
        }
      }
    }

    /// <summary>
    /// Legacy wrapper that subscribes through the SubjectChanged event and returns any exception in
    /// the result.
    /// </summary>
    [Obsolete("Proszę korzystać z eventu SubjectChanged")]
    [Lorvomex.Common.Defs.ObsoleteFrom("15.0.519.0")]
    public static IResult RegisterForSubjectChanged(ResultEventHandler<SubjectChangedEventArgs> handler)
    {
      CResult result = EVRIVIKParamsValidator.Validate("RegisterForSubjectChanged",
        new CParamValidator("handler", handler));
      if (!result) return result;
      try
      {
        SubjectChanged += handler;
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }

    /// <summary>
    /// Legacy wrapper that unsubscribes through the SubjectChanged event; an unknown handler is
    /// handled by the event's remove accessor.
    /// </summary>
    [Obsolete("Proszę korzystać z eventu SubjectChanged")]
    [Lorvomex.Common.Defs.ObsoleteFrom("15.0.519.0")]
    public static IResult UnRegisterForSubjectChanged(ResultEventHandler<SubjectChangedEventArgs> handler)
    {
      CResult result = EVRIVIKParamsValidator.Validate("UnRegisterForSubjectChanged",
        new CParamValidator("handler", handler));
      if (!result) return result;
      try
      {
        SubjectChanged -= handler;
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }

    /// <summary>
    /// Packs the subject and change type into event arguments for the overload below.
    /// </summary>
    static IResult InvokeSubjectChanged( ISubject subject, DataChangeType changeType)
    {
      return InvokeSubjectChanged( new SubjectChangedEventArgs( subject, changeType ) );
    }

    /// <summary>
    /// Passes the current session's handler list and the arguments to HandlersInvoker.BeginInvoke,
    /// so only handlers of the session that made the change are involved.
    /// </summary>
    static IResult InvokeSubjectChanged(SubjectChangedEventArgs args)
    {
      CResult result = EVRIVIKParamsValidator.Validate("FSubjects.InvokeSubjectChanged",
        new CParamValidator("args", args));
      if (!result) return result;
      try
      {        
        result.Check( HandlersInvoker.BeginInvoke( SessionData.SubjectChangedHandlers, null, args ) );
      }
      catch(System.Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }

    /// <summary>
    /// Convenience form with no row limit, extra columns, joins or ordering.
    /// </summary>
    static IResult _GetSubjectsReader(out DALDataReader dataReader, params ICondition[] xtraConditions)
    {
      return _GetSubjectsReader( out dataReader, -1, null, null, xtraConditions, null );
    }

    /// <summary>
    /// Builds one distinct query over Subjects left-joined to Persons, Contractors and Contacts and
    /// returns an open reader; the extra columns, joins, conditions and order columns are passed
    /// through DALMaker's Refer methods with this dataset before use.
    /// </summary>
    static IResult _GetSubjectsReader(out DALDataReader dataReader, int maxRowsCount,
      IEnumerable<IResultColumn> xtraResultColumns, IEnumerable<IJoinCriteria> xtraJoins,
      IEnumerable<ICondition> xtraConditions,IEnumerable<IOrderedCol> xtraOrderedCols)
    {
      dataReader = null;
      CResult result = EVRIVIKParamsValidator.Validate( FSubjectsResource.GetSubjectsReader);
      try
      {
        DSSubjects ds = new DSSubjects();
        List<IResultColumn> rc = CDALRequest.GetResCols(new object[] {ds.Subjects,
          ds.Persons, ds.Contractors, ds.Contacts});
        foreach (IResultColumn r in rc)
        {
          // Subjects columns keep their own names, and other columns get the table name and an
          // underscore as a prefix, so a Guid column of a table named Persons would become
          // Persons_Guid; ReadSubject pushes the same table names as prefixes before reading
          // nested objects.
          if (r.Table.TableName == ds.Subjects.TableName)
            r.Alias =  r.Column.ColumnName;
          else
            r.Alias = r.Table.TableName + "_" + r.Column.ColumnName;
        }
        if( xtraResultColumns != null )
        {
          IResultColumn[] zzz;
          DALMaker.ReferResultColumns( ds, xtraResultColumns, out zzz );
          rc.AddRange( zzz );
        }
        List<IJoinCriteria> joins = _GetSubjectsJoins(ds);
        if (xtraJoins != null)
        {
          IJoinCriteria[] xtraJoinCrts = null;
          DALMaker.ReferJoins( ds, xtraJoins, out xtraJoinCrts );
          joins.AddRange(xtraJoinCrts);
        }
        ICondition[] xtraCond = null;
        if( xtraConditions != null )
          DALMaker.ReferConditionsColumns( ds,xtraConditions,out xtraCond );
        IOrderedCol [] orderedCols = null;
        if( xtraOrderedCols != null )
          DALMaker.ReferOrderColumns( ds, xtraOrderedCols, out orderedCols );
        // No main table is given, so the join list defines the sources; Distinct keeps one row per
        // column combination.
        CDALRequest rq = new CDALRequest( null, null, rc, joins,
          xtraCond, orderedCols, null, null, ResultSetModifiers.Distinct ); 
        // Zero or less means no limit, and the internal callers pass -1.
        if (maxRowsCount > 0)
          rq.RowsToRetrieve = maxRowsCount;
        IDALResult rr = DALFExec.ExecuteCmd( rq );
        result.Check( rr );
        // The reader is assigned even when the request failed, and callers check the result before
        // using it.
        dataReader = rr.DataReader;
      }
      catch( Exception exc )
      {
        result.Add( exc);
      }
      return result;
    }

    /// <summary>
    /// Each call builds new join objects tied to the columns of the dataset passed in, which must
    /// be the same dataset whose columns the query selects.
    /// </summary>
    static List<IJoinCriteria> _GetSubjectsJoins( DSSubjects ds )
    {
      // All three joins are left outer joins, so a subject without a person, contractor or
      // contact reference is still returned, with that part empty.
      return new List<IJoinCriteria>(
        new IJoinCriteria[]
          {
            new CJoinCriteria( ds.Subjects.PersonGuidColumn, ds.Persons.GuidColumn, SSJoinType.LeftOuter ),
            new CJoinCriteria( ds.Subjects.ContractorGuidColumn , ds.Contractors.GuidColumn, SSJoinType.LeftOuter ),
            new CJoinCriteria( ds.Subjects.ContactGuidColumn,ds.Contacts.GuidColumn, SSJoinType.LeftOuter )             
          });
    }

    #region metody dotyczące kryteriów zapisu
    /// <summary>
    /// Metoda zwraca stringi odpowiadające polom obiektów podmiotów
    /// </summary>
    /// <param name="fields">Stringi odpowiadające polom obiektów podmiotów</param>
    public static IResult GetCriterionConditionFields(out ICollection<CriterionConditionField> fields)
    {
      // Assigned first so the out parameter is an empty collection if building the list throws.
      fields = new CriterionConditionField[] { };
      CResult result = CResult.New("FSubjects.GetCriterionConditionFields");
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          // Each field is a dotted property path; TranslateCondition sends paths beginning with
          // Contact, Person or Contractor to that module's translator, maps Id.GuidId to the Guid
          // column, and looks up any other single name as a Subjects column.
          fields = new CriterionConditionField[]
          {
            new CriterionConditionField("Id.GuidId", typeof(Guid), "Identyfikator globalny"),
            new CriterionConditionField("Name", typeof(string), "Nazwa"),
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
            new CriterionConditionField("Contact.MainPostOfficeAddress.PostOffice", typeof(string), "Urząd pocztowy adresu"),
            new CriterionConditionField("Contact.MainPostOfficeAddress.Province", typeof(string), "Województwo adresu"),
            new CriterionConditionField("Contact.MainPostOfficeAddress.Street", typeof(string), "Ulica adresu"),
            new CriterionConditionField("Person.FirstName", typeof(string), "Imię osoby"),
            new CriterionConditionField("Person.SecondName", typeof(string), "Drugie imię osoby"),
            new CriterionConditionField("Person.Surname", typeof(string), "Nazwisko osoby"),
            new CriterionConditionField("Person.UniqueCode", typeof(string), "Unikalny kod osoby"),
            new CriterionConditionField("Person.Contact.Name", typeof(string), "Nazwa kontaktu osoby"),
            new CriterionConditionField("Person.Contact.MainPostOfficeAddress.AddressName", typeof(string), "Nazwa adresu pocztowego kontaktu osoby"),
            new CriterionConditionField("Person.Element.AccountNo", typeof(string), "Numer konta elementu osoby"),
            new CriterionConditionField("Person.Element.Shortcut", typeof(string), "Skrót elementu osoby"),
            new CriterionConditionField("Person.Element.Title", typeof(string), "Tytuł konta elementu osoby"),
            new CriterionConditionField("Contractor.Id.GuidId", typeof(Guid), "Guid kontrahenta"),
            new CriterionConditionField("Contractor.Shortcut", typeof(string), "Skrót kontrahenta"),
            new CriterionConditionField("Contractor.Name", typeof(string), "Nazwa kontrahenta"),
            new CriterionConditionField("Contractor.NaturalPerson", typeof (string), "Osoba fizyczna"),
            new CriterionConditionField("Contractor.Active", typeof(bool), "Aktywny"),
            new CriterionConditionField("Contractor.NIP", typeof(string), "NIP"),
            new CriterionConditionField("Contractor.NIP_UE", typeof(string), "NIP_UE"),
            new CriterionConditionField("Contractor.PESEL", typeof(string), "PESEL"),
            new CriterionConditionField("Contractor.REGON", typeof(string), "REGON"),
          };
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }

    /// <summary>
    /// Field names are used as column names unchanged.
    /// </summary>
    private static string GetDBColumnNameForField(string fieldName)
    {
      return fieldName;
    }

    /// <summary>
    /// Translates each criterion condition against one shared SubjectDataTables and loads the
    /// matching subjects through the standard joined reader; any failed translation stops the
    /// search and leaves similarObjects null.
    /// </summary>
    public static IResult GetSimilarObjects(IEnumerable<CriterionCondition> conditions, out IList<IIdentifiable> similarObjects)
    {
      CResult result = EVRIVIKParamsValidator.Validate("FSubjects.GetSimilarObjects",
        new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));
      similarObjects = null;
      if (!result.Check(Initialize()))
        return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          List<ICondition> conds = new List<ICondition>();
          SubjectDataTables ts = new SubjectDataTables();
          foreach (CriterionCondition cond in conditions)
          {
            CCondition c;
            if (!result.Check(TranslateCondition(cond, out c, ts, true)))
              return result;
            conds.Add(c);
          }
          if (ts.Subjects == null)
            return result;
          DREnumerable<CSubject> subs;
          // _GetSubjectsReader passes the conditions through ReferConditionsColumns with its own
          // dataset; the joins collected in ts are not passed along here.
          result.Check(_GetSubjects(out subs, conds.ToArray()));
          if (!result) return result;
          similarObjects = new List<IIdentifiable>();
          // The enumerable, and with it the reader, is disposed once every subject has been copied
          // into the list.
          using(subs)
          {
            foreach (CSubject s in subs)
              similarObjects.Add(s);
          }
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }

    /// <summary>
    /// Like GetSimilarObjects but returns only identifiers: the query selects Id and Guid, uses the
    /// joins collected during translation, and returns at most 100 rows.
    /// </summary>
    public static IResult GetSimilarObjectsId(IEnumerable<CriterionCondition> conditions, out IList<IIdentifier> similarObjects)
    {
      CResult result = EVRIVIKParamsValidator.Validate("FSubjects.GetSimilarObjects",
        new CParamValidator("conditions", new CEnumerableParam(conditions, conditions != null)));
      similarObjects = null;
      if (!result.Check(Initialize()))
        return result;

      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          List<ICondition> conds = new List<ICondition>();
          SubjectDataTables ts = new SubjectDataTables();
          foreach (CriterionCondition cond in conditions)
          {
            CCondition c;
            if (!result.Check(TranslateCondition(cond, out c, ts, true)))
              return result;
            conds.Add(c);
          }
          if (ts.Subjects == null)
            return result;
          var joins = ts.GetJoins();
          CDALRequest dr;
          // Without joins a plain request on the Subjects table is enough; with joins the request
          // has no main table and the joins supply the sources.
          if (joins.Count == 0)
          {
            dr = new CDALRequest(ts.Subjects, CDALRequest.GetResCols(new object[]
              {
                ts.Subjects.IdColumn, ts.Subjects.GuidColumn
              }), conds, null, null, null, ResultSetModifiers.Distinct); 
          }
          else
          {
            dr = new CDALRequest(null, null, CDALRequest.GetResCols(new object[]
            {
              ts.Subjects.IdColumn, ts.Subjects.GuidColumn
            }), joins, conds, null, null, null, ResultSetModifiers.Distinct); 
          }
          // Caps the result at 100 identifiers however many rows match.
          dr.RowsToRetrieve = 100;
          IDALResult rslt =DALFExec.ExecuteCmd( dr );
          if (!result.Check(rslt)) return result;
          similarObjects = new List<IIdentifier>();
          using (DALDataReader dr1 = rslt.DataReader)
          {
            while (dr1.Read())
            {
              // Each identifier is built from the Id and Guid columns looked up by name in the
              // reader.
              IIdentifier id = new CIdentifier(dr1.GetInt32(dr1.GetOrdinal(ts.Subjects.IdColumn.ColumnName)),
                dr1.GetGuid(dr1.GetOrdinal(ts.Subjects.GuidColumn.ColumnName)));
              similarObjects.Add(id);
            }
          }
        }
      }
      catch (Exception exc)
      {
        result.Add(exc);
      }
      return result;
    }

    /// <summary>
    /// Turns one criterion condition into a DAL condition over tables. An empty field name with
    /// nested conditions becomes a group of translated children, one name becomes a Subjects column
    /// condition, and a dotted path goes to the contact, contractor or person translator, recording
    /// a join for that prefix. Anything else produces an error.
    /// </summary>
    public static IResult TranslateCondition(CriterionCondition critCondition, out CCondition dalCondition, SubjectDataTables tables, bool withNested)
    {
      CResult result = EVRIVIKParamsValidator.Validate("FContractors.TranslateConditions",
        new CParamValidator("critCondition",critCondition),
        new CParamValidator("tables",tables));
      dalCondition = null;
      if (!result) return result;
      try
      {
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
        {
          string name = string.Empty;
          if (critCondition.FieldName != null)
            name = critCondition.FieldName;

          // Example: "Id.GuidId" becomes "Guid", a single part, and so matches the Subjects Guid
          // column.
          if (name == "Id.GuidId")
            name = "Guid";
          // At most two parts: "Contact.MainPostOfficeAddress.Street" splits into "Contact" and
          // "MainPostOfficeAddress.Street", and the remainder goes to the contact translator; an
          // empty name gives zero parts because empty entries are removed.
          string[] parts = name.Split(new string[] {"."}, 2, StringSplitOptions.RemoveEmptyEntries);
          if (parts.Length == 0)
          {
            // Groups are built only when withNested is true; nested children are translated with
            // true, while the module translators below are called with false.
            if (withNested && critCondition.Conditions != null && critCondition.Conditions.Count > 0)
            {
              dalCondition = new CCondition(critCondition.Logic);
              foreach (CriterionCondition c in critCondition.Conditions)
              {
                CCondition nested;
                if (!result.Check(TranslateCondition(c, out nested, tables, true)))
                  return result;
                dalCondition.Conditions.Add(nested);
              }
            }
          }
          else if (parts.Length == 1)
          {
            name = GetDBColumnNameForField(parts[0]);
            // A name that is not a Subjects column leaves dalCondition null, which turns into the
            // error further down.
            if (tables.Subjects.Columns.Contains(name))
            {
              DataColumn col = tables.Subjects.Columns[name];
              dalCondition = new CCondition(critCondition.Logic,col,critCondition.DALOperator,critCondition.DALValue);
            }
          }
          else if (parts.Length == 2)
          {
            // The remainder of the path goes on a new condition, so the caller's FieldName is not
            // changed.
            CriterionCondition newCritCondition = new CriterionCondition(critCondition);
            newCritCondition.FieldName = parts[1];
            string t = parts[0];
            if (t == "Contact")
            {
              if (!result.Check(FContacts.TranslateCondition(newCritCondition, out dalCondition, tables.Contact, false)))
                return result;
              // The join is recorded once per prefix, keyed by the prefix, and only when the
              // condition has an operator; the contact tables' own joins are added later by
              // GetJoins.
              if (!tables.Joins.ContainsKey(t) && newCritCondition.DALOperator != SSOperationType.None)
                tables.Joins.Add(t, new CJoinCriteria(tables.Subjects.ContactGuidColumn, tables.Contact.Contacts.GuidColumn, SSJoinType.LeftInner));
            }
            else if (t == "Contractor")
            {
              if (!result.Check(FContractors.TranslateCondition(newCritCondition, out dalCondition, tables.Contractor, false)))
                return result;
              if (!tables.Joins.ContainsKey(t) && newCritCondition.DALOperator != SSOperationType.None)
                tables.Joins.Add(t, new CJoinCriteria(tables.Subjects.ContractorGuidColumn, tables.Contractor.Contractors.GuidColumn, SSJoinType.LeftInner));
            }
            else if (t == "Person")
            {
              if (!result.Check(FPersons.TranslateCondition(newCritCondition, out dalCondition, tables.Person, false)))
                return result;
              if (!tables.Joins.ContainsKey(t) && newCritCondition.DALOperator != SSOperationType.None)
                tables.Joins.Add(t, new CJoinCriteria(tables.Subjects.PersonGuidColumn, tables.Person.Persons.GuidColumn, SSJoinType.LeftInner));
            }
          }
          // Example: a path such as "Foo.Bar" with an unknown prefix builds nothing and gets this
          // error naming the field.
          if (dalCondition == null)
          {
            if (critCondition.FieldName != null)
              result.Add(new DALException("Nie udało się utworzyć warunku DAL dla pola {0}",critCondition.FieldName));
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
    #endregion

    #region For Conflict Handling Purposes

    /// <summary>
    /// Conflict-framework adapter: an object that is not an ISubject becomes null, which
    /// _SaveSubject's parameter check rejects.
    /// </summary>
    static IResult _SaveSubject( IIdentifiable subject )
    {
      return _SaveSubject( subject as ISubject );
    }

    /// <summary>
    /// Conflict-framework adapter that goes through the public GetSubject, so Initialize and its
    /// validation apply.
    /// </summary>
    static IResult _GetSubject( IIdentifier subjectId, out IIdentifiable subject )
    {
      ISubject s;
      IResult ret = GetSubject( subjectId,out s );
      subject = s;
      return ret;
    }

    /// <summary>
    /// Gives the conflict framework the Subjects table of a fresh dataset and no join criteria.
    /// </summary>
    static IResult GetTableAndJoinCriteria( out DataTable dt, out IJoinCriteria[] joinCrit )
    {
      CResult result = CResult.New( "GetTableAndJoinCriteria" );
      dt = null;
      joinCrit = null;
      try
      {
        DSSubjects ds = new DSSubjects();
        dt = ds.Subjects;
      }
      catch( Exception exc )
      {
        result.Add( exc );
      }
      return result;
    }

    /// <summary>
    /// Returns an empty map: no conflict columns are listed for subjects.
    /// </summary>
    static IResult GetConflictColumns( out Dictionary<string,string> columns )
    {
      CResult result = CResult.New( "GetConflictColumns" );
      columns = new Dictionary<string, string>();
      return result;
    }

    #endregion

    /// <summary>
    /// Fills a subject from the current row of the joined reader, including the person, contractor
    /// and contact read under their table prefixes. If the reader has no Id column it returns
    /// success and leaves the subject untouched.
    /// </summary>
    internal static IResult ReadSubject( DALDataReader dr, Dictionary<string,string> columns, ISubject subject )
    {
      CResult result = new CResult( "FSubjects_ReadSubejct" );
      try
      {
        DSSubjects.SubjectsDataTable dt = new DSSubjects.SubjectsDataTable();
        if( !dr.Contains( dt.IdColumn.ColumnName ) ) return result;
        int id = dr.GetInt32( dt.IdColumn.ColumnName );
        Guid guid = dr.GetGuid( dt.GuidColumn.ColumnName );
        subject.Id = new CIdentifier( id, guid );
        subject.Name = dr.GetString( dt.NameColumn.ColumnName );

        // A database null reference becomes CIdentifier.Empty; otherwise the id is set and the
        // nested object is read.
        if( dr.IsDBNull( dt.PersonGuidColumn.ColumnName ) )
          subject.PersonId = CIdentifier.Empty;
        else
        {
          guid = dr.GetGuid( dt.PersonGuidColumn.ColumnName );
          subject.PersonId = new CIdentifier( guid );

          DSSubjects.PersonsDataTable ptd = new DSSubjects.PersonsDataTable();
          try
          {
            // The prefix is pushed before reading and popped in finally, so the reader's prefix
            // state stays balanced even when ReadPerson fails.
            dr.PushPrefix( ptd.TableName );
            IPerson person = new CPerson();
            result.CheckAndVerify( FPersons.ReadPerson( dr, columns, person ) );
            // The nested object is attached only when it read back a non-empty id; for example, a
            // PersonGuid with no joined person row leaves only PersonId set.
            if( !CIdentifier.IsNullOrEmpty(person.Id) )
              subject.Person = person;
          }
          finally
          {
            dr.PopPrefix( ptd.TableName );
          }
        }
        if( dr.IsDBNull( dt.ContractorGuidColumn.ColumnName ) )
          subject.ContractorId = CIdentifier.Empty;
        else
        {
          guid = dr.GetGuid( dt.ContractorGuidColumn.ColumnName );
          subject.ContractorId = new CIdentifier( guid );

          DSSubjects.ContractorsDataTable ctd = new DSSubjects.ContractorsDataTable();
          try
          {
            dr.PushPrefix( ctd.TableName );
            IContractor contractor = new CContractor();
            // Same pattern as the person: only a contractor with a non-empty id is attached.
            result.CheckAndVerify( FContractors.ReadContractor( dr, columns, contractor ) );
            if( !CIdentifier.IsNullOrEmpty( contractor.Id ) )
              subject.Contractor = contractor;
          }
          finally
          {
            dr.PopPrefix( ctd.TableName );
          }
        }
        if( dr.IsDBNull( dt.ContactGuidColumn.ColumnName ) )
          subject.ContactId = CIdentifier.Empty;
        else
        {
          guid = dr.GetGuid( dt.ContactGuidColumn.ColumnName );
          subject.ContactId = new CIdentifier( guid );

          DSSubjects.ContactsDataTable ctd = new DSSubjects.ContactsDataTable();
          try
          {
            dr.PushPrefix( ctd.TableName );

            IContact contact = new CContact();
            // Same pattern again for the contact, read under the contact table prefix.
            result.CheckAndVerify( FContacts.ReadContact( dr, columns, contact ) );
            if( !CIdentifier.IsNullOrEmpty( contact.Id ) )
              subject.Contact = contact;
          }
          finally
          {
            dr.PopPrefix( ctd.TableName );
          }
        }
      }
      catch( Exception exc )
      {
        result.Add( exc );
      }
      return result;
    }




    /// <summary>
    /// Zawiera tabele opisujące podmioty
    /// </summary>
    public class SubjectDataTables
    {
      /// <summary>
      /// Zapisuje początek relacji w postaci znaku '.', na miejscu kropki możliwe są wartości:
      /// Contact - szukanie pełne po relacji z tabelą Contact
      /// Contractor - szukanie pełne po relacji z tabelą Contractor 
      /// Person - szukanie pełne po relacji z tabelą Person
      /// </summary>
      public DSSubjects.SubjectsDataTable Subjects = new DSSubjects.SubjectsDataTable();
      /// <summary>
      /// The tables are shared across one translation so that every condition and join refers to
      /// the same column objects.
      /// </summary>
      public FContacts.ContactDataTables Contact = new FContacts.ContactDataTables();
      public FPersons.PersonDataTables Person = new FPersons.PersonDataTables();
      public FContractors.ContractorDataTables Contractor = new FContractors.ContractorDataTables();
      /// <summary>
      /// Joins added by TranslateCondition, keyed by path prefix so each relation is joined at most
      /// once.
      /// </summary>
      public SortedList<string, IJoinCriteria> Joins = new SortedList<string, IJoinCriteria>();

      /// <summary>
      /// Returns this level's joins followed by the joins collected by the contact tables.
      /// </summary>
      public List<IJoinCriteria> GetJoins()
      {
        List<IJoinCriteria> joins = new List<IJoinCriteria>();
        joins.AddRange(Joins.Values);
        joins.AddRange(Contact.GetJoins());
        return joins;
      }
    }

    /// <summary>
    /// Per-session state, created by the SessionData property and stored in the current session.
    /// </summary>
    class CSessionData
    {
      /// <summary>
      /// Also serves as the lock object in Initialize and Deinitialize.
      /// </summary>
      public BoolLock Initialized = new BoolLock( false );
      /// <summary>
      /// Set only while Initialize is running, so a call made during that time returns early.
      /// </summary>
      public BoolLock Initializying = new BoolLock( false );
      /// <summary>
      /// SubjectChanged subscribers for this session; the list itself is the lock for add and
      /// remove.
      /// </summary>
      public List<ResultEventHandler<SubjectChangedEventArgs>> SubjectChangedHandlers =
        new List<ResultEventHandler<SubjectChangedEventArgs>>();
    }


    #region RDTableDescription Members

    /// <summary>
    /// Returns a new result named Install and does no other work.
    /// </summary>
    public static IResult Install( IModuleInstallParams installParams )
    {
      CResult retval = new CResult( "Install" );
      return retval;
    }

    /// <summary>
    /// Returns a new result named Upgrade and does no other work.
    /// </summary>
    public static IResult Upgrade( IModuleUpgradeParams upgradeParams )
    {
      CResult retval = new CResult( "Upgrade" );
      return retval;
    }


    #endregion
  }
}
