/*
 * Report output formats, CSV or XLSX; CSV is 0 and so the default.
 */
namespace Lorvomex.GraphQL.ClientApi
{
    public enum ReportFileTypeEnum
    {
        CSV,
        XLSX,
    }
}
