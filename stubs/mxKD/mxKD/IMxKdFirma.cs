// Stand-in for mxKD.IMxKdFirma, a company opened in the native payroll program (COM interop mxKD):
// the project only passes it on and tests it for null.
namespace mxKD
{
    public interface IMxKdFirma
    {
    }
}
