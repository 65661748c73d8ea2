#region Using directives

using System;
using System.Reflection;
using System.Runtime.InteropServices;

#endregion

// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.

[assembly: AssemblyTitle("SPR OnLine Licencing")]
[assembly: AssemblyDescription("SPR OnLine Licencing")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Contoso Ltd.")]
[assembly: AssemblyProduct("LORVOMEX i3 - WF-MAG ( S50 )")]
[assembly: AssemblyCopyright("Contoso 2009")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyTrademark("")]
[assembly: ComVisible(false)]
#if COMPILE_COM
[assembly: CLSCompliant(false)]
#else
[assembly: CLSCompliant(true)]
#endif

// Version information for an assembly consists of the following four values:
//
//      Major Version
//      Minor Version 
//      Build Number
//      Revision
//

[assembly: AssemblyVersion("25.0.101.0")]
