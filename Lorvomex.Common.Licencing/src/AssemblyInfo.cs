using System.Resources;
using System.Reflection;

[assembly: AssemblyTitle("Lorvomex.Common.Licencing")]
[assembly: AssemblyDescription("Lorvomex - Common Licencing")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Northwind Software")]
[assembly: AssemblyProduct("LORVOMEX 2019")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: AssemblyVersion("25.0.101.0")]
