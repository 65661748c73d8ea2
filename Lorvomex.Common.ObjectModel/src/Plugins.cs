/*
 * COM-visible shapes that describe a data-access plugin: a PluginGuid string plus an array of
 * named parameters, each with a value, an obligatory flag and a default.
 */
using System.Runtime.InteropServices;

using Lorvomex.Common;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.ObjectModel
{
    [ComVisible(true)]
    public interface IDALParam
    {
        string Name { get; set; }
        string Value { get; set; }

        bool Obligatory { get; set; }
        string DefaultValue { get; set; }
    }

    [ComVisible(true)]
    public interface IDALPlugin
    {
        string PluginGuid { get; set; }
        IDALParam[] PluginParams { get; set; }
    }
}
