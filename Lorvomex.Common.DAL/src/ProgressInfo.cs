namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Informacja o postępie operacji: procent wykonania i komunikat (formatowany parametrami).
    /// </summary>
    public delegate void ProgressInfo(decimal percent, string msg, params object[] p);
}
