namespace Kd
{
    public partial class App : System.Windows.Application
    {
    }
}
