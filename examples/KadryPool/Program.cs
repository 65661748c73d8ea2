using System;
using Cyvetro.Kadry.ZENTEDEXAppCOMServer;
using Lorvomex.Common.Defs;
using mxKD;

namespace KadryPool
{
	/// <summary>
	/// Drives the pool of automation instances of the payroll program (FKDFAppCOMServer) as the service hosting it
	/// does: in a session of its own it starts the pool, sizes it, opens the company in every instance, takes an
	/// instance for a job and gives it back, then closes the company and stops the pool.
	/// Arguments: [database [user [password]]]; the SQL Server is this machine (integrated login without a user).
	/// </summary>
	static class Program
	{
		const string SessionId = "KadryPool";

		[STAThread]
		static int Main(string[] args)
		{
			string database = args.Length > 0 ? args[0] : "Kadry";
			string user = args.Length > 1 ? args[1] : string.Empty;
			string password = args.Length > 2 ? args[2] : string.Empty;
			bool integrated = user.Length == 0;

			string tag;
			IResult result = FCommonServer.OpenSession(SessionId, false, out tag);
			if (result.Error)
				return Fail(result);
			try
			{
				if ((result = FKDFAppCOMServer.Initialize()).Error)
					return Fail(result);
				FKDFAppCOMServer.UseLimit = 0;
				FKDFAppCOMServer.MaxInstancesCount = 2;
				FKDFAppCOMServer.MinInstancesCount = 1;
				try
				{
					if ((result = FKDFAppCOMServer.OpenFirm("localhost", database, integrated, user, password)).Error)
						return Fail(result);
					int count;
					FKDFAppCOMServer.GetInstancesCount(out count);
					Console.WriteLine("Company {0} open in {1} instance(s).", database, count);

					Application application;
					if ((result = FKDFAppCOMServer.GetInstance(out application, TimeSpan.FromSeconds(30))).Error)
						return Fail(result);
					if (application == null)
					{
						Console.WriteLine("No free instance within 30 s.");
						return 1;
					}
					Console.WriteLine("Instance taken; company open in it: {0}.", application.WybranaFirma != null);
					if ((result = FKDFAppCOMServer.ReleaseInstance(application)).Error)
						return Fail(result);
					Console.WriteLine("Instance given back.");

					if ((result = FKDFAppCOMServer.CloseFirm()).Error)
						return Fail(result);
					return 0;
				}
				finally
				{
					FKDFAppCOMServer.Deinitialize();
				}
			}
			finally
			{
				FCommonServer.CloseSession(SessionId, tag);
			}
		}

		static int Fail(IResult result)
		{
			Console.Error.WriteLine(result.ToString());
			return 1;
		}
	}
}
