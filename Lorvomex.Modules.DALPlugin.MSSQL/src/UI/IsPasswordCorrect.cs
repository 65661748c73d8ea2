namespace Lorvomex.Modules.DALPlugin.MSSQL.UI
{
    /// <summary>Sprawdzenie poprawności hasła</summary>
    /// <param name="password">Sprawdzane hasło</param>
    /// <returns>true - hasło poprawne</returns>
    public delegate bool IsPasswordCorrect(string password);
}
