namespace PrilaDex.Payroll.HRsys.ModuleCMN
{
    /// <summary>
    /// The CMN administration module of the HRsys exchange. KDBootstrapper reads only the version of
    /// its assembly (the HRsys CMN module is loaded under that version). The HRsys application is not
    /// in this program: the class has nothing to install or start.
    /// </summary>
    public class HRCCyvetroAdminModule
    {
    }
}
