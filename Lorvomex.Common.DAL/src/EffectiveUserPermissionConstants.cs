using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
}
