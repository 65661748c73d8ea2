/*
 * Defines one public string constant, nameDataNamespace, for shared use.
 */
namespace Cyvetro.Kadry.Defs
{
    public class Defscs
    {
        public const string nameDataNamespace = "kd";
    };
}
