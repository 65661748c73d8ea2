namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Obiekt przenoszony w postaci XML: eksport i import danych.
    /// </summary>
    public interface IXmlTransport : IXmlImport, IXmlExport
    {
    }
}
