/*
 * Three contractor person kinds. ContactOnly is the zero default value.
 */
namespace Lorvomex.Common.Subjects.Contractors
{
    public enum ContractorPersonKind
    {
        ContactOnly,
        NaturalPerson,
        NativePerson
    }
}
