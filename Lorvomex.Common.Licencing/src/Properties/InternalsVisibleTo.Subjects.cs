using System.Runtime.CompilerServices;

// Lorvomex.Common.Subjects (FCompany) starts the licences for the opened company (FLicencing.Initialize)
// and keeps them in step with the company's name and NIP (FLicencing.SynchronizeLicencesWithCompany).
[assembly: InternalsVisibleTo("Lorvomex.Common.Subjects")]
