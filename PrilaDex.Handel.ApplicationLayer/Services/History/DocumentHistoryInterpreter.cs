/*
 * An empty class implementing the history interpreter interface; it keeps no state.
 */
using PrilaDex.Handel.Interfaces.Services.History;

namespace PrilaDex.Handel.ApplicationLayer.Services.History
{
    public class DocumentHistoryInterpreter : IEntityHistoryInterpreter
    {
    }
}
