using System.Collections.Generic;
using PrilaDex.LockService.ApplicationLayer;
using PrilaDex.LockService.ApplicationLayer.Interfaces;
using PrilaDex.LockService.Interfaces.DTO;
using PrilaDex.LockService.Interfaces.Enums;
using Xunit;

namespace Backend.Tests.LockService
{
	public class SqlLockServiceTests
	{
		/// <summary>A lock manager that refuses the resources it is told to and records the calls (no SQL Server here).</summary>
		private class RecordingLockManager : ISqlLockManager
		{
			public readonly HashSet<string> Refused = new HashSet<string>();
			public readonly List<string> Calls = new List<string>();

			public bool LockResource(string resourceId, LockMode lockMode)
			{
				Calls.Add("lock " + resourceId + " " + lockMode);
				return !Refused.Contains(resourceId);
			}

			public bool LockResourceWithLimit(string resourceId, int limit)
			{
				Calls.Add("lock " + resourceId + " limit " + limit);
				return !Refused.Contains(resourceId);
			}

			public bool UnlockResource(string resourceId, LockMode lockMode)
			{
				Calls.Add("unlock " + resourceId + " " + lockMode);
				return true;
			}

			public bool UnlockResourceWithLimit(string resourceId)
			{
				Calls.Add("unlock " + resourceId + " limit");
				return true;
			}

			public void Dispose()
			{
			}
		}

		[Fact]
		public void BatchIsAllOrNothing()
		{
			var manager = new RecordingLockManager();
			manager.Refused.Add("B");
			var service = new SqlLockService(manager);

			bool locked = service.Lock(new Lock[]
			{
				new LockWithLimit("A", 3),
				new Lock("B") { LockMode = LockMode.Exclusive },
				new Lock("C")
			});

			// The batch fails at B: C is never asked for and A, the one lock taken, is given back.
			Assert.False(locked);
			Assert.Equal(new[] { "lock A limit 3", "lock B Exclusive", "unlock A limit" }, manager.Calls);
		}
	}
}
