/*
 * Holder for a module's code, name and Version. The constructor sets all three, and they stay
 * writable afterwards.
 */
using System;

namespace PrilaDex.OnlineLicencing.Interfaces
{
	public class RegisteredModuleInfo
	{
		public RegisteredModuleInfo(String code, String name, Version ver)
		{
			this.Code = code;
			this.Name = name;
			this.Version = ver;
		}

		public String Code
		{ get;  set; }

		public String Name
		{ get; set; }

		public Version Version
		{ get; set; }
	}
}
