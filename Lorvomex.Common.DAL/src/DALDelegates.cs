using Lorvomex.Common.Defs;

/// <summary>
/// Zbiór delegacji obsługiwanych przez biblioteki o zdefiniowanej wspólnej przestrzeni nazw
/// </summary>
namespace Lorvomex.Common.DAL
{
   public delegate IResult DALConfigurationRequiredEventHandler(DALConfigurationRequiredEventArgs args);
}
