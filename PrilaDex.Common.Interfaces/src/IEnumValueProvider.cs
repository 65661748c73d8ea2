/*
 * Registers enum types, optionally under a name, and looks up nullable integer values by name,
 * optionally with a value string.
 */
using System;

namespace PrilaDex.Common.Interfaces
{
	public interface IEnumValueProvider
	{
		int? Lookup(string name, string value);
		int? Lookup(string name);
		void Register(Type type);
		void Register(string name, Type type);
	}
}
