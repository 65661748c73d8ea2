/*
 * Declares one parameterless, void Update operation, so callers get no result back.
 */
using Lorvomex.Common.Defs.VBAAware;
namespace Lorvomex.Common.Defs.Interfaces
{
    public interface IPolishAdministrativeDivisionServiceCMN
    {
        void Update();
    }
}
