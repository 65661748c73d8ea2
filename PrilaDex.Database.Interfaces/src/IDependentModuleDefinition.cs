/*
 * Describes a module by its names, code and licence prefix, plus minimum and maximum database
 * versions.
 */
using System;

namespace PrilaDex.Database.Interfaces
{
    public interface IDependentModuleDefinition
    {
        Version MinDatabaseVersion { get; }
        Version MaxDatabaseVersion { get; }
        string ModuleName { get; }
        string ModuleNameWithProductLine { get; }
        string ModuleNameWithProductLineAndCompany { get; }
        string ModuleCode { get; }
        string LicencePrefix { get; }
    }
}
