/*
 * Code and name pair whose only constructor sets both values; no parameterless constructor is
 * declared.
 */
namespace Lorvomex.PodatekCukrowy.Models
{
    public class OfficeCodeModel
    {
        public string Code { get; set; }
        public string Name { get; set; }

        public OfficeCodeModel(string Code, string Name)
        {
            this.Code = Code;
            this.Name = Name;
        }
    }
}
