/*
 * Contract pairing a CreateDBAndCompany call, which reports its outcome as an IResult, with a
 * CreateCompany event of the CreateDBAndCompanyHander delegate type.
 */
using System;
using System.Windows.Forms;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.UI.DAL.Interfaces
{
  public interface ICreateCompanyControl
  {
    /// <summary>
    /// The admin name, password and integrated flag are passed side by side, and the interface
    /// leaves it to each implementer which of them it reads.
    /// </summary>
    IResult CreateDBAndCompany(
        Guid pluginGuid, DALPluginParameterHolderList pluginParams,
        string companyShortName,
        string cyvetroAdminName, string cyvetroAdminPwd, bool cyvetroAdminIntegrated);

    event CreateDBAndCompanyHander CreateCompany;
  }
}
