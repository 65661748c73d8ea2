/*
 * Pairs a macro value with its description as two plain strings.
 */
namespace PrilaDex.Handel.BusinessLayer.DTO
{
    public class Macro
    {
        public string Value { get; set; }
        public string Description { get; set; }
    }
}
