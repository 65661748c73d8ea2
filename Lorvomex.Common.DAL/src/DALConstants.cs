namespace Lorvomex.Common.DAL
{
}
