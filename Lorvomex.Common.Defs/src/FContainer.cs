/*
 * Keeps a per-session list of component objects and an initialized flag, both held in one lazily
 * created record in the current session. Components are added with AddComponent and looked up by
 * type, where any object assignable to the requested type matches. Initialize and Deinitialize
 * only flip the flag under a lock, and Initializing makes either method return early if it is
 * already set when the lock is entered.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.Common.Defs
{
	public static class FContainer
	{
		private class CSessionData
		{
			public bool Initializing;

			public BoolLock Initialized = new BoolLock(initialState: false);

			public List<object> Components = new List<object>();
		}

		private static CSessionData SessionData
		{
			get
			{
				string name = typeof(FContainer).Name;
				// Created and stored on first access, so each session gets its own record under
				// the class name.
				CSessionData cSessionData = FCommonServer.CurrentSession.GetData<CSessionData>(name);
				if (cSessionData == null)
				{
					cSessionData = new CSessionData();
					FCommonServer.CurrentSession[name] = cSessionData;
				}
				return cSessionData;
			}
		}

		internal static IResult Initialize()
		{
			CResult cResult = CResult.New("Inicjalizacja serwisu zarządzającego kontenerem.");
			lock (SessionData.Initialized)
			{
				if (SessionData.Initialized)
				{
					return cResult;
				}
				if (SessionData.Initializing)
				{
					return cResult;
				}
				try
				{
					SessionData.Initializing = true;
					SessionData.Initialized.State = true;
				}
				catch (Exception ex)
				{
					cResult.Add(ex);
				}
				finally
				{
					SessionData.Initializing = false;
				}
			}
			return cResult;
		}

		public static IResult Deinitialize()
		{
			CResult cResult = CResult.New("Inicjalizacja serwisu zarządzającego kontenerem.");
			lock (SessionData.Initialized)
			{
				if (!SessionData.Initialized)
				{
					return cResult;
				}
				if (SessionData.Initializing)
				{
					return cResult;
				}
				try
				{
					SessionData.Initializing = true;
					SessionData.Initialized.State = false;
				}
				catch (Exception ex)
				{
					cResult.Add(ex);
				}
				finally
				{
					SessionData.Initializing = false;
				}
			}
			return cResult;
		}

		public static T GetComponent<T>()
		{
			// DefaultIfEmpty turns an empty list into a single null, which fails the type test, so
			// an empty list also ends in the exception below.
			object firstComponent = SessionData.Components.DefaultIfEmpty(null).FirstOrDefault((object component) => component is T);
			if (firstComponent == null)
			{
				throw new ConfigGeneralException("Nie został dostarczony komponent typu '{0}'", typeof(T).Name);
			}
			return (T)firstComponent;
		}

		public static IEnumerable<T> GetComponents<T>()
		{
			IEnumerable<T> enumerable = from obj2 in SessionData.Components
				where obj2 is T
				select (T)obj2;
			if (enumerable == null)
			{
				throw new ConfigGeneralException("Nie został dostarczony komponent typu '{0}'", typeof(T).Name);
			}
			return enumerable;
		}

		public static void AddComponent(object obj)
		{
			// Order of addition matters: GetComponent returns the earliest matching object.
			SessionData.Components.Add(obj);
		}
	}
}
