/*
 * Gives typed, read-only access to the string entries of the embedded resource named
 * Lorvomex.Common.DTCDiagnoser.Resources. One ResourceManager is built on first use and shared by
 * every property. Each property passes its own name as the key, together with the culture held in
 * Culture. Setting Culture therefore changes every later lookup, while a null culture leaves the
 * choice to the ResourceManager, which then uses the current UI culture. The class holds no text
 * itself; each read goes back to the manager.
 */
namespace Lorvomex.Common.DTCDiagnoser {
  /// <summary>
  /// Resource class of the MSDTC diagnostics messages (Resources.resx), written again with the entries the code reads.
  /// </summary>
  internal class Resources {
    /// <summary>
    /// Null until ResourceManager is first read; it is then set once and reused, so all properties
    /// share one manager and the resource sets it caches.
    /// </summary>
    private static global::System.Resources.ResourceManager resourceMan;
    /// <summary>
    /// Null by default, which makes GetString use the calling thread's current UI culture instead
    /// of a fixed one.
    /// </summary>
    private static global::System.Globalization.CultureInfo resourceCulture;

    /// <summary>
    /// Every member is static, so nothing here depends on an instance; the internal constructor
    /// only allows one to be made inside the assembly.
    /// </summary>
    internal Resources() {
    }

    internal static global::System.Resources.ResourceManager ResourceManager {
      get {
        // ReferenceEquals compares with null without calling any overloaded operator, and the
        // manager is built only while the field is still empty.
        if (object.ReferenceEquals(resourceMan, null)) {
          // The base name must match the name of the embedded .resources in this assembly; if no
          // usable resource set is found, GetString throws MissingManifestResourceException rather
          // than returning null.
          resourceMan = new global::System.Resources.ResourceManager("Lorvomex.Common.DTCDiagnoser.Resources", typeof(Resources).Assembly);
        }
        return resourceMan;
      }
    }

    /// <summary>
    /// A new value takes effect at the next property read, because every getter reads
    /// resourceCulture when it runs rather than keeping a copy.
    /// </summary>
    internal static global::System.Globalization.CultureInfo Culture {
      get { return resourceCulture; }
      set { resourceCulture = value; }
    }

    /// <summary>
    /// Each getter uses its own property name as the key. The lookup is case-sensitive, so renaming
    /// a property without renaming the matching resx entry makes GetString return null.
    /// </summary>
    internal static string CannotResolveHostToIP {
      get {
        return ResourceManager.GetString("CannotResolveHostToIP", resourceCulture);
      }
    }

    internal static string CannotResolveIPToHost {
      get {
        return ResourceManager.GetString("CannotResolveIPToHost", resourceCulture);
      }
    }

    internal static string CheckDTCConfig {
      get {
        return ResourceManager.GetString("CheckDTCConfig", resourceCulture);
      }
    }

    internal static string CheckDTCVersion {
      get {
        return ResourceManager.GetString("CheckDTCVersion", resourceCulture);
      }
    }

    internal static string CheckOSVersion {
      get {
        return ResourceManager.GetString("CheckOSVersion", resourceCulture);
      }
    }

    internal static string CheckSQLVersion {
      get {
        return ResourceManager.GetString("CheckSQLVersion", resourceCulture);
      }
    }

    internal static string CheckVisibility {
      get {
        return ResourceManager.GetString("CheckVisibility", resourceCulture);
      }
    }

    internal static string ConfigMSDTC {
      get {
        return ResourceManager.GetString("ConfigMSDTC", resourceCulture);
      }
    }

    internal static string ConfigureServerFirewall {
      get {
        return ResourceManager.GetString("ConfigureServerFirewall", resourceCulture);
      }
    }

    /// <summary>
    /// When the chosen culture has no entry for a key, ResourceManager falls back to parent
    /// cultures and then to the neutral resources before it returns null.
    /// </summary>
    internal static string DTCDiagnostics {
      get {
        return ResourceManager.GetString("DTCDiagnostics", resourceCulture);
      }
    }

    internal static string DTCProperlyConfigured {
      get {
        return ResourceManager.GetString("DTCProperlyConfigured", resourceCulture);
      }
    }

    /// <summary>
    /// Like every entry, this one is looked up again on each read; the manager's cache of resource
    /// sets, not this class, keeps the resource file from being reloaded.
    /// </summary>
    internal static string DTCStartingTimeout {
      get {
        return ResourceManager.GetString("DTCStartingTimeout", resourceCulture);
      }
    }

    internal static string DTCStoppingTimeout {
      get {
        return ResourceManager.GetString("DTCStoppingTimeout", resourceCulture);
      }
    }

    internal static string GettingLocalIPConfig {
      get {
        return ResourceManager.GetString("GettingLocalIPConfig", resourceCulture);
      }
    }

    internal static string GettingLocalIPConfigSuccessful {
      get {
        return ResourceManager.GetString("GettingLocalIPConfigSuccessful", resourceCulture);
      }
    }

    internal static string GettingServerIPConfig {
      get {
        return ResourceManager.GetString("GettingServerIPConfig", resourceCulture);
      }
    }

    internal static string GettingServerIPConfigSuccessful {
      get {
        return ResourceManager.GetString("GettingServerIPConfigSuccessful", resourceCulture);
      }
    }

    internal static string InstallMSDTC {
      get {
        return ResourceManager.GetString("InstallMSDTC", resourceCulture);
      }
    }

    internal static string InternalError {
      get {
        return ResourceManager.GetString("InternalError", resourceCulture);
      }
    }

    internal static string InvalidVersion {
      get {
        return ResourceManager.GetString("InvalidVersion", resourceCulture);
      }
    }

    internal static string LocalHostIP {
      get {
        return ResourceManager.GetString("LocalHostIP", resourceCulture);
      }
    }

    internal static string LocalHostName {
      get {
        return ResourceManager.GetString("LocalHostName", resourceCulture);
      }
    }

    internal static string LocalIPConfig {
      get {
        return ResourceManager.GetString("LocalIPConfig", resourceCulture);
      }
    }

    internal static string MSDTCNotInstalled {
      get {
        return ResourceManager.GetString("MSDTCNotInstalled", resourceCulture);
      }
    }

    /// <summary>
    /// Nothing here checks the result, so a key that is missing everywhere reaches the caller as
    /// null rather than as an exception.
    /// </summary>
    internal static string OSVersion {
      get {
        return ResourceManager.GetString("OSVersion", resourceCulture);
      }
    }

    internal static string PingServerToLocal {
      get {
        return ResourceManager.GetString("PingServerToLocal", resourceCulture);
      }
    }

    internal static string PingUnsuccessful {
      get {
        return ResourceManager.GetString("PingUnsuccessful", resourceCulture);
      }
    }

    internal static string ResolveHostToIP {
      get {
        return ResourceManager.GetString("ResolveHostToIP", resourceCulture);
      }
    }

    internal static string ResolveIPToHost {
      get {
        return ResourceManager.GetString("ResolveIPToHost", resourceCulture);
      }
    }

    internal static string RunningExternalProcess {
      get {
        return ResourceManager.GetString("RunningExternalProcess", resourceCulture);
      }
    }

    internal static string SQLVersion {
      get {
        return ResourceManager.GetString("SQLVersion", resourceCulture);
      }
    }

    internal static string ServerIPConfig {
      get {
        return ResourceManager.GetString("ServerIPConfig", resourceCulture);
      }
    }

    internal static string ServiceAlreadyRunning {
      get {
        return ResourceManager.GetString("ServiceAlreadyRunning", resourceCulture);
      }
    }

    internal static string ServiceAlreadyStopped {
      get {
        return ResourceManager.GetString("ServiceAlreadyStopped", resourceCulture);
      }
    }

    internal static string ServiceStartSuccessful {
      get {
        return ResourceManager.GetString("ServiceStartSuccessful", resourceCulture);
      }
    }

    internal static string ServiceStopSuccessful {
      get {
        return ResourceManager.GetString("ServiceStopSuccessful", resourceCulture);
      }
    }

    internal static string StartMSDTC {
      get {
        return ResourceManager.GetString("StartMSDTC", resourceCulture);
      }
    }

    internal static string StopMSDTC {
      get {
        return ResourceManager.GetString("StopMSDTC", resourceCulture);
      }
    }

    internal static string Success {
      get {
        return ResourceManager.GetString("Success", resourceCulture);
      }
    }

    internal static string TestingFailed {
      get {
        return ResourceManager.GetString("TestingFailed", resourceCulture);
      }
    }

    internal static string TestingWFirewallFailed {
      get {
        return ResourceManager.GetString("TestingWFirewallFailed", resourceCulture);
      }
    }

    internal static string TryingToStartService {
      get {
        return ResourceManager.GetString("TryingToStartService", resourceCulture);
      }
    }

    internal static string TryingToStopService {
      get {
        return ResourceManager.GetString("TryingToStopService", resourceCulture);
      }
    }

    /// <summary>
    /// Only the entries with a property here can be read by name; any other entry in the resource
    /// file can still be read through ResourceManager.GetString with its key.
    /// </summary>
    internal static string UninstallMSDTC {
      get {
        return ResourceManager.GetString("UninstallMSDTC", resourceCulture);
      }
    }
  }
}
