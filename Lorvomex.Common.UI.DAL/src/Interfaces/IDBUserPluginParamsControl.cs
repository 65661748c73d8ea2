/*
 * The same read and save contract over DALPluginParameterHolderList as the creator variant, plus
 * three flags the control exposes.
 */
using System;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.UI.DAL.Interfaces
{
  public interface IDBUserPluginParamsControl
  {
    DALPluginParameterHolderList PluginParameters { get; set; }
    Guid PluginGuid { set; }

    IResult ReadFromPluginParams();
    IResult SaveToPluginParams();


    /// <summary>
    /// Getter-only flags, so callers can read them but cannot set them through this interface.
    /// </summary>
    bool FixAlien { get; }
    bool IsAdmin { get; }
    bool ExistingUser { get; }
  }
}
