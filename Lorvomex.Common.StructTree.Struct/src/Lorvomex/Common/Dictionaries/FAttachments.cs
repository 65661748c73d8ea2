/*
 * Keeps a per-session list of file extensions that attachments may not use, stored as a
 * structure-tree dictionary with five fixed default elements. Opening a session subscribes to firm
 * logon and logoff, which run Initialize and Deinitialize. Initialize loads the dictionary and its
 * element titles into session data, creates the dictionary with the defaults when it is missing,
 * and hooks change events that block edits to the defaults and to the dictionary itself.
 * CheckIfFormatIsOk and the two GetAllForbiddenFormats methods call Initialize before reading the
 * cache, so callers need no separate setup. Install and Upgrade create the dictionary in the
 * database at the matching versions.
 */
namespace Lorvomex.Common.Dictionaries {

  using System;
  using System.Collections.Generic;
  using System.Linq;

  using Lorvomex.Common.Defs;
  using Lorvomex.Common.Application;
  using Lorvomex.Common.DAL;
  using Lorvomex.Common.StructTree.Struct;

  using K = Lorvomex.Common.StructTree.Struct.FElementKind;
  using D = Lorvomex.Common.StructTree.Struct.FDicts;
  using E = Lorvomex.Common.StructTree.Struct.FElements;
  using IDT = Lorvomex.Common.Defs.IDataTarget;
  using IE = Lorvomex.Common.StructTree.Struct.IElement;
  using ID = Lorvomex.Common.StructTree.Struct.IDict;
  using IEK = Lorvomex.Common.StructTree.Struct.IElementKind;
  using P = Lorvomex.Common.Defs.EVRIVIKParamsValidator;
  using CancelElementChangingEventArgs = Lorvomex.Common.StructTree.Struct.CancelElementChangingEventArgs;
  using CancelDictionaryChangingEventArgs = Lorvomex.Common.StructTree.Struct.CancelDictionaryChangingEventArgs;



  /// <summary>
  /// Serwis FAttachments
  /// </summary>
  public static class FAttachments {

    /// <summary>
    /// Id słownika niedozwolonych formatów.
    /// </summary>
    public static readonly Guid dictForbiddenAttachmentFormatsGuid = new Guid("{3B51B78A-A38C-4B94-8975-06B2F88A0974}");

    /// <summary>
    /// Nazwa słownika niedozwolonych formatów.
    /// </summary>
    public const string dictForbiddenAttachmentFormatsName = "Niedozwolone formaty załączników";

    /// <summary>
    /// Skrót słownika niedozwolonych formatów.
    /// </summary>
    public const string dictForbiddenAttachmentFormatsShortcut = "Niedozwolone formaty";

    /// <summary>
    /// Statyczny konstruktor FAttachments.
    /// </summary>	
    static FAttachments() {
      // The static constructor runs once per process, the first time the class is touched; calling
      // the empty StaticConstruct is enough to trigger it. From then on every session opening
      // hooks the firm events below.
      FCommonServer.SessionOpened += FCommonServer_SessionOpened;
      FCommonServer.SessionClosing += FCommonServer_SessionClosing;
    }

    /// <summary>
    /// Wykonuje statyczny konstruktor klasy.
    /// </summary>
    public static void StaticConstruct() {
    }

    /// <summary>
    /// Each opened session adds the firm logon and logoff handlers, so Initialize and Deinitialize
    /// run whenever a firm is logged on or off.
    /// </summary>
    private static void FCommonServer_SessionOpened(object sender, SessionArgs e) {
      FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
      FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
    }

    private static void FCommonServer_SessionClosing(object sender, SessionArgs e) {
      // The handlers are removed inside a scope for the closing session's id, so the removal
      // applies to that session rather than to whichever session is current.
      using (new SessionScope(e.SessionId)) {
        FApplication.FirmLoggedOn -= FApplication_FirmLoggedOn;
        FApplication.FirmLoggedOff -= FApplication_FirmLoggedOff;
      }
    }

    private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args) {
      return FAttachments.Initialize();
    }

    private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args) {
      return FAttachments.Deinitialize();
    }

    /// <summary>
    /// Default formats.
    /// </summary>
    public static class DefaultFormatsGuids {

      /// <summary>
      /// Default .exe format.
      /// </summary>
      public static readonly Guid FormatExe = new Guid("{08255A91-0A6D-4A3D-AA3F-B97FEE565AFF}");

      /// <summary>
      /// Default .bat format.
      /// </summary>
      public static readonly Guid FormatBat = new Guid("{9451B18C-1A9B-4D4D-BC7B-F6C982BBD292}");

      /// <summary>
      /// Default .jar format.
      /// </summary>
      public static readonly Guid FormatJar = new Guid("{BD06E69D-6AA4-43DD-BC04-D27B06B71443}");

      /// <summary>
      /// Default .ps1 format.
      /// </summary>
      public static readonly Guid FormatPs1 = new Guid("{A14232F2-C1F6-42CB-B408-D6317EE284F0}");

      /// <summary>
      /// Default .com format.
      /// </summary>
      public static readonly Guid FormatCom = new Guid("{2A0AFF38-9C68-4A62-BFEB-61CCD0DC0813}");
    }

    /// <summary>
    /// Zwraca słownik zabronionych formatów.
    /// </summary>
    /// <param name="dict">Zwraca słownik zabronionych formatów</param>
    /// <returns>Wynik operacji.</returns>
    public static IResult GetForbiddenFormatsDict(out ID dict) {
      // The result starts from parameter validation, and the out value is cleared before any early
      // return. The dictionary service must initialize successfully before lookup.
      CResult result = P.Validate(FDictsResources.GetForbiddenFormatsDict);
      dict = null;
      result.Check(D.Initialize());

      if (!result.Success)
        return result;

      try {
        // The application state lock is taken only when a firm is logged on. It keeps the cached
        // dictionary from being swapped while it is read.
        using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
          // The cached dictionary filled by Initialize is preferred, and a new CDict is built from
          // it. Without a cache, the dictionary is looked up in the dictionary service by its
          // fixed Guid.
          if (SessionData.DictForbiddenFormats != null) {
            dict = new StructTree.Struct.CDict(SessionData.DictForbiddenFormats);
          } else {
            result.Check(D.GetDictByGuid(dictForbiddenAttachmentFormatsGuid, out dict));
          }

          if (dict == null) {
            // Reaching this line means neither the cache nor the lookup produced a dictionary, so
            // a not-found error is returned instead of a null success.
            return result.Add(new StructTree.Struct.ForbiddenFormatsDictNotFoundException());
          }
        }
      } catch (BadResultException e) {
        result.Add(e.Result);
      } catch (Exception eg) {
        result.Add(eg);
      }

      return result;
    }

    /// <summary>
    /// Sprawdza, czy dany format plików jest dozwolony w systemie.
    /// </summary>
    /// <param name="fileFormat">Format pliku.</param>
    /// <param name="isOk">Wynik, czy przekazany format jest dopuszczony do systemu.</param>
    /// <returns>Informacja o wyniku operacji.</returns>
    public static IResult CheckIfFormatIsOk(string fileFormat, out bool isOk) {
      CResult result = new CResult("Sprawdzenie czy format pliku jest dozwolony");
      isOk = false;
      // Initialize fills SessionData.ForbiddenFormats; if it fails, isOk stays false and the
      // failure is returned.
      result.Check(FAttachments.Initialize());
      if (!result.Success) {
        return result;
      }
      isOk = true;
      try {
        // Every dot is stripped so that ".EXE" and "exe" both become comparable to a stored title.
        // For example ".EXE" becomes "EXE", which matches "exe" under the case-insensitive
        // comparison below and makes isOk false.
        string newFileFormat = fileFormat.Replace(".", string.Empty);
        // Only the cached values are compared: element titles loaded in _GetForbiddenFormatDict,
        // or shortcuts added in CreateForbiddenFormatsDict. The Guid keys are ignored here.
        IEnumerable<string> forbiddenFormats =
          from x in SessionData.ForbiddenFormats
          select x.Value;
        foreach (string forbiddenFormat in forbiddenFormats) {
          // A match on any one forbidden value ends the scan; when nothing matches, isOk keeps the
          // true set before the try.
          if (string.Equals(forbiddenFormat, newFileFormat, StringComparison.OrdinalIgnoreCase)) {
            isOk = false;
            break;
          }
        }
        return result;
      } catch (BadResultException e) {
        result.Add(e.Result);
      } catch (Exception eg) {
        result.Add(eg);
      }
      return result;
    }

    /// <summary>
    /// Pobiera wszystkich niedozwolonye formaty jako list.
    /// </summary>
    /// <param name="list">Lista formatów.</param>
    /// <returns>Informację o wyniku operacji.</returns>
    public static IResult GetAllForbiddenFormatsAsList(out List<string> list) {
      CResult result = new CResult("Pobranie listy niedozwolonych formatów");
      list = null;
      // The out list is null when initialization fails and an empty list from here on, so later
      // failures still return a non-null list.
      result.Check(FAttachments.Initialize());
      if (!result.Success) {
        return result;
      }

      list = new List<string>();
      try {
        ID dict;
        GetForbiddenFormatsDict(out dict);

        // The session cache is used when present. Otherwise the element titles are read straight
        // from the dictionary's elements by its fixed Guid.
        if (SessionData.ForbiddenFormats != null) {
          list = (from x in SessionData.ForbiddenFormats
                  select x.Value.ToString()).ToList();
        } else {
          DREnumerable<CElement> elements;
          if (!result.Check(E.GetElements(new CIdentifier(dictForbiddenAttachmentFormatsGuid), out elements)).Success) {
            return result;
          }
          list = (from x in elements
                  select x.Title).ToList();
        }


      } catch (BadResultException e) {
        result.Add(e.Result);
      } catch (Exception eg) {
        result.Add(eg);
      }
      return result;
    }

    /// <summary>
    /// Wypisuje wszystkie niedozwolone rozszerzenia jako jeden wynik tekstowy.
    /// </summary>
    /// <param name="result">formaty tekstowe.</param>
    /// <returns>Informację o wyniku operacji.</returns>
    public static IResult GetAllForbiddenFormatsAsString(out string result) {
      CResult iResult = new CResult("Pobranie listy niedozwolonych formatów");
      result = null;
      iResult.Check(Initialize());
      if (!iResult.Success) {
        return iResult;
      }
      // The leading dot and the ", ." separator put a dot before each format. For example ["exe",
      // "bat"] gives ".exe, .bat", while an empty list leaves just ".".
      result = ".";
      try {
        List<string> list;
        // GetAllForbiddenFormatsAsList calls Initialize again, which returns at once because
        // initialization has already succeeded above.
        if (iResult.Check(GetAllForbiddenFormatsAsList(out list)).Success) {
          result += string.Join(", .", list.ToArray());
        } else {
          return iResult;
        }

      } catch (BadResultException e) {
        iResult.Add(e.Result);
      } catch (Exception eg) {
        iResult.Add(eg);
      }
      return iResult;
    }

    #region Initialization, Deinitialization

    /// <summary>
    /// Inicjalizuje serwis FAttachments.
    /// </summary>
    /// <returns>Wpisy informujące o postępie i wyniku wykonania operacji.</returns>
    public static IResult Initialize() {
      CResult result = CResult.New("Inicjalizacja serwisu FAttachments");
      // The lock object is the BoolLock held in this session's data, so concurrent calls within
      // one session are serialized. Different sessions lock different objects.
      lock (Initialized) {
        if (Initialized) {
          return result;
        } else if (Initializing) {
          return result; // dodano aby rekurencja nie była nieskończona
        }

        try {
          Initializing = true;
          // The element and element-kind services are initialized before the dictionary is loaded
          // or created, since both steps use them.
          result.Check(E.Initialize());
          result.Check(K.Initialize());

          result.Check(ManageForbiddenFormatDict());
          // After ManageForbiddenFormatDict the cached dictionary must exist. A missing id throws,
          // the catch below records it, and the service stays uninitialized with no handlers
          // attached.
          if (CIdentifier.IsNullOrEmpty(m_ForbiddenFormatDict_Id)) {
            throw new StructTree.Struct.DictNotFoundException(new CIdentifier(dictForbiddenAttachmentFormatsGuid));
          }

          // Handlers are attached and the state is flipped only on full success, so a failed
          // Initialize can be retried on the next call.
          if (result.Success) {
            E.ElementChanging += new EventHandler<CancelElementChangingEventArgs>(FElements_ElementChanging);
            D.DictionaryChanging += new EventHandler<CancelDictionaryChangingEventArgs>(FDicts_DictionaryChanging);
            Initialized.State = true;
          }
        } catch (Exception e) {
          result.Add(e);
        } finally {
          Initializing = false;
        }
      }

      return result;
    }

    /// <summary>
    /// Deinicjalizuje serwis FAttachments.
    /// </summary>
    /// <returns>Wpisy informujące o postępie i wyniku wykonania operacji.</returns>
    public static IResult Deinitialize() {
      CResult result = CResult.New("Deinicjalizacja serwisu FAttachments");
      // Deinitialize takes the same per-session lock and reentry flag as Initialize, so the two
      // cannot interleave within a session.
      lock (Initialized) {
        if (!Initialized) {
          return result;
        } else if (Initializing) {
          return result; // dodano aby rekurencja nie była nieskończona
        }

        try {
          Initializing = true;

          // Clearing both caches makes m_ForbiddenFormatDict_Id null, so the next Initialize
          // reloads the dictionary from the database.
          SessionData.DictForbiddenFormats = null;
          SessionData.ForbiddenFormats = null;


          #region Usuwanie rejestracji na zdarzenia FDicts
          // Removal with a freshly built delegate works because delegates compare equal by method
          // and target, and these static handlers have no target.
          E.ElementChanging -= new EventHandler<CancelElementChangingEventArgs>(FElements_ElementChanging);
          D.DictionaryChanging -= new EventHandler<CancelDictionaryChangingEventArgs>(FDicts_DictionaryChanging);
          #endregion

          Initialized.State = false;
        } catch (Exception e) {
          result.Add(e);
        } finally {
          Initializing = false;
        }
      }

      return result;
    }

    #endregion

    #region Install, Upgrade
    /// <summary>
    /// Wykonuje instalację modułu FAttachments.
    /// </summary>
    /// <param name="installParams">Parametry instalacji.</param>
    /// <returns>Wpisy informujące o postępie i wyniku wykonania operacji.</returns>
    public static IResult Install(IModuleInstallParams installParams) {
      CResult result = new CResult("Install ForbiddenFormatsDict");

      try {
        // The dictionary is created on install only for target databases at or above the first
        // common database version.
        if (installParams.TargetVersion.Version >= FDALUpgrader.FirstCommonDatabaseVersion) {
          result.CheckAndVerify(CreateForbiddenFormatsDict());
        }
      } catch (Exception e) {
        result.Add(e);
      }

      return result;
    }

    /// <summary>
    /// Wykonuje aktualizację modułu FAttachments.
    /// </summary>
    /// <param name="upgradeParams">Parametry aktualizacji.</param>
    /// <returns>Wpisy informujące o postępie i wyniku wykonania operacji.</returns>
    public static IResult Upgrade(IModuleUpgradeParams upgradeParams) {
      CResult result = new CResult("Upgrade");

      try {
        // On upgrade the dictionary is created only when the module passes through version 22.0.
        if (upgradeParams.UpgradingModuleToVersion(new Version(22, 0))) {
          result.CheckAndVerify(CreateForbiddenFormatsDict());
        }
      } catch (Exception e) {
        result.Add(e);
      }

      return result;
    }
    #endregion

    #region Event handling


    static void FElements_ElementChanging(object sender, CancelElementChangingEventArgs args) {

      // No checks run during database processing, in a common-data session, or while replication
      // is in progress, so those paths can write elements freely.
      if (Lorvomex.Common.DAL.FDatabase.Processing || FCommonServer.CurrentSession.CommonDataSessionState == CommonDataState.CommonData
          || ReplicationScope.ReplicationInProgress) {
        return;
      }

      // Any element without an element kind cancels the whole event, before the default-format
      // check that depends on that kind.
      if (args.Elements.Any(x => CIdentifier.IsNullOrEmpty(x.ElementKind))) {
        args.CancelEvent("Rodzaj elementu nie został określony");
        return;
      }

      // Elements can still be added to the forbidden-formats dictionary, but any other change to
      // one of the five fixed default Guids is cancelled. Non-default elements of the dictionary
      // pass through.
      if (args.Elements.Any(x =>
      x.ElementKind.Equals(m_ForbiddenFormatDict_Id)
      && args.ChangeType != DataChangeType.Add
      && (x.Id.GuidId == DefaultFormatsGuids.FormatBat
        || x.Id.GuidId == DefaultFormatsGuids.FormatExe
        || x.Id.GuidId == DefaultFormatsGuids.FormatJar
        || x.Id.GuidId == DefaultFormatsGuids.FormatPs1
        || x.Id.GuidId == DefaultFormatsGuids.FormatCom))) {
        args.CancelChange("Wykonywanie operacji na domyślnych elementach słownika niedozwolonych formatów zabronione");
        return;
      }
    }

    private static void FDicts_DictionaryChanging(object sender, CancelDictionaryChangingEventArgs args) {
      if (FDatabase.Processing) return;

      // An added dictionary exists only as NewDict, while modify and delete describe an existing
      // dictionary in OldDict, so the one to check is picked by change type.
      ID target = (args.ChangeType == DataChangeType.Add) ? args.NewDict : args.OldDict;

      // Only the forbidden-formats dictionary, matched by its fixed Guid, is guarded; other
      // dictionaries and targets without an id are ignored.
      if (target == null || CIdentifier.IsNullOrEmpty(target.Id) || !target.Id.GuidId.Equals(dictForbiddenAttachmentFormatsGuid)) return;

      // Deleting or modifying this dictionary is cancelled, while adding it falls through the
      // switch and is allowed, which lets CreateForbiddenFormatsDict save it.
      switch (args.ChangeType) {
        case DataChangeType.Delete:
          args.CancelEvent(string.Format("Usuwanie słownika '{0}' jest zabronione", dictForbiddenAttachmentFormatsName));
          return;
        case DataChangeType.Modify:
          args.CancelEvent(string.Format("Modyfikacja słownika '{0}' jest zabroniona", dictForbiddenAttachmentFormatsName));
          return;
      }
    }
    #endregion

    #region Properties
    private static CSessionData SessionData {
      get {
        // All state of this class is kept per session under the key "FAttachments". A session
        // without it gets a fresh CSessionData stored on first access.
        string key = typeof(FAttachments).Name;
        CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(key);
        if (data == null) {
          data = new CSessionData();

          FCommonServer.CurrentSession[key] = data;
        }
        return data;
      }
    }

    /// <summary>
    /// Określa, czy serwis został zainicjowany.
    /// </summary>
    private static BoolLock Initialized {
      get { return SessionData.Initialized; }
      set { SessionData.Initialized = value; }
    }

    /// <summary>
    /// Okresla, czy serwis jest jest inicjowany w chwili obecnej.
    /// </summary>
    private static bool Initializing {
      get { return SessionData.Initializing; }
      set { SessionData.Initializing = value; }
    }

    /// <summary>
    /// ID słownika dla FAttachments.
    /// </summary>
    private static IIdentifier m_ForbiddenFormatDict_Id {
      // The id is derived from the cached dictionary and is null whenever no dictionary is cached,
      // for example after Deinitialize.
      get {
        if (SessionData.DictForbiddenFormats == null) {
          return null;
        }
        return SessionData.DictForbiddenFormats.Id;
      }
    }
    #endregion

    #region Private methods
    private static CResult _GetForbiddenFormatDict(out IIdentifier forbiddenFormatDictId) {
      CResult result = new CResult("Pobranie słownika zabronionych formatów");

      // A load is attempted only when nothing is cached yet; with a cached dictionary, the method
      // just returns its id.
      if (CIdentifier.IsNullOrEmpty(m_ForbiddenFormatDict_Id)) {
        ID forbiddenFormatsDict = null;

        result.Add(D.GetDict(new CIdentifier(dictForbiddenAttachmentFormatsGuid), out forbiddenFormatsDict));

        // If the dictionary is not found, nothing is cached and the out id is null, which
        // ManageForbiddenFormatDict treats as the cue to create it.
        if (result.Success && forbiddenFormatsDict != null) {
          SessionData.DictForbiddenFormats = forbiddenFormatsDict;

          forbiddenFormatDictId = m_ForbiddenFormatDict_Id;
          DREnumerable<CElement> elements;
          if (!result.Check(E.GetElements(new CIdentifier(dictForbiddenAttachmentFormatsGuid), out elements)).Success) {
            return result;
          }
          // Each element is cached by its Guid with its title, and the element enumeration is
          // disposed afterwards. An element Guid already in the cache makes Dictionary.Add throw,
          // which Initialize catches and records.
          using (elements) {
            if (SessionData.ForbiddenFormats == null) {
              SessionData.ForbiddenFormats = new Dictionary<Guid, string>();
            }
            foreach (CElement element in elements) {
              SessionData.ForbiddenFormats.Add(element.Id.GuidId, element.Title);
            }

          }
        }
      }

      forbiddenFormatDictId = m_ForbiddenFormatDict_Id;
      return result;
    }

    private static IResult CreateForbiddenFormatsDict() {
      CResult result = new CResult("Tworzenie słownika zabronionych formatów");
      // The dictionary uses the fixed Guid, so the lookup in _GetForbiddenFormatDict and the
      // change handlers can recognize it. CompleteRead is set before the dictionary is saved.
      ID forbiddenFormatsDict = new CDict(dictForbiddenAttachmentFormatsGuid, dictForbiddenAttachmentFormatsShortcut, dictForbiddenAttachmentFormatsName, "CMN") {
        CompleteRead = true
      };
      result.Add(D.SaveDict(forbiddenFormatsDict));

      // The cache is replaced rather than appended to, so it holds exactly the defaults added
      // below.
      SessionData.ForbiddenFormats = new Dictionary<Guid, string>();


      #region Initialize exe element
      IE element;
      result.CheckAndVerify(E.NewElement(forbiddenFormatsDict.Id, out element));
      element.Shortcut = "exe";
      element.Title = "exe";
      // Each new element's Guid is overwritten with a fixed default Guid before saving;
      // FElements_ElementChanging relies on these Guids to refuse changes to the defaults.
      element.Id.GuidId = DefaultFormatsGuids.FormatExe;
      result.CheckAndVerify(E.SaveElement(element));
      SessionData.ForbiddenFormats.Add(DefaultFormatsGuids.FormatExe, element.Shortcut);
      #endregion

      #region Initialize bat element
      result.CheckAndVerify(E.NewElement(forbiddenFormatsDict.Id, out element));
      element.Shortcut = "bat";
      element.Title = "bat";
      element.Id.GuidId = DefaultFormatsGuids.FormatBat;
      result.CheckAndVerify(E.SaveElement(element));
      SessionData.ForbiddenFormats.Add(DefaultFormatsGuids.FormatBat, element.Shortcut);
      #endregion

      #region Initialize jar element
      result.CheckAndVerify(E.NewElement(forbiddenFormatsDict.Id, out element));
      element.Shortcut = "jar";
      element.Title = "jar";
      element.Id.GuidId = DefaultFormatsGuids.FormatJar;
      result.CheckAndVerify(E.SaveElement(element));
      SessionData.ForbiddenFormats.Add(DefaultFormatsGuids.FormatJar, element.Shortcut);
      #endregion

      #region Initialize ps1 element
      result.CheckAndVerify(E.NewElement(forbiddenFormatsDict.Id, out element));
      element.Shortcut = "ps1";
      element.Title = "ps1";
      element.Id.GuidId = DefaultFormatsGuids.FormatPs1;
      result.CheckAndVerify(E.SaveElement(element));
      SessionData.ForbiddenFormats.Add(DefaultFormatsGuids.FormatPs1, element.Shortcut);
      #endregion

      #region Initialize com element
      result.CheckAndVerify(E.NewElement(forbiddenFormatsDict.Id, out element));
      element.Shortcut = "com";
      element.Title = "com";
      element.Id.GuidId = DefaultFormatsGuids.FormatCom;
      result.CheckAndVerify(E.SaveElement(element));
      SessionData.ForbiddenFormats.Add(DefaultFormatsGuids.FormatCom, element.Shortcut);
      #endregion

      // The dictionary is marked unchanged only when every save succeeded. On failure a creation
      // error is added and the dictionary is not cached, so Initialize reports it as not found.
      if (result) {
        ((CDataTargetFasade)forbiddenFormatsDict).DataState = Lorvomex.Common.Defs.DataState.Unchanged;
      } else {
        result.Add(new CannotCreateForbiddenFormatsDictException());
        return result;
      }

      // Caching the dictionary makes m_ForbiddenFormatDict_Id non-empty, which is the condition
      // Initialize checks after ManageForbiddenFormatDict.
      SessionData.DictForbiddenFormats = forbiddenFormatsDict;

      return result;
    }

    private static IResult ManageForbiddenFormatDict() {
      CResult result = P.Validate("FAttachments.ManageForbiddenFormatDict");

      // Lookup and possible creation run under the application state lock when a firm is logged
      // on, so they happen as one step.
      using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn)) {
        IIdentifier forbiddenFormatDictId = null;

        // A failed lookup is returned as is, while a successful lookup that found no dictionary
        // leads to its creation.
        if (!result.Add(_GetForbiddenFormatDict(out forbiddenFormatDictId))) {
          return result;
        } else {
          if (forbiddenFormatDictId == null) {
            result.Check(CreateForbiddenFormatsDict());
          }
        }
      }

      return result;
    }
    #endregion

    #region Session data
    /// <summary>
    /// One instance per session holds the initialization flags, the cached dictionary and the
    /// Guid-to-format map. It stays empty until Initialize or CreateForbiddenFormatsDict fills it.
    /// </summary>
    class CSessionData {
      public bool Initializing = false;

      public BoolLock Initialized = new BoolLock(false);

      public ID DictForbiddenFormats = null;

      public Dictionary<Guid, string> ForbiddenFormats = null;
    }
    #endregion
  }

}
