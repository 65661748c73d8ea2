using System;
using System.Collections.Generic;
using PrilaDex.App.Interfaces.Enums;
using Lorvomex.Common.Resources;

namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Names, version and edition of the running application; it is its own product line info (the
    /// bootstrappers use one object as both, PrilaDex.Common.Business.Infrastructure reads the product line name through it).
    /// </summary>
    public interface IApplicationInfo : IProductLineInfo
    {
        /// <summary>
        /// Product name.
        /// </summary>
        string ProductName { get; }

        /// <summary>
        /// Product name with the product line.
        /// </summary>
        string ProductNameWithLine { get; }

        /// <summary>
        /// Product name with the product line and the company.
        /// </summary>
        string ProductNameWithLineAndCompany { get; }

        /// <summary>
        /// Product name with the product line, the company and the version.
        /// </summary>
        string ProductNameWithLineAndCompanyAndVersion { get; }

        /// <summary>
        /// Version of the product.
        /// </summary>
        Version ProductVersion { get; }

        /// <summary>
        /// Code of the application module, the key of its settings.
        /// </summary>
        string ModuleCode { get; }

        /// <summary>
        /// Copyright of the product.
        /// </summary>
        string Copyright { get; }

        /// <summary>
        /// Copyrights of outside components.
        /// </summary>
        List<string> OuterCopyrights { get; }

        /// <summary>
        /// Distribution (standard, demo, ...).
        /// </summary>
        AppDistribution Distribution { get; }
    }
}
