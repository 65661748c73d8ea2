using System.Runtime.CompilerServices;

// The MS SQL plugin's attach summary page (AttachedDBSummaryPage) reads the attached company's name, NIP and REGON
// through FCompany.GetCompanyNameNipAndRegon.
[assembly: InternalsVisibleTo("Lorvomex.Modules.DALPlugin.MSSQL")]
