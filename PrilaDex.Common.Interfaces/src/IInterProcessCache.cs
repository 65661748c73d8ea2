/*
 * Two cache contracts keyed by string. IInterProcessCache stores raw byte arrays, while
 * IInterProcessCacheExt reads and writes typed objects, either plain or as XML. The overloads that
 * take valueSource accept a function from the key to a value of the requested type.
 */
using System;

namespace PrilaDex.Common.Interfaces
{
	public interface IInterProcessCache
	{
		byte[] Get(string key);
		void Set(string key, byte[] value);
	}

	public interface IInterProcessCacheExt
	{
		T Get<T>(string key) where T : class;
		T Get<T>(string key, Func<string, T> valueSource) where T : class;
		T GetFromXml<T>(string key) where T : class;
		T GetFromXml<T>(string key, Func<string, T> valueSource) where T : class;

		void Set<T>(string key, T value);
		void SetAsXml<T>(string key, T value) where T : class;
	}
}
