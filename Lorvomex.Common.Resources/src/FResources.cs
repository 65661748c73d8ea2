/*
 * Supplies the application's display texts, bitmaps, icons and image lists, picking a resource set
 * by the current product line and falling back to a common resource set when the line's set has no
 * entry. Settings such as the product line, module name, version and an override ResourceManager
 * live in a per-session CSessionData object fetched through the pluggable ISessionDataStorage.
 * Built image lists sit in one static cache shared by every session. Most composite names are
 * chains of properties: header and footer texts resolve to ModuleNameWithCompanyAndProductLine or
 * CompanyAndProductLineName, which read ProductLineName through GetString and the two-step lookup
 * in GetObject. GetString(name, moduleName) overrides ModuleName for the calling thread only while
 * it runs, so each composite read inside that call sees the given module.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;

namespace Lorvomex.Common.Resources
{
  public static class FResources
  {
    private class CSessionData
    {
      public bool WasProductLineSet;
      public SageProductLine ProductLine;
      /// <summary>
      /// Set through DisplayManager; null lets the session's product line choose the resource set
      /// in LineResourceManager.
      /// </summary>
      public ResourceManager DisplayResources;
      public string ModuleCodeForOnlineHelp;
      public string ModuleName = "Brak nazwy modułu";
      public string ModuleVersion = "1.0";
      public string ModuleDescription = "Brak opisu modułu";
      /// <summary>
      /// Read from CommonResourceManager each time a new session object is created, so the text
      /// comes from the thread's current UI culture at that moment.
      /// </summary>
      public string Copyright = CommonResourceManager.GetString("Copyright");
    }

    /// <summary>
    /// Process-wide state. It holds the storage that maps session keys to CSessionData, which is
    /// NoSessionDataStorage until SessionDataStorage is assigned. It also holds the image-list
    /// cache, keyed first by enum type and then by scale.
    /// </summary>
    private class CStaticData
    {
      public ISessionDataStorage SessionDataStorage = new NoSessionDataStorage();
      public Dictionary<Type, Dictionary<int, ImageList>> ImageLists = new Dictionary<Type,Dictionary<int,ImageList>>();
    }

    /// <summary>
    /// Created once for the type and never replaced; only its fields change.
    /// </summary>
    private static readonly CStaticData StaticData = new CStaticData();
    /// <summary>
    /// Per-thread override for ModuleName, set only while GetString(resourceName, moduleName) runs.
    /// Because the field is ThreadStatic, a value set on one thread is not seen by others, and it
    /// starts as null on every thread.
    /// </summary>
    [ThreadStatic]
    private static string tempModuleName;
    /// <summary>
    /// Serializes GetImageList, so two threads cannot both build and add the same type and scale,
    /// which would make Dictionary.Add throw for the duplicate key.
    /// </summary>
    private static readonly object objToLock = new object();

    #region Zarządzanie sesją

    /// <summary>
    /// Every public setting below reads and writes through this getter, so they all share one
    /// session object per storage key.
    /// </summary>
    private static CSessionData SessionData
    {
      get
      {
        // A storage set to null makes every session-backed property throw this exception instead
        // of a null reference further in.
        if (StaticData.SessionDataStorage == null)
          throw new Exception("Serwis FResources nie został poprawnie zainicjalizowany: Brak interface ISessionDataStorage");

        // typeof(FResources).Name yields "FResources", the single key under which this class keeps
        // its session object.
        var sessionKey = typeof(FResources).Name;
        var sessionData = SessionDataStorage.GetSessionData<CSessionData>(sessionKey);
        // On first access the new object is both stored and returned, so later reads get the same
        // instance and writes to its fields persist for the session.
        if (sessionData == null)
          SessionDataStorage.SetSessionData(sessionKey, sessionData = new CSessionData());

        return sessionData;
      }
    }

    public static ISessionDataStorage SessionDataStorage
    {
      get { return StaticData.SessionDataStorage; }
      // A storage that is not a NoSessionDataStorage carries nothing over when it is replaced, so
      // values set before such a replacement stay behind in the old storage.
      set
      {
        // Uwaga: Wszelkie dane wrzucone do produkcyjnego static data, które nie mają swojego ISessionDataStorage zostaną przeniesione do tego nowego wprowadzonego
        if (StaticData.SessionDataStorage is NoSessionDataStorage)
        {
          (StaticData.SessionDataStorage as NoSessionDataStorage).CopyTo(value);
        }
        // Assigned after the copy so the copy still reads from the old storage before it is
        // dropped.
        StaticData.SessionDataStorage = value;
      }
    }



    #endregion

    #region MS Comment Dictionary

    /// <summary>
    /// Optional per-session ResourceManager. When it is non-null, LineResourceManager returns it
    /// instead of the product-line set, so GetObject looks there first and then in the common
    /// resources.
    /// </summary>
    public static ResourceManager DisplayManager
    {
        get { return SessionData.DisplayResources; }
        set { SessionData.DisplayResources = value; }
    }

    #endregion

    public static void StaticConstruct()
    {
    }

    #region Ustawienia Generalne

    /// <summary>
    /// True once ProductLine has been assigned in this session, which tells an explicit choice
    /// apart from the enum's default value.
    /// </summary>
    public static bool WasProductLineSet
    {
      get
      {
        return SessionData.WasProductLineSet;
      }
    }

    ///<summary>Linia Produktowa aplikacji</summary>
    public static SageProductLine ProductLine
    {
      get
      {
        return SessionData.ProductLine;
      }
      // The flag is raised together with the value, so even assigning the enum's default value
      // counts as set.
      set
      {
        SessionData.ProductLine = value;
        SessionData.WasProductLineSet = true;

      }
    }

    public static string ModuleName
    {
      get
      {
        //jeżeli mamy ustawioną nazwę na wątku, to ją zwracamy
        if (tempModuleName != null) return tempModuleName;
        return SessionData.ModuleName;
      }
      // Writes only the session value; on a thread inside GetString(resourceName, moduleName) the
      // override still hides it until that call returns.
      set
      {
        SessionData.ModuleName = value;
      }
    }

    public static string ModuleVersion
    {
      get { return SessionData.ModuleVersion; }
      set { SessionData.ModuleVersion = value; }
    }

    public static string ModuleCodeForOnlineHelp
    {
      get { return SessionData.ModuleCodeForOnlineHelp; }
      set { SessionData.ModuleCodeForOnlineHelp = value; }
    }

    public static string Copyright
    {
      get { return SessionData.Copyright; }
      set { SessionData.Copyright = value; }
    }

    public static string ModuleDescription
    {
      get { return SessionData.ModuleDescription; }
      set { SessionData.ModuleDescription = value; }
    }

    #endregion

    /// <summary>
    /// Chooses the resource set for every lookup: an explicit DisplayManager takes precedence,
    /// otherwise the session's ProductLine picks a generated resource class. A line that was never
    /// set holds the enum's default value and is routed like any other value.
    /// </summary>
    private static ResourceManager LineResourceManager
    {
      get
      {
        if (SessionData.DisplayResources != null)
          return SessionData.DisplayResources;

        switch (SessionData.ProductLine)
        {
          case SageProductLine.LorvomexStart:
            return LorvomexStartResources.ResourceManager;
          // Lorvomex and LorvomexPro share one resource set. Any line not listed falls back to the
          // ERP resources.
          case SageProductLine.Lorvomex:
          case SageProductLine.LorvomexPro:
            return LorvomexResources.ResourceManager;
          case SageProductLine.Sage50c:
            return Sage50cResources.ResourceManager;
          case SageProductLine.LorvomexERP:
            return LorvomexERPResources.ResourceManager;
          case SageProductLine.LorvomexERPStandard:
            return LorvomexERPStandardResources.ResourceManager;
          case SageProductLine.LorvomexERPExtra:
              return LorvomexERPExtraResources.ResourceManager;
          default:
            return LorvomexERPResources.ResourceManager;
        }
      }
    }

    private static ResourceManager CommonResourceManager
    {
      get { return CommonResources.ResourceManager; }
    }

    #region Obsługa ogólna

    /// <summary>
    /// Passes no culture, so the ResourceManager uses the thread's current UI culture.
    /// </summary>
    public static T GetObject<T>(string resourceName)
    {
      return GetObject<T>(resourceName, null);
    }

    /// <summary>
    /// Tries the line resource set first and the common set second, using the given culture when
    /// one is passed. Returns default(T) when neither set has the name, for example null for string
    /// or Bitmap. A found value of another type makes the cast throw InvalidCastException rather
    /// than return default.
    /// </summary>
    public static T GetObject<T>(string resourceName, CultureInfo culture)
    {
      object resource = null;
      if (culture == null)
        resource = LineResourceManager.GetObject(resourceName);
      else
        resource = LineResourceManager.GetObject(resourceName, culture);
      // Reached when the line set has no such name; the common set is consulted for every product
      // line.
      if (resource == null)
      {
        if (culture == null)
          resource = CommonResourceManager.GetObject(resourceName);
        else
          resource = CommonResourceManager.GetObject(resourceName, culture);
      }
      if (resource == null)
        return default(T);
      return (T)resource;
    }

    //Metoda za pomocą nazwy zasobu pobiera nazwę z właściwego projektu resources
    public static string GetString(string resourceName)
    {
      // Names listed here are computed by the properties below rather than read from resources, so
      // for example GetString("WindowHeaderText") returns CompanyAndProductLineName. Any other
      // name, such as "ProductLineName", goes to GetObject<string> and yields null when it is
      // absent from both sets.
      switch (resourceName)
      {
        case "ApplicationWindowHeaderText":
          return ApplicationWindowHeaderText;
        case "ReportsFooterText":
          return ReportsFooterText;
        case "WindowHeaderText":
          return WindowHeaderText;
        case "DialogWindowHeaderText":
          return DialogWindowHeaderText;
        case "MessageHeaderText":
          return MessageHeaderText;
        case "ModuleNameInMessage":
          return ModuleNameInMessage;
        case "ModuleNameForSendProblem":
          return ModuleNameForSendProblem;
        case "WizardHeaderText":
          return WizardHeaderText;
        case "SBC_WindowHeaderText":
          return SBC_WindowHeaderText;
        case "PK_VBA_FooterText":
          return PK_VBA_FooterText;
        case "SystemChangesFileName":
          return SystemChangesFileName;
        case "LicenceAgreementFileName":
          return LicenceAgreementFileName;
        case "Copyright":
          return Copyright;
        case "CommandLineToolName":
          return CommandLineToolName;
        case "LicencingFamilyName":
          return LicencingFamilyName;
        case "MyDocumentsProductLineName":
          return MyDocumentsProductLineName;
        case "SystemNameInMessage":
          return SystemNameInMessage;
        case "SystemNameInMessage_D":
          return SystemNameInMessage_D;
        case "SystemAndProductLineName":
          return SystemAndProductLineName;
        case "SystemAndProductLineName_D":
          return SystemAndProductLineName_D;
        case "ModuleNameWithSystemAndProductLine":
          return ModuleNameWithSystemAndProductLine;
        case "ModuleNameWithVersionAndSystemAndProductLine":
          return ModuleNameWithVersionAndSystemAndProductLine;
        case "ModuleNameWithVersion":
          return ModuleNameWithVersion;
        case "CompanyAndProductLineName":
          return CompanyAndProductLineName;
        // Both names return the current ModuleName, including a thread override set by the
        // two-argument GetString.
        case "ModuleName":
        case "DesktopName":
          return ModuleName;
        case "ModuleVersion":
        case "DesktopVersion":
          return ModuleVersion;
        case "ModuleCodeForOnlineHelp":
          return ModuleCodeForOnlineHelp;
        case "ModuleDesription":
          return ModuleDescription;
        case "ModuleNameWithProductLine":
          return ModuleNameWithProductLine;
        case "ModuleNameWithCompanyAndProductLine":
          return ModuleNameWithCompanyAndProductLine;
        case "ModuleNameWithVersionAndCompanyAndProductLine":
          return ModuleNameWithVersionAndCompanyAndProductLine;
        case "ModuleNameWithVersionAndCompanyAndProductLineAndCopyright":
          return ModuleNameWithVersionAndCompanyAndProductLineAndCopyright;
        case "WindowsServiceName":
          return WindowsServiceName;
        case "WindowsServiceDisplayName":
          return WindowsServiceDisplayName;
             
        // This branch must stay the path for "ProductLineName", "ProductLineNameSuffix" and the
        // two module-list names. Their properties call GetString with those same names, so adding
        // one of them as a case that returns its own property would recurse without end.
        default:
          return GetObject<string>(resourceName);
      }
    }
    
    //Używanie GetString z tempModuleName jako ThreadStatic zmienną
    public static string GetString(string resourceName, string moduleName)
    {
      // Sets the thread override, resolves the name, then clears the override in finally, so an
      // exception still leaves ModuleName back on the session value for this thread. For example,
      // GetString("ModuleNameInMessage", "Handel") returns ModuleNameWithCompanyAndProductLine
      // computed with ModuleName equal to "Handel".
      try
      {
        tempModuleName = moduleName;
        return GetString(resourceName);
      }
      finally
      {
        tempModuleName = null;
      }
    }
    
    public static string GetMFCResourceName(string resourceName)
    {
      // LorvomexStart and any unlisted line get no suffix. For example, "Logo" on LorvomexPro
      // becomes "Logo_SYM_PRO", while ERP and ERPStandard share "_SYM_ERP".
      string mfcOffix = string.Empty;
      // Reads the session's ProductLine; DisplayManager has no effect on the suffix.
      switch (ProductLine)
      {
        case SageProductLine.Lorvomex:
          mfcOffix = "_SYM";
          break;
        case SageProductLine.LorvomexPro:
          mfcOffix = "_SYM_PRO";
          break;
        case SageProductLine.Sage50c:
          mfcOffix = "_SYM_50c";
          break;
        case SageProductLine.LorvomexERP:
        case SageProductLine.LorvomexERPStandard:
          mfcOffix = "_SYM_ERP";
          break;
        case SageProductLine.LorvomexERPExtra:
          mfcOffix = "_SYM_ERP_EXTRA";
          break;
      }
      return resourceName + mfcOffix;
    }
    #endregion

    #region Nagłówki okien

    /// <summary>
    /// Several header and footer texts are aliases: ApplicationWindowHeaderText, PK_VBA_FooterText,
    /// ReportsFooterText and CommandLineToolName all end in
    /// ModuleNameWithVersionAndCompanyAndProductLine, so changing that one property changes all of
    /// them.
    /// </summary>
    public static string ApplicationWindowHeaderText { get { return ModuleNameWithVersionAndCompanyAndProductLine; } }

    /// <summary>
    /// WindowHeaderText and WizardHeaderText carry only the product-line name. The dialog, message,
    /// module-in-message and SBC headers add the module name and any ERP suffix.
    /// </summary>
    public static string WindowHeaderText { get { return CompanyAndProductLineName; } }
    public static string DialogWindowHeaderText { get { return ModuleNameWithCompanyAndProductLine; } }
    public static string MessageHeaderText { get { return ModuleNameWithCompanyAndProductLine; } }
    public static string ModuleNameInMessage { get { return ModuleNameWithCompanyAndProductLine; } }
    public static string WizardHeaderText { get { return CompanyAndProductLineName; } }
    public static string SBC_WindowHeaderText { get { return ModuleNameWithCompanyAndProductLine; } }
    public static string PK_VBA_FooterText { get { return ModuleNameWithVersionAndCompanyAndProductLine; } }

    #endregion

    #region Wydruki

    public static string ReportsFooterText { get { return ModuleNameWithVersionAndCompanyAndProductLine; } }

    #endregion

    #region Pliki

    /// <summary>
    /// Parts are joined with single spaces. With a line name "P", Sage50c gives "P -
    /// Aktualności.pdf", while every other line puts CompanyName and a space in front of that text.
    /// </summary>
    public static string SystemChangesFileName
    {
      get
      {
        if (ProductLine == SageProductLine.Sage50c)
          return String.Join(" ", MyDocumentsProductLineName, "- Aktualności.pdf");
        else
          return String.Join(" ", CompanyName, MyDocumentsProductLineName, "- Aktualności.pdf");
      }
    }

    public static string LicenceAgreementFileName { get { return "Umowa licencyjna.pdf"; } }

    #endregion

    #region Odwołania w kodzie

    public static string CompanyName { get { return "Veltrix"; } }
    public static string CommandLineToolName {      get { return ModuleNameWithVersionAndCompanyAndProductLine; }    }
    #endregion

    #region Nazwy
    /// <summary>
    /// Nie używać bezpośrednio w Desktop, zamiast tego FResources.GetModuleNameWithProductLine
    /// </summary>
    public static string ProductLineName { get { return GetString("ProductLineName"); } }
    /// <summary>
    /// Resolved through GetString's default branch; null when neither resource set has the name.
    /// </summary>
    public static string ProductLineNameSuffix { get { return GetString("ProductLineNameSuffix"); } }
    public static string ModuleProductLineNameSuffix { get { return GetModuleProductLineNameSuffix(ModuleName); } }

    /// <summary>
    /// Returns the suffix only for modules that ModuleHasProductLineNameSuffix accepts and null
    /// otherwise. String.Join in ModuleNameWithProductLine renders that null as an empty string.
    /// </summary>
    public static string GetModuleProductLineNameSuffix(string moduleName)
    {
      if (ModuleHasProductLineNameSuffix(moduleName))
        return ProductLineNameSuffix;
      else
        return null;
    }

    private static bool ModuleHasProductLineNameSuffix(string moduleName)
    {
      // Only the three ERP lines qualify, and on them only module names beginning with one of the
      // four prefixes; StartsWith(string) compares with the current culture. For example, "Handel
      // Plus" gives true on LorvomexERP and false on Lorvomex. A null moduleName throws on the ERP
      // lines, but on other lines the check never runs.
      if (ProductLine == SageProductLine.LorvomexERP || ProductLine == SageProductLine.LorvomexERPStandard || ProductLine == SageProductLine.LorvomexERPExtra)
        if (moduleName.StartsWith("Kadry") ||
          moduleName.StartsWith("Finanse") ||
          moduleName.StartsWith("Handel") ||
          moduleName.StartsWith("Środki"))
          return true;
      return false;
    }
    /// <summary>
    /// The enum member's name, for example "LorvomexPro" for SageProductLine.LorvomexPro.
    /// </summary>
    public static string LicencingFamilyName { get { return ProductLine.ToString(); } }
    public static string ModuleNameForSendProblem
    {
      get
      {
        // Sage50c uses the product-line name alone; other lines append the module name, so line
        // "P" and module "M" give "P M".
        if (ProductLine == SageProductLine.Sage50c)
          return String.Join(" ", ProductLineName);
        return String.Join(" ", ProductLineName, ModuleName);
      }
    }

    public static string MyDocumentsProductLineName { get { return ProductLineName; } }
    
    [Obsolete("Proszę używać SystemNameInMessage")]
    public static string SystemAndProductLineName { get { return "System " + ProductLineName; } }
    [Obsolete("Proszę używać SystemNameInMessage_D")]
    public static string SystemAndProductLineName_D { get { return "Systemu " + ProductLineName; } }
    
    [Obsolete()]
    public static string ModuleNameWithSystemAndProductLine { get { return String.Join(" ", SystemAndProductLineName, ModuleName); } }
    [Obsolete()]
    public static string ModuleNameWithVersionAndSystemAndProductLine { get { return String.Join(" ", SystemAndProductLineName, ModuleName, ModuleVersion); } }

    public static string SystemNameInMessage { get { return CompanyAndProductLineName; } }
    public static string SystemNameInMessage_D { get { return "systemu " + CompanyAndProductLineName; } }
    /// <summary>
    /// Coalesces to "" so that text built from it never holds null when the resources lack
    /// ProductLineName.
    /// </summary>
    public static string CompanyAndProductLineName { get { return ProductLineName ?? ""; } }

    /// <summary>
    /// Joins line name, module name and optional suffix with spaces, then trims. Line "P", module
    /// "Handel" and a null suffix give "P Handel ", trimmed to "P Handel". An empty line name gives
    /// " Handel ", trimmed to "Handel".
    /// </summary>
    public static string ModuleNameWithProductLine { get { return String.Join(" ", ProductLineName, ModuleName, ModuleProductLineNameSuffix).Trim(); } }
    [Obsolete]
    public static string ModuleNameWithVersion { get { return String.Join(" ", ModuleName, ModuleVersion); } }

    public static string ModuleNameWithCompanyAndProductLine { get { return ModuleNameWithProductLine ?? ""; } }
    /// <summary>
    /// Appends the version after a space, so "P Handel" with version "1.0" gives "P Handel 1.0".
    /// </summary>
    public static string ModuleNameWithVersionAndCompanyAndProductLine { get { return String.Join(" ", ModuleNameWithCompanyAndProductLine, ModuleVersion); } }
    public static string ModuleNameWithVersionAndCompanyAndProductLineAndCopyright { get { return String.Join(", ", ModuleNameWithVersionAndCompanyAndProductLine, Copyright); } }

    /// <summary>
    /// This is always built from the Lorvomex member, whatever the installed line: "Veltrix_Lorvomex"
    /// here and "Veltrix Lorvomex" for the display name.
    /// </summary>
    public static string WindowsServiceName { get { return String.Format("{0}_{1}", CompanyName, SageProductLine.Lorvomex.ToString()); } }//Nazwa Service
    public static string WindowsServiceDisplayName { get { return String.Format("{0} {1}", CompanyName, SageProductLine.Lorvomex.ToString()); } }//Nazwa wyswyetlana

    /// <summary> Nie powinien być używany bezpośrednio mówić  o ProductLineName w Desktop-pie. 
    /// Do tego służy FResources.ProductLineName</summary>
    public static List<string> PossibleProductLineModules { get { return GetString("PossibleProductLineModules").Split(',').ToList(); } }
    /// <summary>
    /// Both lists split the resource string on commas without trimming, so "A, B" yields "A" and "
    /// B". A missing resource makes GetString return null, and Split then throws
    /// NullReferenceException.
    /// </summary>
    public static List<string> ModulesExcludingDatabase { get { return GetString("ModulesExcludingDatabase").Split(',').ToList(); } }

    /// We need this because to covert licences to new name
    public static string[] HiddenModulesLicencePrefixes
    {
      // LorvomexERPExtra gets an empty array and Sage50c gets five prefixes. Every other line,
      // including one that was never set, gets the two shared prefixes. A new array is built on
      // each read, so a caller changing it affects no one else.
      get
      {
        if (ProductLine == SageProductLine.LorvomexERPExtra)
          return new string[0];
        else if (ProductLine == SageProductLine.Sage50c)
          return new string[] { "FKF", "HMF", "STF", "FBI", "MZZ" };
        else
          return new string[] { "FBI", "MZZ" };
      }
    }

    /// <summary>
    /// Reads each line's ProductLineName straight from its generated resource class. Unlike the
    /// ProductLineName property, it ignores DisplayManager and the session's line. Values outside
    /// the listed cases return the fixed "Nieznana linia" text.
    /// </summary>
    public static string GetProductLineName(SageProductLine prodLine)
    {
      switch (prodLine)
      {
        case SageProductLine.LorvomexStart:
          return LorvomexStartResources.ProductLineName;
        case SageProductLine.Lorvomex:
        case SageProductLine.LorvomexPro:
          return LorvomexResources.ProductLineName;
        case SageProductLine.Sage50c:
          return Sage50cResources.ProductLineName;
        case SageProductLine.LorvomexERP:
          return LorvomexERPResources.ProductLineName;
        case SageProductLine.LorvomexERPStandard:
            return LorvomexERPStandardResources.ProductLineName;
        case SageProductLine.LorvomexERPExtra:
            return LorvomexERPExtraResources.ProductLineName;
      }
      return "Nieznana linia";
    }

    /// <summary>
    /// Używać tylko przez ty metody:
    /// FResources.GetModuleNameWithCompanyAndProductLine
    /// FResources.GetModuleNameForAboutWindow
    /// FResources.GetModuleNameForUpdateDialog
    /// FResources.GetModuleNameInMessage
    /// FResources.GetModuleNameForReportsFooter
    /// LicResources.GetModuleNameInMessage
    /// </summary>
    /// <param name="moduleName"></param>
    /// <returns></returns>
    [Obsolete("Nie powinna się nigdzie pojawić nazwa modułu z linią produktową bez nazwy firmy 'Veltrix'")]
    public static string GetModuleNameWithProductLine(string moduleName)
    {
      // Uses the given moduleName as is, with no ERP suffix and no trimming, unlike
      // ModuleNameWithProductLine.
      return string.Join(" ", ProductLineName, moduleName);
    }

    public static string GetModuleNameForAboutWindow(string moduleName)
    {
      // Goes through the thread-override GetString, so the result is
      // ModuleNameWithCompanyAndProductLine with moduleName in place of the session module, and
      // the ERP suffix rule is applied to moduleName.
      return GetString("ModuleNameWithCompanyAndProductLine", moduleName);
    }

    public static string GetModuleNameWithCompanyName(string moduleName)
    {
      // Same computation and result as GetModuleNameForAboutWindow.
      return GetString("ModuleNameWithCompanyAndProductLine", moduleName);
    }

    public static string GetModuleNameForUpdateDialog()
    {
      // When the resources give a non-blank product-line name, the module name is left out and
      // CompanyAndProductLineName is returned. Otherwise ModuleName is returned, which honours a
      // thread override.
      if (!String.IsNullOrWhiteSpace(ProductLineName))
        return SystemNameInMessage;
      return ModuleName;
    }

    ///<summary>Powinna zwracać coś w stylu: Lorvomex Handel Plus w komunikatach</summary>
    public static string GetModuleNameInMessage(string moduleName)
    {
      // "ModuleNameInMessage" maps to ModuleNameWithCompanyAndProductLine, evaluated with
      // moduleName as the thread override.
      return GetString("ModuleNameInMessage", moduleName);
    }

    ///<summary>Używać do stopki w wydrukach</summary>
    public static string GetModuleNameForReportsFooter(string moduleName)
    {
      // "ReportsFooterText" resolves to the versioned form, so the footer also carries the
      // session's ModuleVersion.
      return GetString("ReportsFooterText", moduleName);
    }   

    /// <summary>
    /// Plain resource lookups through GetString's default branch; each is null when the name is
    /// absent from both sets.
    /// </summary>
    public static string WhiteListSuccessfullyVerified { get { return GetString("WhiteListSuccessfullyVerified"); } }
    public static string WhiteListSuccessfullyVerifiedOverdate { get { return GetString("WhiteListSuccessfullyVerifiedOverdate"); } }
    public static string WhiteListUnsuccessfullyVerified { get { return GetString("WhiteListUnsuccessfullyVerified"); } }

    #endregion

    #region Bitmapy

    /// <summary>
    /// The five listed names map to properties, and any other name has every "Bitmap" substring
    /// removed before lookup, for example "AboutBitmap" becomes "About". The properties call back
    /// with short names such as "Splash" or "SystemName", which reach the default branch, so no
    /// case loops back to itself.
    /// </summary>
    public static Bitmap GetBitmap(string resourceName)
    {
      switch (resourceName)
      {
        case "DesktopLUBitmap":
          return DesktopLUBitmap;
        case "DesktopLBBitmap":
          return DesktopLBBitmap;
        case "DesktopRBBitmap":
          return DesktopRBBitmap;
        case "DesktopRB2Bitmap":
          return DesktopRB2Bitmap;
        case "UserLoginBitmap":
          return UserLoginBitmap_;
        default:
          // Replace removes every occurrence, not only a trailing one: "BitmapXBitmap" is looked
          // up as "X".
          return FResources.GetObject<Bitmap>(resourceName.Replace("Bitmap", String.Empty));
      }
    }

    public static Bitmap SplashBitmap_ { get { return GetBitmap("Splash"); } }
    /// <summary>
    /// The login bitmap is the same "Splash" resource as SplashBitmap_.
    /// </summary>
    public static Bitmap UserLoginBitmap_ { get { return GetBitmap("Splash"); } }
    public static Bitmap AboutBitmap { get { return GetBitmap("About"); } }
    [Obsolete("Bitmapa menu jest w skórce DevExpress")]
    public static Bitmap AppMenuBitmap { get { return GetBitmap("AppMenu"); } }

    //desktop
    public static Bitmap DesktopLUBitmap { get { return GetBitmap("SystemName"); } }
    /// <summary>
    /// Taken directly from CommonResources, so these two ignore the product line and
    /// DisplayManager.
    /// </summary>
    public static Bitmap DesktopLBBitmap { get { return CommonResources.SageCopyright; } }
    public static Bitmap DesktopRBBitmap { get { return GetBitmap("SystemOrganic"); } }
    public static Bitmap DesktopRB2Bitmap { get { return CommonResources.SageLogoSmall; } }

    //kreator
    public static Bitmap WizardBackBitmap { get { return GetBitmap("WizardBack"); } }

    //przekierowanie połączenia, ListBox
    public static Bitmap ConnectionOnline { get { return GetBitmap("ConnectionOnline"); } }
    public static Bitmap ConnectionOffline { get { return GetBitmap("ConnectionOffline"); } }
    public static Bitmap ConnectionUnknown { get { return GetBitmap("ConnectionUnknown"); } }

    #endregion
    #region Ikony

    /// <summary>
    /// Same two-step lookup as GetObject. Returns null when neither set has the name and throws
    /// InvalidCastException if the entry is not an Icon.
    /// </summary>
    public static System.Drawing.Icon GetIcon(string resourceName)
    {
      return FResources.GetObject<System.Drawing.Icon>(resourceName);
    }

    public static Icon ErrorIcon { get { return GetIcon("error"); } }
    public static Icon InfoIcon { get { return GetIcon("info"); } }
    public static Icon QuestionIcon { get { return GetIcon("question"); } }
    public static Icon WarningIcon { get { return GetIcon("warning"); } }

    #endregion
    #region StandardIcons

    public static ImageList GetImageList(Type enumImageNames, int scale)
    {
      // Only the DaltedorStandardIcons enum has a built list; any other type gets null. Lists are built
      // once for each type and scale and kept in StaticData, so they are shared by all sessions,
      // unlike the per-session texts.
      if (enumImageNames == typeof(DaltedorStandardIcons))
      {
        lock (objToLock)
        {
          // Checked inside the lock, so a thread that waited while another built the same scale
          // returns that cached list instead of building a second one.
          if (StaticData.ImageLists.ContainsKey(enumImageNames) &&
            StaticData.ImageLists[enumImageNames].ContainsKey(scale))
            return StaticData.ImageLists[enumImageNames][scale];

          // Scale 16 keeps the ImageList's default image size. Every other scale takes the 32x32
          // branch, so scale 24, for example, gets the 32x32 set cached under the key 24.
          var il = new System.Windows.Forms.ImageList();

          // 32-bit depth keeps the alpha channel of the added bitmaps.
          il.ColorDepth = ColorDepth.Depth32Bit;
          // MakeTransparent changes the returned bitmap in place, so magenta in the Books image is
          // already transparent when it is added.
          il.Images.Add(DaltedorStandardIcons.CmnBooks.ToString(), MakeTransparent(FResources.GetBitmap("Books")));
          il.Images.Add(DaltedorStandardIcons.CmnUsersPerms.ToString(), FResources.GetBitmap("uprm_16"));
          il.Images.Add(DaltedorStandardIcons.CopyToClipboard.ToString(), FResources.GetBitmap("copy"));
          il.Images.Add(DaltedorStandardIcons.Error.ToString(), FResources.GetBitmap("error_16"));
          il.Images.Add(DaltedorStandardIcons.Success.ToString(), FResources.GetBitmap("success_16"));
          il.Images.Add(DaltedorStandardIcons.WhiteListOverdate.ToString(), FResources.GetBitmap("whiteListOverdate"));
          il.Images.Add(DaltedorStandardIcons.GenerateDbIndexes.ToString(), FResources.GetBitmap("generateDbIndexes_32x32"));
          il.Images.Add(DaltedorStandardIcons.RebuildDbIndexes.ToString(), FResources.GetBitmap("rebuildDbIndexes_32x32"));
          il.Images.Add(DaltedorStandardIcons.ForceRebuildDbIndexes.ToString(), FResources.GetBitmap("rebuildOverwriteDbIndexes_32x32"));
          il.Images.Add(DaltedorStandardIcons.UpdateStatisticsDb.ToString(), FResources.GetBitmap("updateStat_32x32"));
          il.Images.Add(DaltedorStandardIcons.UserPermChange.ToString(), FResources.GetBitmap("userPermChange"));

          // Several keys share one resource here, such as Employee and Employees, so different
          // keys can show the same image.
          if (scale == 16)
          {
            il.Images.Add(DaltedorStandardIcons.Add.ToString(), FResources.GetBitmap("add_16x16"));
            il.Images.Add(DaltedorStandardIcons.AddMany.ToString(), FResources.GetBitmap("adds_16"));
            il.Images.Add(DaltedorStandardIcons.Delete.ToString(), FResources.GetBitmap("remove_16x16"));
            il.Images.Add(DaltedorStandardIcons.New.ToString(), FResources.GetBitmap("new_32"));
            il.Images.Add(DaltedorStandardIcons.Remove.ToString(), FResources.GetBitmap("remove_16x16"));
            il.Images.Add(DaltedorStandardIcons.Edit.ToString(), FResources.GetBitmap("edit_16"));
            il.Images.Add(DaltedorStandardIcons.Save.ToString(), FResources.GetBitmap("OK_16"));
            il.Images.Add(DaltedorStandardIcons.Cancel.ToString(), FResources.GetBitmap("cancl_16"));
            il.Images.Add(DaltedorStandardIcons.Close.ToString(), FResources.GetBitmap("close_16"));
            il.Images.Add(DaltedorStandardIcons.Use.ToString(), FResources.GetBitmap("Use_16"));
            il.Images.Add(DaltedorStandardIcons.Details.ToString(), FResources.GetBitmap("Details_16"));
            il.Images.Add(DaltedorStandardIcons.Employee.ToString(), FResources.GetBitmap("employee_16"));
            il.Images.Add(DaltedorStandardIcons.Employees.ToString(), FResources.GetBitmap("employee_16"));
            il.Images.Add(DaltedorStandardIcons.User.ToString(), FResources.GetBitmap("user_16"));
            il.Images.Add(DaltedorStandardIcons.Users.ToString(), FResources.GetBitmap("user_16"));
            il.Images.Add(DaltedorStandardIcons.Contractor.ToString(), FResources.GetBitmap("person_16"));
            il.Images.Add(DaltedorStandardIcons.Contractors.ToString(), FResources.GetBitmap("person_16"));
            il.Images.Add(DaltedorStandardIcons.Firm.ToString(), FResources.GetBitmap("Company_16"));
            il.Images.Add(DaltedorStandardIcons.FirmList.ToString(), FResources.GetBitmap("Company_List_16"));
            il.Images.Add(DaltedorStandardIcons.Slowniki.ToString(), FResources.GetBitmap("dictionary_16"));
            il.Images.Add(DaltedorStandardIcons.FirmNew.ToString(), FResources.GetBitmap("new_database_16"));
            il.Images.Add(DaltedorStandardIcons.FirmJoin.ToString(), FResources.GetBitmap("attach_database_16"));
            il.Images.Add(DaltedorStandardIcons.FirmOpen.ToString(), FResources.GetBitmap("open_database_16"));
            il.Images.Add(DaltedorStandardIcons.FirmUnlink.ToString(), FResources.GetBitmap("remove_database_16"));
            il.Images.Add(DaltedorStandardIcons.FirmClose.ToString(), FResources.GetBitmap("firm_close_16"));
            il.Images.Add(DaltedorStandardIcons.FirmBackup.ToString(), FResources.GetBitmap("SaveAll_16"));
            il.Images.Add(DaltedorStandardIcons.FirmClose.ToString(), FResources.GetBitmap("firm_close_16"));
            il.Images.Add(DaltedorStandardIcons.Key.ToString(), FResources.GetBitmap("security_16"));
            il.Images.Add(DaltedorStandardIcons.LogIn.ToString(), FResources.GetBitmap("login_16"));
            il.Images.Add(DaltedorStandardIcons.Printer.ToString(), FResources.GetBitmap("print_16"));
            il.Images.Add(DaltedorStandardIcons.DisclosureData.ToString(), FResources.GetBitmap("disclosure_16"));
            il.Images.Add(DaltedorStandardIcons.CmnUsers.ToString(), FResources.GetBitmap("users_16"));
            il.Images.Add(DaltedorStandardIcons.CmnLoggedOnUsers.ToString(), FResources.GetBitmap("logged_on_user_16"));
            il.Images.Add(DaltedorStandardIcons.Wizard.ToString(), FResources.GetBitmap("wiz_16"));
            il.Images.Add(DaltedorStandardIcons.Filter.ToString(), FResources.GetBitmap("filter_16"));
            il.Images.Add(DaltedorStandardIcons.Approve.ToString(), FResources.GetBitmap("OK_16"));
            il.Images.Add(DaltedorStandardIcons.Columns.ToString(), FResources.GetBitmap("Customize_columns_16"));
            il.Images.Add(DaltedorStandardIcons.Refresh.ToString(), FResources.GetBitmap("Refresh_16"));
            il.Images.Add(DaltedorStandardIcons.Help.ToString(), FResources.GetBitmap("help_16"));
            il.Images.Add(DaltedorStandardIcons.Licences.ToString(), FResources.GetBitmap("licences_16"));
            il.Images.Add(DaltedorStandardIcons.ActivateLicence.ToString(), FResources.GetBitmap("activate_licence_16"));
            il.Images.Add(DaltedorStandardIcons.SendFirmToSAGE.ToString(), FResources.GetBitmap("send_to_SAGE_16"));
            il.Images.Add(DaltedorStandardIcons.HardKey.ToString(), FResources.GetBitmap("settings_16"));
            il.Images.Add(DaltedorStandardIcons.All.ToString(), FResources.GetBitmap("all_16"));
            il.Images.Add(DaltedorStandardIcons.None.ToString(), FResources.GetBitmap("none_16"));
            il.Images.Add(DaltedorStandardIcons.Invert.ToString(), FResources.GetBitmap("invert_16"));
            il.Images.Add(DaltedorStandardIcons.ZmienAkt.ToString(), FResources.GetBitmap("zmienakt_16"));
            il.Images.Add(DaltedorStandardIcons.ZmienAktX.ToString(), FResources.GetBitmap("zmienakt_16x"));
            il.Images.Add(DaltedorStandardIcons.NadajPoz.ToString(), FResources.GetBitmap("nadajpoz_16"));
            il.Images.Add(DaltedorStandardIcons.DelegateDictPerms.ToString(), FResources.GetBitmap("forward_distribution_16"));
            il.Images.Add(DaltedorStandardIcons.ZgloszenieProblemu.ToString(), FResources.GetBitmap("zgloszenie_problemu_16"));
            il.Images.Add(DaltedorStandardIcons.Historia.ToString(), FResources.GetBitmap("history_16"));
            il.Images.Add(DaltedorStandardIcons.Informacje.ToString(), FResources.GetBitmap("about_16"));
            il.Images.Add(DaltedorStandardIcons.Podrecznik.ToString(), FResources.GetBitmap("podrecznik_16"));
            il.Images.Add(DaltedorStandardIcons.ModulesVesions.ToString(), FResources.GetBitmap("modules_versions_16"));
            il.Images.Add(DaltedorStandardIcons.ModulesSelected.ToString(), FResources.GetBitmap("modules_selected_16"));
            il.Images.Add(DaltedorStandardIcons.ArrowDown.ToString(), FResources.GetBitmap("arrowDown_16"));
            il.Images.Add(DaltedorStandardIcons.ImportData.ToString(), FResources.GetBitmap("import_data_16"));
            il.Images.Add(DaltedorStandardIcons.ExportData.ToString(), FResources.GetBitmap("export_data_16"));
            il.Images.Add(DaltedorStandardIcons.Clear.ToString(), FResources.GetBitmap("del_16"));
            il.Images.Add(DaltedorStandardIcons.AnonymisationList.ToString(), FResources.GetBitmap("lista_anonimizacji_16"));
            il.Images.Add(DaltedorStandardIcons.AnonymizeData.ToString(), FResources.GetBitmap("Role_16"));
            il.Images.Add(DaltedorStandardIcons.SeparateDatabases.ToString(), FResources.GetBitmap("podziel_bazy_16"));
            il.Images.Add(DaltedorStandardIcons.CloudConnect.ToString(), FResources.GetBitmap("CloudConnect_16"));
            il.Images.Add(DaltedorStandardIcons.Group16.ToString(), FResources.GetBitmap("group_16"));
            il.Images.Add(DaltedorStandardIcons.Copy16.ToString(), FResources.GetBitmap("copy"));
            il.Images.Add(DaltedorStandardIcons.Certificate.ToString(), FResources.GetBitmap("Certificate_16"));
          }
          else
          {
            //ImageSize ustawiamy tylko w przypadku 32x32
            il.ImageSize = new Size(32, 32);

            // The ImageList scales every image added afterwards to 32x32, including the entries
            // read from _16 resources.
            il.Images.Add(DaltedorStandardIcons.New.ToString(), FResources.GetBitmap("new_32"));
            il.Images.Add(DaltedorStandardIcons.Delete.ToString(), FResources.GetBitmap("remove_32x32"));
            il.Images.Add(DaltedorStandardIcons.Add.ToString(), FResources.GetBitmap("add_32x32"));
            il.Images.Add(DaltedorStandardIcons.AddMany.ToString(), FResources.GetBitmap("adds_32"));
            il.Images.Add(DaltedorStandardIcons.Remove.ToString(), FResources.GetBitmap("remove_32x32"));
            il.Images.Add(DaltedorStandardIcons.Edit.ToString(), FResources.GetBitmap("EditIcon_32"));
            il.Images.Add(DaltedorStandardIcons.Save.ToString(), FResources.GetBitmap("OK_32"));
            il.Images.Add(DaltedorStandardIcons.Cancel.ToString(), FResources.GetBitmap("cancl_32"));
            il.Images.Add(DaltedorStandardIcons.Close.ToString(), FResources.GetBitmap("close_32"));
            il.Images.Add(DaltedorStandardIcons.Use.ToString(), FResources.GetBitmap("Use_32"));
            il.Images.Add(DaltedorStandardIcons.Details.ToString(), FResources.GetBitmap("Details_32"));
            il.Images.Add(DaltedorStandardIcons.Employee.ToString(), FResources.GetBitmap("employee_32"));
            il.Images.Add(DaltedorStandardIcons.Employees.ToString(), FResources.GetBitmap("employee_32"));
            il.Images.Add(DaltedorStandardIcons.User.ToString(), FResources.GetBitmap("user_32"));
            il.Images.Add(DaltedorStandardIcons.Users.ToString(), FResources.GetBitmap("user_32"));
            il.Images.Add(DaltedorStandardIcons.Contractor.ToString(), FResources.GetBitmap("person_32"));
            il.Images.Add(DaltedorStandardIcons.Contractors.ToString(), FResources.GetBitmap("person_32"));
            il.Images.Add(DaltedorStandardIcons.Firm.ToString(), FResources.GetBitmap("Company_32"));
            il.Images.Add(DaltedorStandardIcons.FirmList.ToString(), FResources.GetBitmap("Company_List_32"));
            il.Images.Add(DaltedorStandardIcons.Slowniki.ToString(), FResources.GetBitmap("dictionary_16"));
            il.Images.Add(DaltedorStandardIcons.FirmNew.ToString(), FResources.GetBitmap("AddIcon_32"));
            il.Images.Add(DaltedorStandardIcons.FirmJoin.ToString(), FResources.GetBitmap("AddIcon2_32"));
            il.Images.Add(DaltedorStandardIcons.FirmOpen.ToString(), FResources.GetBitmap("EnterIconSecondaryBrush_32"));
            il.Images.Add(DaltedorStandardIcons.FirmBackup.ToString(), FResources.GetBitmap("BackupIcon_32"));
            il.Images.Add(DaltedorStandardIcons.FirmUnlink.ToString(), FResources.GetBitmap("DeleteIcon_32"));
            il.Images.Add(DaltedorStandardIcons.Copy32.ToString(), FResources.GetBitmap("CopyIcon_32"));
            il.Images.Add(DaltedorStandardIcons.FirmClose.ToString(), FResources.GetBitmap("close_database_16"));
            il.Images.Add(DaltedorStandardIcons.Key.ToString(), FResources.GetBitmap("security_32"));
            il.Images.Add(DaltedorStandardIcons.LogIn.ToString(), FResources.GetBitmap("login_32"));
            il.Images.Add(DaltedorStandardIcons.Printer.ToString(), FResources.GetBitmap("print_32"));
            il.Images.Add(DaltedorStandardIcons.DisclosureData.ToString(), FResources.GetBitmap("disclosure_32"));
            il.Images.Add(DaltedorStandardIcons.CmnUsers.ToString(), FResources.GetBitmap("users_32"));
            il.Images.Add(DaltedorStandardIcons.CmnLoggedOnUsers.ToString(), FResources.GetBitmap("logged_on_user_16"));
            il.Images.Add(DaltedorStandardIcons.Wizard.ToString(), FResources.GetBitmap("wiz_32"));
            il.Images.Add(DaltedorStandardIcons.Filter.ToString(), FResources.GetBitmap("filter_32"));
            il.Images.Add(DaltedorStandardIcons.Approve.ToString(), FResources.GetBitmap("OK_32"));
            il.Images.Add(DaltedorStandardIcons.Columns.ToString(), FResources.GetBitmap("Customize_columns_32"));
            il.Images.Add(DaltedorStandardIcons.Refresh.ToString(), FResources.GetBitmap("RefreshIcon_32"));
            il.Images.Add(DaltedorStandardIcons.Help.ToString(), FResources.GetBitmap("help_32"));
            il.Images.Add(DaltedorStandardIcons.Licences.ToString(), FResources.GetBitmap("licences_32"));
            il.Images.Add(DaltedorStandardIcons.ActivateLicence.ToString(), FResources.GetBitmap("activate_licence_32"));
            il.Images.Add(DaltedorStandardIcons.SendFirmToSAGE.ToString(), FResources.GetBitmap("send_to_SAGE_32"));
            il.Images.Add(DaltedorStandardIcons.HardKey.ToString(), FResources.GetBitmap("settings_32"));
            il.Images.Add(DaltedorStandardIcons.All.ToString(), FResources.GetBitmap("all_16"));
            il.Images.Add(DaltedorStandardIcons.None.ToString(), FResources.GetBitmap("none_16"));
            il.Images.Add(DaltedorStandardIcons.Invert.ToString(), FResources.GetBitmap("invert_16"));
            il.Images.Add(DaltedorStandardIcons.ZmienAkt.ToString(), FResources.GetBitmap("zmienakt_32"));
            il.Images.Add(DaltedorStandardIcons.ZmienAktX.ToString(), FResources.GetBitmap("zmienakt_32x"));
            il.Images.Add(DaltedorStandardIcons.NadajPoz.ToString(), FResources.GetBitmap("nadajpoz_32"));
            il.Images.Add(DaltedorStandardIcons.DelegateDictPerms.ToString(), FResources.GetBitmap("forward_distribution_32"));
            il.Images.Add(DaltedorStandardIcons.ZgloszenieProblemu.ToString(), FResources.GetBitmap("zgloszenie_problemu_32"));
            il.Images.Add(DaltedorStandardIcons.Historia.ToString(), FResources.GetBitmap("history_32"));
            il.Images.Add(DaltedorStandardIcons.Informacje.ToString(), FResources.GetBitmap("about_32"));
            il.Images.Add(DaltedorStandardIcons.Podrecznik.ToString(), FResources.GetBitmap("podrecznik_16"));
            il.Images.Add(DaltedorStandardIcons.ModulesVesions.ToString(), FResources.GetBitmap("modules_versions_16"));
            il.Images.Add(DaltedorStandardIcons.ModulesSelected.ToString(), FResources.GetBitmap("modules_selected_16"));
            il.Images.Add(DaltedorStandardIcons.ArrowDown.ToString(), FResources.GetBitmap("arrowDown_32"));
            il.Images.Add(DaltedorStandardIcons.ArrowUp.ToString(), FResources.GetBitmap("UpgradeIcon_32"));
            il.Images.Add(DaltedorStandardIcons.ImportData.ToString(), FResources.GetBitmap("import_data_32"));
            il.Images.Add(DaltedorStandardIcons.ExportData.ToString(), FResources.GetBitmap("export_data_32"));
            il.Images.Add(DaltedorStandardIcons.Clear.ToString(), FResources.GetBitmap("del_32"));
            il.Images.Add(DaltedorStandardIcons.AnonymisationList.ToString(), FResources.GetBitmap("lista_anonimizacji_32"));
            il.Images.Add(DaltedorStandardIcons.AnonymizeData.ToString(), FResources.GetBitmap("Role_32"));
            il.Images.Add(DaltedorStandardIcons.SeparateDatabases.ToString(), FResources.GetBitmap("podziel_bazy_16"));
            il.Images.Add(DaltedorStandardIcons.CloudConnect.ToString(), FResources.GetBitmap("CloudConnect_32"));
            // This entry is stored as a byte array rather than a Bitmap, so it is decoded through
            // GetAsImageFromByteArrayFromResource. Some keys exist in only one branch, such as
            // ArrowUp here or Group16 in the 16 branch; the sheet pass below supplies them for the
            // other scale.
            il.Images.Add(DaltedorStandardIcons.ConnectorIcon.ToString(), GetAsImageFromByteArrayFromResource("connectorIcon"));
            il.Images.Add(DaltedorStandardIcons.Certificate.ToString(), FResources.GetBitmap("Certificate_32"));
          }

          // Fills the remaining enum names from the "StandardIcons" sheet, cut into 128 cells 19
          // wide and 16 high with 8 per row, the i-th cell matching the i-th enum name. Names
          // already added above keep their dedicated image.
          _GetImageList(il, typeof(DaltedorStandardIcons), new Point(0, 0), 19, 16, 128, 8);

          // A type already cached gets this scale added to its inner dictionary; otherwise the
          // inner dictionary is created with this one entry.
          if (StaticData.ImageLists.ContainsKey(enumImageNames))
            StaticData.ImageLists[enumImageNames].Add(scale, il);
          else
          {
            var scaleIls = new Dictionary<int, ImageList>();
            scaleIls.Add(scale, il);
            StaticData.ImageLists.Add(enumImageNames, scaleIls);
          }

          return il;
        }
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Walks the sheet as a grid, left to right and top to bottom. With width 19, height 16 and 8
    /// columns, i 8 starts a new row at (0,16), and cell 9 then sits at x 19, y 16. Does nothing
    /// when the sheet resource is missing.
    /// </summary>
    private static void _GetImageList(
       ImageList imageList, Type enumImageNames,
       Point transparentPoint,
       int imageWidth, int imageHeight, int imageCount, int imageCols)
    {
      using (var images = GetBitmap("StandardIcons"))
      {
        if (images != null)
        {
          try
          {
            // Enum.GetNames orders names by underlying value, so sheet position i must match the
            // member with the i-th value. The enum needs at least imageCount members, or the
            // indexing throws IndexOutOfRangeException.
            string[] imagesNames = System.Enum.GetNames(enumImageNames);
            int x = 0, y = 0;

            for (int i = 0; i < imageCount; i++)
            {
              // Wraps to the next row every imageCols cells; the i != 0 test keeps the first cell
              // at the origin.
              if (i % imageCols == 0 && i != 0)
              {
                x = 0;
                y += imageHeight;
              }
              if (!imageList.Images.ContainsKey(imagesNames[i]))
              {
                // Copies one cell in the sheet's pixel format. Bitmap.Clone throws
                // OutOfMemoryException when the rectangle leaves the image, so with these
                // arguments the sheet must be at least 152 by 256 pixels (8 times 19 wide, 16 rows
                // of 16 high).
                using (var bmp = images.Clone(new Rectangle(x, y, imageWidth, imageHeight), images.PixelFormat))
                {
                  // Magenta becomes transparent before the icon handle is taken, the same colour
                  // MakeTransparent uses.
                  bmp.MakeTransparent(Color.Magenta);

                  try
                  {
                    System.Drawing.Icon icon = System.Drawing.Icon.FromHandle(bmp.GetHicon());
                    imageList.Images.Add(imagesNames[i], icon);
                  }
                  catch (Exception)
                  {
                    throw;
                  }
                }
              }
              // Skipped cells still advance x, so later cells stay aligned with their enum
              // positions.
              x += imageWidth;
            }

          }
          finally
          {
            images.Dispose();
          }
        }
      }
    }
    #endregion
    #region Konwersja

    /// <summary>
    /// Changes the given bitmap in place and returns the same instance, so it can wrap a GetBitmap
    /// call inline. A null argument throws NullReferenceException.
    /// </summary>
    public static Bitmap MakeTransparent(Bitmap bmp)
    {
      bmp.MakeTransparent(Color.Magenta);
      return bmp;
    }

    #endregion
    #region Rozwiązanie alternatywne dla FilesManager.GetAsImageFromByteArrayFromResource

    /// <summary>
    /// Looks in the line set and then the common set, like GetObject but always with the current UI
    /// culture.
    /// </summary>
    public static Image GetAsImageFromByteArrayFromResource(string resourceName)
    {
      object resource = null;
      resource = LineResourceManager.GetObject(resourceName);
      if (resource == null)
      {
        resource = CommonResourceManager.GetObject(resourceName);
      }
      //Utworzenie obiektu Byte[] byteArray
      byte[] byteArray = resource as Byte[];

      // Only a byte[] entry is decoded; a missing name or any other type returns null. The image
      // is copied into a new Bitmap before the stream and source image are disposed, because an
      // Image from FromStream needs its stream open for as long as it lives.
      if (byteArray == null) return null;
      //Utworzenie zasobu MemoryStream zawierającego podadany obraz jako tablica bajtów
      using (MemoryStream ms = new MemoryStream(byteArray))
      using (Image img = Image.FromStream(ms))
      {
        //Zwrócenie nowego obiektu obrazu z typu binarnego
        return new Bitmap(img);
      }
    }

    #endregion
  }
}
