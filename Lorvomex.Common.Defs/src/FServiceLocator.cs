/*
 * Picks the Prism container provider used to resolve services, preferring one stored in the
 * current session, then a process-wide one, then Prism's ContainerLocator.Container. Set records
 * the provider for both scopes; when no session is open yet it waits for the next SessionOpened
 * event to copy the shared provider into that session. The GetInstance and IsRegistered helpers
 * resolve against whatever Current returns at call time.
 */
using Prism.Ioc;
using System;

namespace Lorvomex.Common.Defs
{
	public static class FServiceLocator
	{
		private class CSessionData
		{
			public IContainerProvider ServiceLocator;
		}

		private static IContainerProvider sharedServiceLocator;

		private static CSessionData SessionData
		{
			get
			{
				string name = typeof(FServiceLocator).Name;
				CSessionData cSessionData = FCommonServer.CurrentSession.GetData<CSessionData>(name);
				if (cSessionData == null)
				{
					cSessionData = new CSessionData();
					FCommonServer.CurrentSession[name] = cSessionData;
				}
				return cSessionData;
			}
		}

		public static IContainerProvider GetServiceLocator()
		{
			return Current;
		}

		public static IContainerProvider Current
		{
			get
			{
				if (SessionData?.ServiceLocator != null)
				{
					return SessionData.ServiceLocator;
				}
				if (sharedServiceLocator == null)
				{
					return ContainerLocator.Container;
				}
				return sharedServiceLocator;
			}
		}

		public static void Set(IContainerProvider serviceLocator)
		{
			// The first non-null provider set becomes the shared one and stays; later calls reach
			// only the session copy.
			if (sharedServiceLocator == null)
			{
				sharedServiceLocator = serviceLocator;
			}
			if (FCommonServer.CurrentSessionOpened)
			{
				SessionData.ServiceLocator = serviceLocator;
			}
			else
			{
				FCommonServer.SessionOpened += FCommonServer_SessionOpened;
			}
		}

		private static void FCommonServer_SessionOpened(object sender, SessionArgs e)
		{
			// Copies the shared provider, which may differ from the one passed to the Set call
			// that subscribed, and unsubscribes so only the next opened session receives it.
			SessionData.ServiceLocator = sharedServiceLocator;
			FCommonServer.SessionOpened -= FCommonServer_SessionOpened;
		}

		public static T GetInstance<T>() where T : class
		{
			return Current.Resolve<T>();
		}

		public static object GetInstance(Type type)
		{
			return Current.Resolve(type);
		}

		public static object GetInstance(Type type, string name)
		{
			return Current.Resolve(type, name);
		}

		public static bool IsRegistered<T>() where T : class
		{
			return Current.IsRegistered<T>();
		}

		public static bool IsSet => Current != null;

		public static bool IsSetLocal => Current != null;
	}
}
