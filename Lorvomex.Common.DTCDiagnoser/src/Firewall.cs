using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DTCDiagnoser
{
  /// <summary>
  /// Windows Firewall settings the MSDTC setup needs, through the firewall COM API (HNetCfg).
  /// Where the API is not registered the firewall counts as not installed.
  /// </summary>
  public static class Firewall
  {
    private const int NET_FW_IP_PROTOCOL_TCP = 6;
    private const int NET_FW_PROFILE2_ALL = 0x7fffffff;

    private static object _CreateComObject(string progId)
    {
      Type type = Type.GetTypeFromProgID(progId, false);
      return type != null ? Activator.CreateInstance(type) : null;
    }

    /// <summary>
    /// Installed means the firewall manager is available and the firewall is enabled in the
    /// current profile.
    /// </summary>
    public static IResult IsFirewallInstalled(out bool installed)
    {
      CResult result = new CResult("Sprawdzanie, czy zapora systemu Windows jest włączona");
      installed = false;
      try
      {
        dynamic fwMgr = _CreateComObject("HNetCfg.FwMgr");
        if (fwMgr != null)
          installed = (bool)fwMgr.LocalPolicy.CurrentProfile.FirewallEnabled;
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Lets the application at the given path through the firewall (current profile).
    /// </summary>
    public static IResult AuthorizeApplication(string name, string path)
    {
      CResult result = CResult.New("Dopuszczanie aplikacji przez zaporę: {0}", name);
      try
      {
        dynamic fwMgr = _CreateComObject("HNetCfg.FwMgr");
        dynamic app = _CreateComObject("HNetCfg.FwAuthorizedApplication");
        if (fwMgr == null || app == null)
          throw new InvalidOperationException("Zapora systemu Windows nie jest zainstalowana.");
        app.Name = name;
        app.ProcessImageFileName = path;
        app.Enabled = true;
        fwMgr.LocalPolicy.CurrentProfile.AuthorizedApplications.Add(app);
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Removes the application at the given path from the applications let through the firewall.
    /// </summary>
    public static IResult RemoveAuthorizedApplication(string path)
    {
      CResult result = CResult.New("Usuwanie aplikacji z wyjątków zapory: {0}", path);
      try
      {
        dynamic fwMgr = _CreateComObject("HNetCfg.FwMgr");
        if (fwMgr == null)
          throw new InvalidOperationException("Zapora systemu Windows nie jest zainstalowana.");
        fwMgr.LocalPolicy.CurrentProfile.AuthorizedApplications.Remove(path);
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Enables (or disables) the predefined rule group, named by its FirewallAPI.dll resource id,
    /// in all profiles.
    /// </summary>
    public static IResult EnableRules(bool enable, FirewallRulesGroup group)
    {
      CResult result = CResult.New("Włączanie reguł zapory: {0}", group);
      try
      {
        dynamic fwPolicy2 = _CreateComObject("HNetCfg.FwPolicy2");
        if (fwPolicy2 == null)
          throw new InvalidOperationException("Zapora systemu Windows nie jest zainstalowana.");
        fwPolicy2.EnableRuleGroup(NET_FW_PROFILE2_ALL, "@FirewallAPI.dll,-" + (int)group, enable);
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }

    /// <summary>
    /// Opens the TCP port globally (current profile) under the given name.
    /// </summary>
    public static IResult OpenTCPPort(int port, string name)
    {
      CResult result = CResult.New("Otwieranie portu zapory: {0}", port);
      try
      {
        if (port < 0 || port > 65535)
          throw new ArgumentOutOfRangeException("port");
        dynamic fwMgr = _CreateComObject("HNetCfg.FwMgr");
        dynamic openPort = _CreateComObject("HNetCfg.FWOpenPort");
        if (fwMgr == null || openPort == null)
          throw new InvalidOperationException("Zapora systemu Windows nie jest zainstalowana.");
        openPort.Name = name;
        openPort.Port = port;
        openPort.Protocol = NET_FW_IP_PROTOCOL_TCP;
        openPort.Enabled = true;
        fwMgr.LocalPolicy.CurrentProfile.GloballyOpenPorts.Add(openPort);
      }
      catch (Exception ex)
      {
        result.Add(ex);
      }
      return result;
    }
  }
}
