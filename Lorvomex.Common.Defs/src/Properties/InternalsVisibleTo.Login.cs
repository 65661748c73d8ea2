using System.Runtime.CompilerServices;

// Lorvomex.Modules.Login reads PublicResources (the module's prepare, configuration load and save captions).
[assembly: InternalsVisibleTo("Lorvomex.Modules.Login")]
