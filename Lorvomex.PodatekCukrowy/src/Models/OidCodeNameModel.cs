/*
 * Holds an integer Oid together with a code and a name; it can be created empty and filled through
 * the setters, or filled in one constructor call.
 */
namespace Lorvomex.PodatekCukrowy.Models
{
    public class OidCodeNameModel
    {
        public int Oid { get; set; }
        public string Code { get; set; }

        public string Name { get; set; }

        public OidCodeNameModel()
        {
        }

        public OidCodeNameModel(int o, string c, string n)
        {
            Oid = o;
            Code = c;
            Name = n;
        }
    }
}
