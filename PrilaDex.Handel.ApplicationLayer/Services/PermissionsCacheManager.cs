/*
 * VerifyAccess throws NotSupportedException for any permission string, null included, so access is
 * neither granted nor denied here.
 */
using System;
using PrilaDex.Handel.ApplicationLayer.Interfaces;

namespace PrilaDex.Handel.ApplicationLayer.Services
{
    public class PermissionsCacheManager : IPermissionsCacheManager
    {
        bool IPermissionsCacheManager.VerifyAccess(string permission)
        {
            throw new NotSupportedException();
        }
    }
}
