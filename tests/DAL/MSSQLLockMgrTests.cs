using System;
using System.Reflection;
using Lorvomex.Common.DAL;
using Lorvomex.Modules.DALPlugin.MSSQL;
using Xunit;

namespace Backend.Tests.DAL
{
	/// <summary>
	/// The lock counts that the MS SQL plugin's lock manager keeps per resource (LockInfo), and how many of the server's
	/// application-lock grants a release gives back; the server's part is not run here.
	/// </summary>
	public class MSSQLLockMgrTests
	{
		private class Locks
		{
			private static readonly Type LockInfoType = typeof(MSSQLServerDALPluginDefault).Assembly.GetType("Lorvomex.Modules.DALPlugin.MSSQL.LockInfo", true);
			private readonly object info = Activator.CreateInstance(LockInfoType);

			private object Call(string method, params object[] args)
			{
				return LockInfoType.GetMethod(method).Invoke(info, args);
			}

			// As MsSqlLockMgr.LockResource with a server that grants what it is asked: a kind not covered yet is asked
			// of the server and counted as a grant, any kind is counted locally.
			public void Lock(DALFLockTypeEnum type)
			{
				if ((string)Call("GetLockTypeName", type) != "")
				{
					FieldInfo grants = LockInfoType.GetField("SqlLockCount");
					grants.SetValue(info, (int)grants.GetValue(info) + 1);
				}
				Call("DoLock", type);
			}

			// The number of grants MsSqlLockMgr.UnLockResource gives back to the server for this release.
			public int ServerReleases(DALFLockTypeEnum type)
			{
				return (int)Call("GetUnLockTypeName", type, null);
			}
		}

		[Fact]
		public void ReleasingAnIntentExclusiveLockKeepsAHeldExclusiveGrantAndGivesBackItsOwnOtherwise()
		{
			Locks covered = new Locks();
			covered.Lock(DALFLockTypeEnum.Exclusive);
			covered.Lock(DALFLockTypeEnum.IntentExclusive);
			Assert.Equal(0, covered.ServerReleases(DALFLockTypeEnum.IntentExclusive));

			Locks alone = new Locks();
			alone.Lock(DALFLockTypeEnum.IntentExclusive);
			Assert.Equal(1, alone.ServerReleases(DALFLockTypeEnum.IntentExclusive));
		}
	}
}
