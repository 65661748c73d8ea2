namespace PrilaDex.App.Interfaces.Commands
{
    /// <summary>
    /// A command plugin of a card index or list whose items are of type T; modules register
    /// several under one interface, told apart by name (e.g. ICommandPlugin&lt;BankAccount&gt;
    /// "NewBankAccount", "EditBankAccount", "RemoveBankAccount").
    /// </summary>
    /// <typeparam name="T">The type of the items the command acts on.</typeparam>
    public interface ICommandPlugin<T> : ICommandPlugin
    {
    }
}
