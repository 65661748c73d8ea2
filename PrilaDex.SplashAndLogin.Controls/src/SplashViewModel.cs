/*
 * Holds the splash screen's texts, read once from the parameters object at construction, so later
 * changes to that object are not seen.
 */
using PrilaDex.Common.Styles.Generic.Commons;
using System;
using System.Diagnostics;


namespace PrilaDex.SplashAndLogin.Controls
{
  public class SplashViewModel
  {
    private static TraceSource TraceSource = new TraceSource(typeof(SplashViewModel).FullName);

    public string ModuleName { get; set; }
    public string ShortModuleName { get; set; }
    public string Version { get; set; }
    public string Url { get; set; }

    /// <summary>
    /// Starts as Undefined; ShowLite sets the line through an object initializer after
    /// construction.
    /// </summary>
    public SplashAndLoginLine SplashAndLoginLine { get; set; }

    public SplashViewModel(ISplashViewModelParameters splashViewModelParameters)
    {
      // The parameters are traced before the null check, so a null argument is logged and then
      // rejected.
      TraceSource.TraceVerbose("splashViewModelParameters: {0}", splashViewModelParameters);
      if (splashViewModelParameters == null)
        throw new ArgumentException("splashViewModelParameters");
      ModuleName = splashViewModelParameters.ModuleName;
      ShortModuleName = splashViewModelParameters.ShortModuleName;
      Version = splashViewModelParameters.Version;
      Url = splashViewModelParameters.Url;
      SplashAndLoginLine = SplashAndLoginLine.Undefined;
    }
  }
}
