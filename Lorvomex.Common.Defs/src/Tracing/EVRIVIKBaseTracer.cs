/*
 * A concrete tracer that adds nothing to EVRIVIKTracer beyond passing its name on.
 */
namespace Lorvomex.Common.Defs.Tracing
{
    public class EVRIVIKBaseTracer :
          EVRIVIKTracer
    {
        public EVRIVIKBaseTracer(string tracerName)
            : base(tracerName)
        {
        }
    }
}
