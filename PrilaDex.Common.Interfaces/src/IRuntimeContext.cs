/*
 * Runtime flags for OLE automation and its light mode, main window visibility, and the module
 * licence code.
 */
namespace PrilaDex.Common.Interfaces;

public interface IRuntimeContext
{
  bool IsOleAutomationMode { get; set; }

  bool IsMainWindowVisible { get; }

  string ModuleLicenceCode { get; set; }

  bool IsOleAutomationLightMode { get; set; }
}
