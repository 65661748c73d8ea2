/*
 * Supplies the splash screen's display values through ISplashViewModelParameters, reading each one
 * from FResources or ApplicationInfo.Info on every access, except Url, which is a fixed string.
 * Nothing is cached, so a changed source shows up on the next read.
 */
using System;

namespace Lorvomex.Common.Resources
{
    public class SplashViewModelParameters : PrilaDex.SplashAndLogin.Controls.ISplashViewModelParameters
    {
        public string ModuleName
        {
            get { return FResources.ModuleNameWithCompanyAndProductLine; }
        }

        public string ShortModuleName
        {
            get { return Lorvomex.Common.Defs.ApplicationInfo.Info.ApplicationShortName; }
        }

        public string Url
        {
            get { return "www.vendor.example"; }
        }

        public string Version
        {
            get { return Defs.ApplicationInfo.Info.ApplicationReadableVersion; }
        }
    }
}
