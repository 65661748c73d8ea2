/*
 * Declares starting a performance measurement and writing it to a file.
 */
namespace PrilaDex.Tools
{
    internal interface IPerformanceMeterManager
    {
        void StartNew(PerformanceItem performanceItem);
        void FinalizeCurrent( string directory, string fileName );
    }
}
