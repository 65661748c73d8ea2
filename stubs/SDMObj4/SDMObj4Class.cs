// Stand-in for Interop.SymDM.SDMObj4Class, the COM class of the device-backed licence component
// (the security key driver) that FSecure (077 Lorvomex.Common.Licencing) sends its commands to.
// There is no device here and no licence: every command is refused (Cmd4 returns false), and
// "GetLastError" answers that the licence device is missing. Nothing is decoded, stored or granted.
namespace Interop.SymDM
{
    /// <summary>
    /// Handler of the component's OnCommand callbacks (the component asks the program for data).
    /// </summary>
    public delegate void _ISDMObj4Events_OnCommandEventHandler(ref object index, ref object obj1, ref object obj2, ref object obj3, ref object obj4, ref object obj5, ref object obj6);

    public class SDMObj4Class
    {
        /// <summary>
        /// Code reported by GetLastError: no licence device.
        /// </summary>
        public const int NoDeviceErrorCode = -1;

        public const string NoDeviceMessage = "Brak urządzenia licencyjnego: komenda odrzucona";

        /// <summary>
        /// Runs a command of the component. Every command is refused (false); "GetLastError" succeeds
        /// and puts the code in pr1 and the message in pr2.
        /// </summary>
        public object Cmd4(string index, ref object pr1, ref object pr2, ref object pr3, ref object pr4, ref object pr5, ref object pr6, ref object pr7, ref object pr8)
        {
            if (index == "GetLastError")
            {
                pr1 = NoDeviceErrorCode;
                pr2 = NoDeviceMessage;
                return true;
            }
            return false;
        }
    }
}
