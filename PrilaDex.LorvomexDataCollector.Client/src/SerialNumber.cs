/*
 * A serial number with its kind. The client checks whether Number starts with the application code
 * to pick the primary kind.
 */
namespace PrilaDex.LorvomexDataCollector.Client
{
    public class SerialNumber
    {
        public string Number { get; set; }
        public ESerialNumberKind Kind { get; set; }
    }
}
