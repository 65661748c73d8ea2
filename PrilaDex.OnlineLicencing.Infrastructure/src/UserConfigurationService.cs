/*
 * Keeps per-user licensing settings as key/value entries in an XML file in the company folder's
 * Licences directory, with an in-memory cache. Reads go through GetConfigurationDictionary, which
 * reloads the file when there is no cache, when a refresh is asked for, or when the cache is over
 * 30 seconds old. Writers reload first, change the dictionary, then write the whole file back.
 * Failures reach callers as LicencingException, with code UNKNOWN_ERROR unless they already were
 * one.
 */
namespace PrilaDex.OnlineLicencing.Infrastructure
{
    using ApplicationLayer.Interfaces;
    using Interfaces;
    using Interfaces.Exceptions;
    using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Xml.Serialization;

	public class UserConfigurationService : IUserConfigurationService
    {
		private readonly IApplicationEnvironment applicationEnvironment;
		private Dictionary<string, object> currentConfigurationDictionary;
		/// <summary>
		/// Refers to the dictionary object from the first load; later loads assign a new dictionary
		/// to currentConfigurationDictionary but leave this reference alone.
		/// </summary>
		private Dictionary<string, object> initialConfigurationDictionary;
		private readonly object getConfigLock = new object();
		private DateTime configurationRefreshDate = DateTime.MinValue;
		private TimeSpan configurationRefreshInterval = TimeSpan.FromSeconds(30);
		private string onlineLicencingConfigDirectoryPath;
		private string onlineLicencingConfigFilePath;
		private XmlSerializer xmlSerializer = new XmlSerializer(typeof(List<ConfigEntry>));

		public UserConfigurationService(IApplicationEnvironment applicationEnvironment)
		{
			this.applicationEnvironment = applicationEnvironment;

			onlineLicencingConfigDirectoryPath = Path.Combine(applicationEnvironment.WindowsUserCompanyFolder, "Licences");
			onlineLicencingConfigFilePath = Path.Combine(onlineLicencingConfigDirectoryPath, "OnlineLicencingConfig.xml");
		}

		public void ClearConfigurationValue(string key)
		{
			try
			{
				var configurationDictionary = GetConfigurationDictionary(true);

				// Null means the file does not exist yet, so there is nothing to remove; the file
				// is also rewritten only when the key was present.
				if (configurationDictionary == null)
				{
					return;
				}

				if (configurationDictionary.ContainsKey(key))
				{
					configurationDictionary.Remove(key);
					SaveConfigurationDictionary(configurationDictionary, true);
				}
			}
			catch(LicencingException)
			{
				throw;
			}
			catch (Exception error)
			{
				throw new LicencingException("Nie można usunąć konfiguracji.", "UNKNOWN_ERROR", error);
			}
		}

		public IEnumerable<string> GetConfigurationKeys()
		{
			try
			{
				return GetConfigurationDictionary()?.Keys ?? Enumerable.Empty<string>();
			}
			catch (LicencingException)
			{
				throw;
			}
			catch (Exception error)
			{
				throw new LicencingException("Nie odczytać kluczy konfiguracji.", "UNKNOWN_ERROR", error);
			}
		}

		public T GetConfigurationValue<T>(string key)
		{
			object value = null;
			try
			{
				var configurationDictionary = GetConfigurationDictionary();
				// A missing key and a stored value not of type T both yield default(T): asking for
				// int when the file held the string "5" returns 0, since values are cast, not
				// converted.
				return configurationDictionary != null && configurationDictionary.TryGetValue(key, out value) && value is T ? (T)value : default(T);
			}
			catch (LicencingException)
			{
				throw;
			}
			catch (Exception error)
			{
				throw new LicencingException("Nie można odczytać konfiguracji.", "UNKNOWN_ERROR", error);
			}
		}

		public T GetInitialConfigurationValue<T>(string key)
		{
			try
			{
				object value = null;
				// The initial dictionary is filled only as a side effect of a load, so while the
				// file is absent it stays null and defaults are returned.
				if (initialConfigurationDictionary == null)
				{
					GetConfigurationDictionary();
				}
				return initialConfigurationDictionary != null && initialConfigurationDictionary.TryGetValue(key, out value) && value is T ? (T)value : default(T);
			}
			catch(LicencingException)
			{
				throw;
			}
			catch (Exception error)
			{
				throw new LicencingException("Nie można odczytać konfiguracji.", "UNKNOWN_ERROR", error);
			}
		}

		public void SetConfigurationValue<T>(string key, T value)
		{
			try
			{
				var update = true;
				var configurationDictionary = GetConfigurationDictionary(true);
				if (configurationDictionary == null)
				{
					// With no file yet a fresh dictionary is written, and update=false makes a
					// save failure report that the configuration could not be created.
					configurationDictionary = new Dictionary<string, object>();
					update = false;
				}

				configurationDictionary[key] = value;
				SaveConfigurationDictionary(configurationDictionary, update);
			}
			catch(LicencingException)
			{
				throw;
			}
			catch (Exception error)
			{
				throw new LicencingException("Nie można zapisać konfiguracji.", "UNKNOWN_ERROR", error);
			}
		}

		private Dictionary<string, object> GetConfigurationDictionary(bool refresh = false)
		{
			lock (getConfigLock)
			{
				// Reloads when there is no cache, when refresh is requested, or when the last load
				// is over 30 seconds old; a refresh date of DateTime.MinValue always counts as
				// expired.
				if ((currentConfigurationDictionary == null) | refresh || (configurationRefreshDate.Add(configurationRefreshInterval) < DateTime.Now))
				{
					if (!File.Exists(onlineLicencingConfigFilePath))
					{
						// A missing file returns null and leaves the cache fields as they were.
						return null;
					}

					using (var reader = new StreamReader(onlineLicencingConfigFilePath))
					{
						var configurationList = (List<ConfigEntry>)xmlSerializer.Deserialize(reader);
						// ToDictionary throws on duplicate keys in the file, and the public
						// callers wrap that as UNKNOWN_ERROR.
						currentConfigurationDictionary = configurationList.ToDictionary(i => i.Key, i => i.Value);
					}

					configurationRefreshDate = DateTime.Now;

					if (initialConfigurationDictionary == null)
					{
						initialConfigurationDictionary = currentConfigurationDictionary;
					}
				}
			}
			return currentConfigurationDictionary;
		}

		private void SaveConfigurationDictionary(Dictionary<string, object> configurationDictionary, bool update)
		{
			lock (getConfigLock)
			{
				try
				{
					if (!Directory.Exists(onlineLicencingConfigDirectoryPath))
					{
						Directory.CreateDirectory(onlineLicencingConfigDirectoryPath);
					}

					using (var writer = new StreamWriter(onlineLicencingConfigFilePath, false))
					{
						xmlSerializer.Serialize(writer, configurationDictionary.Select(i => new ConfigEntry(i.Key, i.Value)).ToList());
					}

					// Resetting to MinValue makes the next read reload the file just written.
					configurationRefreshDate = DateTime.MinValue;
				}
				catch (Exception error)
				{
					throw new LicencingException((update ? "Nie można aktualizować konfiguracji." : "Nie można utworzyć konfiguracji."), "UNKNOWN_ERROR", error);
				}
			}

			return;
		}

		/// <summary>
		/// Public, with a parameterless constructor, so XmlSerializer can create entries when
		/// reading the list back.
		/// </summary>
		public class ConfigEntry
		{
			public ConfigEntry() { }
			public ConfigEntry(string key, object value)
			{
				Key = key;
				Value = value;
			}

			public string Key { get; set; }
			public object Value { get; set; }
		}
	}
}
