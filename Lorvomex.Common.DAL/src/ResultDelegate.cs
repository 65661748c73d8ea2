/*
 * Parameterless step returning an IResult, as DelegatesToExecute returns.
 */
namespace Lorvomex.Common.DAL { 
    using Lorvomex.Common.Defs;

    public delegate IResult ResultDelegate();
}
