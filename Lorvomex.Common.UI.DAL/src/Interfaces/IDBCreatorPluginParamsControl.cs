/*
 * Contract for a control that loads from and saves to a DALPluginParameterHolderList, reporting
 * each step as an IResult.
 */
using System;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.UI.DAL.Interfaces
{
  public interface IDBCreatorPluginParamsControl
  {
    DALPluginParameterHolderList PluginParameters { get; set; }

    /// <summary>
    /// Write-only, so callers can hand the guid in but cannot read it back through this interface.
    /// </summary>
    Guid PluginGuid { set; }

    IResult ReadFromPluginParams();
    IResult SaveToPluginParams();
  }
}
