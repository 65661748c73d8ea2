/*
 * Two shell region names: the main region and the card index menu.
 */
namespace PrilaDex.App.Interfaces.Enums
{
    public enum ShellRegion
    {
        MainRegion,
        MenuCardIndex
    }
}
