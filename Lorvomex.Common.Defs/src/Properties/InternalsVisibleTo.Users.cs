using System.Runtime.CompilerServices;

// Lorvomex.Common.Users reads PublicResources (the program name of the command-line tool, CmnToolOpenClose).
[assembly: InternalsVisibleTo("Lorvomex.Common.Users")]
