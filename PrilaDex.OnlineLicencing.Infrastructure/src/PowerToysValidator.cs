/*
 * Decides once per instance whether an external authorization assembly grants access, and caches
 * that answer. The assembly is found lazily, first among assemblies already loaded in the
 * AppDomain and then on disk, and is accepted only when its full name matches a fixed pattern. The
 * answer is false unless a scan of the Application event log finds no entries dated more than a
 * day ahead of the clock. Access is then tested through reflection, by constructing an
 * authorization object and passing it to a static HasAccess method.
 */
namespace PrilaDex.OnlineLicencing.Infrastructure
{
	using PrilaDex.OnlineLicencing.ApplicationLayer;
	using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
	using PrilaDex.OnlineLicencing.Infrastructure.Utils;
	using PrilaDex.Tools;
	using System;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Text.RegularExpressions;

	public class PowerToysValidator : IPowerToysValidator
	{
		private const string PowerToysAssemblyFileName = "PowerToys.Authorization.dll";
		/// <summary>
		/// Any four-part version number matches, but culture and public key token must be exactly
		/// these.
		/// </summary>
		private const string PowerToysAssemblyNamePattern = @"PowerToys.Authorization, Version=\d+\.\d+\.\d+\.\d+, Culture=neutral, PublicKeyToken=94f0c0fc2739de1f";
		private const string PowerToysCommonFilesPath = @"Sage\PowerToys";
		private static readonly TimeSpan dateTolerance = TimeSpan.FromDays(1);
		private Lazy<bool> isDateTimeValid = new Lazy<bool>(() => EventLogDateValidator.IsValid(entriesCount: 2000, dateTolerance: dateTolerance));//1 day
		private Lazy<Assembly> powerToysAssembly = new Lazy<Assembly>(() => GetPowerToysAssemblyFromAppDomain() ?? GetPowerToysAssemblyFromDisk());
		private ConstructorInfo cPowerToysAuthorizationConstructorInfo;
		private MethodInfo hasAccessMethodInfo;
		private bool? isValid = null;
		private object lockObject = new object();

		public bool IsValid()
		{
			lock (lockObject)
			{
				using (var performanceMeter = new PerformanceMeterScope($"{nameof(PowerToysValidator)}.{nameof(IsValid)}"))
				{
					// After the first call the cached result is returned, including a false caused
					// by an exception, so this instance never retries.
					if (isValid.HasValue)
					{
						return isValid.Value;
					}

					if (powerToysAssembly.Value == null || this.isDateTimeValid.Value == false)
					{
						isValid = false;
					}
					else
					{
						try
						{
							// Both reflection handles are looked up together on the first
							// evaluation, and a missing type or member raises an exception that
							// the catch turns into false.
							if (hasAccessMethodInfo == null)
							{
								hasAccessMethodInfo = GetHasAccessMethod();
								cPowerToysAuthorizationConstructorInfo = GetCPowerToysAuthorizationConstructorInfo();
							}

							var powerToysAuthorization = cPowerToysAuthorizationConstructorInfo.Invoke(new object[] { "Developer", DateTime.Now });
							// HasAccess is invoked as a static method with a null target, and its
							// result is unboxed to bool, so a non-bool result also ends in the
							// catch.
							isValid = (bool)hasAccessMethodInfo.Invoke(null, new object[] { powerToysAuthorization });
						}
						catch
						{
							isValid = false;
						}
					}

					return isValid.Value;
				}
			}
		}

		private static Assembly GetPowerToysAssemblyFromAppDomain()
		{
			using (new PerformanceMeterScope($"{nameof(PowerToysValidator)}.{nameof(GetPowerToysAssemblyFromAppDomain)}"))
			{
				return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(i => Regex.IsMatch(i.FullName, PowerToysAssemblyNamePattern));
			}
		}

		private static Assembly GetPowerToysAssemblyFromDisk()
		{
			using (new PerformanceMeterScope($"{nameof(PowerToysValidator)}.{nameof(GetPowerToysAssemblyFromDisk)}"))
			{
				var powerToysAssemblyPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86), PowerToysCommonFilesPath, PowerToysAssemblyFileName);
				var powerToysAssemblyPath2 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PowerToysAssemblyFileName);
				// The common program files location wins over the application base directory, and
				// when neither file exists nothing is loaded and null is returned.
				var availablePowerToysAssemblyPath = File.Exists(powerToysAssemblyPath) ? powerToysAssemblyPath : File.Exists(powerToysAssemblyPath2) ? powerToysAssemblyPath2 : null;
				var powerToysAssembly = string.IsNullOrEmpty(availablePowerToysAssemblyPath) ? null : Assembly.LoadFile(availablePowerToysAssemblyPath);
				return powerToysAssembly == null || !Regex.IsMatch(powerToysAssembly.GetName().FullName, PowerToysAssemblyNamePattern) ? null : powerToysAssembly;
			}
		}

		private ConstructorInfo GetCPowerToysAuthorizationConstructorInfo()
		{
			using (new PerformanceMeterScope($"{nameof(PowerToysValidator)}.{nameof(GetCPowerToysAuthorizationConstructorInfo)}"))
			{
				return powerToysAssembly.Value.GetType("PowerToys.Authorization.CPowerToysAuthorization").GetConstructor(new[] { typeof(string), typeof(DateTime) });
			}
		}

		private MethodInfo GetHasAccessMethod()
		{
			using (new PerformanceMeterScope($"{nameof(PowerToysValidator)}.{nameof(GetHasAccessMethod)}"))
			{
				return powerToysAssembly.Value.GetType("PowerToys.Authorization.FPowerToysAuthorization").GetMethod("HasAccess", BindingFlags.Static | BindingFlags.Public);
			}
		}
	}
}
