using System;
using System.Collections.Generic;
using PrilaDex.App.Interfaces.Enums;
using Lorvomex.Common.Resources;

namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Base of an application's IApplicationInfo: the application gives its names, codes and
    /// edition; the version is that of the application's assembly (the one that declares the
    /// derived class).
    /// </summary>
    public abstract class BaseApplicationInfo : IApplicationInfo
    {
        public abstract string ProductName { get; }

        public abstract string ProductNameWithLine { get; }

        public abstract string ProductNameWithLineAndCompany { get; }

        /// <summary>
        /// ProductNameWithLineAndCompany followed by the version.
        /// </summary>
        public virtual string ProductNameWithLineAndCompanyAndVersion
        {
            get { return string.Join(" ", ProductNameWithLineAndCompany, ProductVersion); }
        }

        public virtual Version ProductVersion
        {
            get { return GetType().Assembly.GetName().Version; }
        }

        public abstract string ModuleCode { get; }

        public abstract string Copyright { get; }

        public abstract List<string> OuterCopyrights { get; }

        public abstract AppDistribution Distribution { get; }

        public abstract SageProductLine ProductLine { get; }

        /// <summary>
        /// The name of ProductLine, from the product lines' resources.
        /// </summary>
        public virtual string ProductLineName
        {
            get { return Lorvomex.Common.Defs.FConfig.GetProductLineName(ProductLine); }
        }
    }
}
