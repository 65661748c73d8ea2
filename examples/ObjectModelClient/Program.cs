using System;
using Lorvomex.Common.ObjectModel;
using Lorvomex.Common.StructTree.Struct;

namespace ObjectModelClient
{
	/// <summary>
	/// Does what a scripting (COM) client of the object model does: creates the root object (LorvomexCOM.RootClass),
	/// initializes it with a session of its own, reads a dictionary (its elements) through StructTree.Dicts, and
	/// deinitializes. Each call answers an HResult; on failure the client asks for the last error message.
	/// Arguments: [user [password [dictionary shortcut]]]; without a shortcut the first dictionary is read.
	/// </summary>
	static class Program
	{
		[STAThread]
		static int Main(string[] args)
		{
			string user = args.Length > 0 ? args[0] : string.Empty;
			string password = args.Length > 1 ? args[1] : string.Empty;
			string shortcut = args.Length > 2 ? args[2] : null;

			using (RootClass root = new RootClass())
			{
				// A UI session: RootClass puts the login module on its module list only for one, and the DAL module
				// requires it.
				HResult hr = root.InitializeWithSession(true, "ObjectModelClient", user, password);
				if (hr != HResult.S_OK)
					return Fail(root, "InitializeWithSession", hr);
				try
				{
					IDicts dicts = root.StructTree.Dicts;
					CDict dict;
					if (shortcut != null)
					{
						hr = dicts.GetDictByShort(shortcut, out dict);
					}
					else
					{
						CDict[] all;
						hr = dicts.GetAllDictsByInstance(out all);
						dict = hr == HResult.S_OK && all.Length > 0 ? all[0] : null;
					}
					if (hr != HResult.S_OK)
						return Fail(dicts, "GetDict", hr);
					if (dict == null)
					{
						Console.WriteLine("No dictionary.");
						return 0;
					}

					CElement[] elements;
					hr = dicts.GetAllElementsByInstance(dict, out elements);
					if (hr != HResult.S_OK)
						return Fail(dicts, "GetAllElementsByInstance", hr);
					Console.WriteLine("{0} ({1}): {2} element(s)", dict.Name, dict.Shortcut, elements.Length);
					foreach (CElement element in elements)
						Console.WriteLine("  {0}\t{1}", element.AccountNo, element.Title);
					return 0;
				}
				finally
				{
					root.Deinitialize();
				}
			}
		}

		static int Fail(ISCOMPublicObject from, string call, HResult hr)
		{
			string message;
			from.GetLastErrorMessage(out message);
			Console.Error.WriteLine("{0}: {1}\n{2}", call, hr, message);
			return 1;
		}
	}
}
