using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DTCDiagnoser
{
  /// <summary>
  /// Konfiguracja zapory systemu Windows przez jej obiekty COM (HNetCfg.*), wiązane późno, więc
  /// biblioteka nie wymaga interopu NetFwTypeLib. Brak obiektu HNetCfg.FwMgr oznacza brak zapory.
  /// Każda metoda zwraca IResult z zebranymi wyjątkami zamiast je rzucać.
  /// </summary>
  public static class Firewall
  {
    private const string PROGID_FW_MGR = "HNetCfg.FwMgr";
    private const string PROGID_FW_POLICY2 = "HNetCfg.FwPolicy2";
    private const string PROGID_AUTHORIZED_APPLICATION = "HNetCfg.FwAuthorizedApplication";
    private const string PROGID_OPEN_PORT = "HNetCfg.FWOpenPort";

    // NET_FW_SCOPE_ALL, NET_FW_IP_VERSION_ANY, NET_FW_IP_PROTOCOL_TCP, NET_FW_PROFILE2_ALL
    private const int NET_FW_SCOPE_ALL = 0;
    private const int NET_FW_IP_VERSION_ANY = 2;
    private const int NET_FW_IP_PROTOCOL_TCP = 6;
    private const int NET_FW_PROFILE2_ALL = 0x7FFFFFFF;

    /// <summary>
    /// Typ obiektu COM o podanym ProgID; null, gdy obiektu nie ma albo środowisko uruchomieniowe
    /// nie obsługuje aktywacji COM (poza Windows), czyli zapory systemu Windows tam nie ma.
    /// </summary>
    private static Type GetComType(string progId)
    {
      try
      {
        return Type.GetTypeFromProgID(progId, false);
      }
      catch (NotImplementedException)
      {
        return null;
      }
      catch (PlatformNotSupportedException)
      {
        return null;
      }
    }

    private static object CreateComObject(string progId)
    {
      Type t = GetComType(progId);
      return t != null ? Activator.CreateInstance(t) : null;
    }

    /// <summary>
    /// Profil bieżący lokalnej polityki zapory.
    /// </summary>
    private static dynamic CurrentProfile()
    {
      dynamic mgr = CreateComObject(PROGID_FW_MGR);
      if (mgr == null)
        throw new InvalidOperationException(Resources.FirewallNotInstalled);
      return mgr.LocalPolicy.CurrentProfile;
    }

    public static IResult IsFirewallInstalled(out bool installed)
    {
      CResult result = new CResult(Resources.FirewallIsInstalled);
      installed = false;
      try
      {
        installed = GetComType(PROGID_FW_MGR) != null;
      }
      catch (Exception e)
      {
        result.Add(e);
      }
      return result;
    }

    /// <summary>
    /// Dodaje program do wyjątków zapory (wszystkie adresy, IPv4 i IPv6).
    /// </summary>
    public static IResult AuthorizeApplication(string name, string path)
    {
      var result = EVRIVIKParamsValidator.Validate(
        EVRIVIKUtility.FormatString(Resources.FirewallAuthorizeApplication, name),
        new CParamValidator("name", name, !string.IsNullOrEmpty(name)),
        new CParamValidator("path", path, !string.IsNullOrEmpty(path))
      );
      if (result.Success)
      {
        try
        {
          dynamic app = CreateComObject(PROGID_AUTHORIZED_APPLICATION);
          app.Name = name;
          app.ProcessImageFileName = path;
          app.Scope = NET_FW_SCOPE_ALL;
          app.IpVersion = NET_FW_IP_VERSION_ANY;
          app.Enabled = true;
          CurrentProfile().AuthorizedApplications.Add(app);
        }
        catch (Exception e)
        {
          result.Add(e);
        }
      }
      return result;
    }

    public static IResult RemoveAuthorizedApplication(string path)
    {
      var result = EVRIVIKParamsValidator.Validate(
        Resources.FirewallRemoveAuthorizedApplication,
        new CParamValidator("path", path, !string.IsNullOrEmpty(path))
      );
      if (result.Success)
      {
        try
        {
          CurrentProfile().AuthorizedApplications.Remove(path);
        }
        catch (Exception e)
        {
          result.Add(e);
        }
      }
      return result;
    }

    /// <summary>
    /// Włącza (lub wyłącza) grupę reguł zapory we wszystkich profilach. Grupa jest wskazana
    /// identyfikatorem zasobu FirewallAPI.dll, np. "@FirewallAPI.dll,-33502" dla DTC.
    /// </summary>
    public static IResult EnableRules(bool enable, FirewallRulesGroup group)
    {
      CResult result = new CResult(EVRIVIKUtility.FormatString(Resources.FirewallEnableRules, group));
      try
      {
        dynamic policy = CreateComObject(PROGID_FW_POLICY2);
        // Zapora sprzed Windows Vista nie ma grup reguł.
        if (policy == null)
          result.AddInfo(Resources.FirewallRulesNotSupported);
        else
          policy.EnableRuleGroup(NET_FW_PROFILE2_ALL, "@FirewallAPI.dll,-" + ((int)group).ToString(), enable);
      }
      catch (Exception e)
      {
        result.Add(e);
      }
      return result;
    }

    /// <summary>
    /// Otwiera globalnie port TCP dla wszystkich adresów.
    /// </summary>
    public static IResult OpenTCPPort(int port, string name)
    {
      var result = EVRIVIKParamsValidator.Validate(
        EVRIVIKUtility.FormatString(Resources.FirewallOpenTCPPort, port, name),
        new CParamValidator("port", port, port > 0 && port <= 65535),
        new CParamValidator("name", name, !string.IsNullOrEmpty(name))
      );
      if (result.Success)
      {
        try
        {
          dynamic openPort = CreateComObject(PROGID_OPEN_PORT);
          openPort.Name = name;
          openPort.Port = port;
          openPort.Protocol = NET_FW_IP_PROTOCOL_TCP;
          openPort.Scope = NET_FW_SCOPE_ALL;
          openPort.Enabled = true;
          CurrentProfile().GloballyOpenPorts.Add(openPort);
        }
        catch (Exception e)
        {
          result.Add(e);
        }
      }
      return result;
    }
  }
}
