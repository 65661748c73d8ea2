/*
 * Opens the online backup settings and returns a nullable dialog result.
 */
using System;

namespace PrilaDex.Administration.Interfaces.Services
{
	public interface IOnlineBackupUIProvider
	{
        Nullable<Boolean> GetOnlineSettings();
    }
}
