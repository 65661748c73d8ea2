/*
 * Routes named settings to an ISettingsRepository that is resolved from the Unity container by the
 * requested SettingsLevel, so each level can use its own storage. Every public method resolves the
 * repository first and then delegates to it. The save and read methods catch and log repository
 * failures, while RemoveSettings and IsExist let them reach the caller. The stream overloads turn
 * the stream into a string on save and back into a UTF-8 MemoryStream on read.
 */
using Microsoft.Practices.Prism.Logging;
using Unity;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Enums;
using System;
using System.IO;
using System.Text;

namespace PrilaDex.Common.Tools
{
	public class SettingsService : ISettingsService
	{
		/// <summary>
		/// Unity fills this by property injection when the parameterless constructor is used, and
		/// GetRepository needs it set before any call.
		/// </summary>
		[Dependency]
		public IUnityContainer Container { get; set; }
		[Dependency]
		public ILoggerFacade Logger { get; set; }

		[InjectionConstructor]
		public SettingsService()
		{
		}

		public SettingsService(IUnityContainer container, ILoggerFacade logger)
		{
			Container = container;
			Logger = logger;
		}

		public void SaveSettings(SettingsLevel level, string name, string value)
		{
			// The repository is resolved outside the try, so a level with no registration reaches
			// the caller instead of being logged.
			var repo = GetRepository(level);

			try
			{
				repo.SaveSettings(name, value);
			}
			catch (Exception e)
			{
				Logger.Log(string.Format("Nieudana próba zapisu ustawień: {0}", e),
					Category.Exception, Priority.High);
			}
		}

		public void SaveSettings(SettingsLevel level, string name, MemoryStream stream)
		{
			var repo = GetRepository(level);

			try
			{
				repo.SaveSettings(name, ConvertStreamToString(stream));
			}
			catch (Exception e)
			{
				Logger.Log(string.Format("Nieudana próba zapisu ustawień: {0}", e),
					Category.Exception, Priority.High);
			}
		}

		public void ReadSettings(SettingsLevel level, string name, out string value)
		{
			var result = string.Empty;
			var repo = GetRepository(level);

			try
			{
				repo.ReadSettings(name, out result);
			}
			catch (Exception e)
			{
				Logger.Log(string.Format("Nieudana próba odczytu ustawień: {0}", e),
					Category.Exception, Priority.High);
			}
			finally
			{
				// This is assigned in finally so the out value is set even after a logged failure;
				// it stays empty unless the repository assigned it before failing.
				value = result;
			}
		}

		public void ReadSettings(SettingsLevel level, string name, out MemoryStream stream)
		{
			var val = string.Empty;
			MemoryStream result = null;
			var repo = GetRepository(level);

			try
			{
				repo.ReadSettings(name, out val);

				// A null value leaves the out stream null, while an empty string still gives an
				// empty stream.
				if (val != null)
				{
					result = ConvertStringToStream(val);
				}
			}
			catch (Exception e)
			{
				Logger.Log(string.Format("Nieudana próba odczytu ustawień: {0}", e.Message),
					Category.Exception, Priority.High);
			}
			finally
			{
				stream = result;
			}
		}

		public void RemoveSettings(SettingsLevel level, string name)
		{
			var repo = GetRepository(level);
			repo.RemoveSettings(name);
		}

		public bool IsExist(SettingsLevel level, string name)
		{
			var repo = GetRepository(level);
			return repo.IsExist(name);
		}

		protected ISettingsRepository GetRepository(SettingsLevel level)
		{
			// The registration name is the ToString() text of the enum value, so each level must
			// be registered under that exact name.
			var repo = Container.Resolve<ISettingsRepository>(level.ToString());

			if (repo == null)
				throw new Exception(string.Format("Nie zarejestrowano poziomu ustawień {0}", level.ToString()));

			return repo;
		}

		protected string ConvertStreamToString(MemoryStream stream)
		{
			// Disposing the reader also disposes the passed stream, so the stream cannot be used
			// after a save. The position is reset to 0 so the whole buffer is read even if the
			// caller left it at the end after writing.
			using (var sr = new StreamReader(stream))
			{
				stream.Position = 0;
				return sr.ReadToEnd();
			}
		}

		protected MemoryStream ConvertStringToStream(string text)
		{
			return new MemoryStream(Encoding.UTF8.GetBytes(text));
		}

	}

}
