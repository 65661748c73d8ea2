using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.UI.DAL
{
    /// <summary>
    /// Okno "Log operacji" (menu administracji): lista operacji (TraceLogMasterControl) i szczegóły
    /// zaznaczonej operacji (TraceLogDetailControl, główna kontrolka szczegółów).
    /// </summary>
    public class TraceLogControl : DaltedorMasterDetailControl2
    {
        public TraceLogControl()
        {
            Label = "Log operacji";
            AddControl(new TraceLogMasterControl());
            AddDetailControl(new TraceLogDetailControl());
        }
    }
}
