namespace Lorvomex.PodatekCukrowy.SQL.Base
{
    /// <summary>
    /// Fixed queries of the module. The version of the module's database objects is kept in [hm].[INIFILE]
    /// (created by the V001 tables script) under section PodatekCukrowy, key Version; the company data comes
    /// from the view [hm].[vSugarTax_Company] of the sales database.
    /// </summary>
    public static class Scripts
    {
        public const string Retrieve_hm_INIFILE_Version =
            "SELECT CAST([Value] AS int) AS [Version] FROM [hm].[INIFILE] WHERE [Section] = N'PodatekCukrowy' AND [Name] = N'Version'";

        /// <summary>
        /// @Version is replaced by the version number before the script runs.
        /// </summary>
        public const string Update_hm_INIFILE_Version =
            "IF EXISTS (SELECT 1 FROM [hm].[INIFILE] WHERE [Section] = N'PodatekCukrowy' AND [Name] = N'Version')\n" +
            "    UPDATE [hm].[INIFILE] SET [Value] = N'@Version' WHERE [Section] = N'PodatekCukrowy' AND [Name] = N'Version'\n" +
            "ELSE\n" +
            "    INSERT INTO [hm].[INIFILE] ([Section], [Name], [Value]) VALUES (N'PodatekCukrowy', N'Version', N'@Version')";

        public const string Retrieve_hm_Company =
            "SELECT TOP 1 [NIP], [Name], [Email], [Phone], [FirstName], [Surname], [BirthDate], [NaturalPerson] FROM [hm].[vSugarTax_Company]";
    }
}
