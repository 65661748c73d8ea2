using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using Lorvomex.Common.Resources;
using PrilaDex.Payroll.Application.Properties;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Reflection;

namespace PrilaDex.Payroll.Application
{
    
    public class ApplicationInfo : BaseApplicationInfo, PrilaDex.Payroll.Interfaces.IKDApplicationInfo
    {
        /// <summary>
        /// Written only by the static constructor; if no enum name matches the resource string, it
        /// keeps the enum's default value.
        /// </summary>
        private static readonly AppDistribution appDist;

        public ApplicationInfo()
        {

        }

        static ApplicationInfo()
        {
            // Members are compared by exact, case-sensitive name, and the first match wins.
            Array appDistributions = Enum.GetValues(typeof(AppDistribution));
            foreach (AppDistribution type in appDistributions)
            {
                if (type.ToString() == Properties.Resources.Distribution)
                {
                    appDist = type;
                    break;
                }
            }
        }

        public override string ProductName
        {
            get
            {
                return "Lorvomex ERP Kadry i Płace";
            }
        }

        public override string ProductNameWithLine
        {
            get
            {
                return this.ProductName;
            }
        }

        public override string ProductNameWithLineAndCompany
        {
            get
            {
                return this.ProductName;
            }
        }

        public override string ModuleCode
        {
            get
            {
                return "KIP";
            }
        }

        public override string Copyright
        {
            get
            {
                // Inherited attributes are included; only the first one found is used.
                Object[] a = typeof(ApplicationInfo).Assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), true);
                return String.Format("{0}", a.Length == 0 ? Properties.Resources.SageCopyrights : ((AssemblyCopyrightAttribute) a[0]).Copyright);
            }
        }

        public override List<string> OuterCopyrights
        {
            get
            {
                return new List<string>()
                {
                    Properties.Resources.MicrosoftCopyrights
                };
            }
        }

        public override AppDistribution Distribution
        {
            get { return ApplicationInfo.appDist; }
        }

        public override SageProductLine ProductLine
        {
            get
            {
                return SageProductLine.LorvomexERP;
            }
        }

        public Int32 AppVersion { get; set; }

        public bool IsDomainSage
        {
            get
            {
                try
                {
                    // Reading global IP properties can throw, so any failure is caught below and
                    // treated as not in the domain.
                    String hostDomainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                    if (String.IsNullOrEmpty(hostDomainName))
                        return false;
                    // Lowercasing first makes the substring test case-insensitive, so a mixed-case
                    // domain name still matches.
                    return hostDomainName.ToLower().Contains("priladex") || hostDomainName.ToLower().Contains("sageqa");
                }
                catch
                {
                    return false;
                }
            }
        }
    }
}
