namespace PrilaDex.Handel.ApplicationLayer.Ports
{
    public class CustomReportDesignerLocalizer
    {
    }
}
