namespace Lorvomex.MultiCompanyActions.Interfaces.Enums
{
    /// <summary>
    /// Names one kind of company action; ActionFactory picks the action by Name.
    /// </summary>
    public interface IActionNames
    {
        string Name { get; }
    }
}
