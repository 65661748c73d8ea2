/*
 * One named import scheme owned by a user, with a numeric SchemeType and its definition stored as
 * XML text.
 */
namespace PrilaDex.Common.Interfaces.Entities
{
    public class CommonImportSchemes
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public short SchemeType { get; set; }
        public string SchemeName { get; set; }
        public string Xml { get; set; }
    }
}
