namespace PrilaDex.Payroll.Application
{
    /// <summary>
    /// Kategoria mapy pomocy "Jak to zrobić" (HelpHowToMgr): wartość pola Category w pliku mapy.
    /// </summary>
    public enum HelpCategoryEnum
    {
    }
}
