/*
 * Database login parameters from the wizard: admin and user names and passwords as plain strings,
 * plus the AdmAndUsrChecked, DBUserOld and DBAdminOld flags.
 */
namespace PrilaDex.Administration.Interfaces.Models
{
    public interface ILogParametersModel
    {
        string DBAdminName { get; set; }

        string DBAdminPassword { get; set; }

        string DBUserName { get; set; }

        string DBUserPassword { get; set; }

        bool AdmAndUsrChecked { get; set; }

        bool DBUserOld { get; set; }

        bool DBAdminOld { get; set; }
    }
}
