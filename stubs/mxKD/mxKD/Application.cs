// Stand-in for mxKD.Application, the application object of the native payroll program's COM interop
// (mxKD): only the member that the project calls, the company opened in the program.
namespace mxKD
{
    public interface Application
    {
        /// <summary>
        /// Firma otwarta w programie; null, gdy żadna nie jest otwarta.
        /// </summary>
        IMxKdFirma WybranaFirma { get; }
    }
}
