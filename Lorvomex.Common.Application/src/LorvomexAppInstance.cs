/*
 * Describes one process in the shared instance list. Create records the entry assembly's file
 * name, the process id and this assembly's version, and IsObsolete checks whether that process
 * still runs under that name.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Lorvomex.Common.Application
{
  [Serializable]
  public class LorvomexAppInstance
  {
    public string Name { get; set; }

    public int ProcessId { get; set; }

    public Guid InstanceID { get; set; }

    public Version LorvomexCommonVersion { get; set; }

    public LorvomexAppInstance()
    {
      this.InstanceID = Guid.NewGuid();
    }

    public static LorvomexAppInstance Create()
    {
      LorvomexAppInstance lorvomexAppInstance = new LorvomexAppInstance()
      {
        Name = Path.GetFileName(Assembly.GetEntryAssembly()?.Location),
        ProcessId = Process.GetCurrentProcess().Id
      };
      lorvomexAppInstance.LorvomexCommonVersion = Assembly.GetExecutingAssembly().GetName().Version;
      return lorvomexAppInstance;
    }

    public bool IsObsolete()
    {
      try
      {
        Process processById = Process.GetProcessById(this.ProcessId);
        // A reused id running another program counts as obsolete: for example, Name app.exe
        // against a main module other.exe.
        return processById == null || processById.MainModule.ModuleName != this.Name;
      }
      catch (ArgumentException)
      {
        // GetProcessById throws ArgumentException when no process has that id. Any other failure,
        // such as being unable to read MainModule, keeps the entry.
        return true;
      }
      catch
      {
        return false;
      }
    }
  }
}
