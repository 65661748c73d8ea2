/*
 * Tracks a health state for one tracer by counting the messages it reports through MessageTraced.
 * The constructor hooks MessageTraced and Disposing and starts in Stable. Each traced message
 * updates two counters and may set the state back to Stable once more than
 * MSGS_FROM_ERROR_TO_STABLE messages have been counted since the last reset. When the tracer
 * raises Disposing, the message handler is unhooked and counting stops.
 */
using System;

namespace Lorvomex.Common.Defs.Tracing
{
    class ActivatedTracer
    {
        /// <summary>
        /// Compared with eventsFromLastError using &gt;, so the 51st counted message is the first
        /// one that can restore Stable.
        /// </summary>
        private const int  MSGS_FROM_ERROR_TO_STABLE = 50;
        
        public ActivatedTracer(EVRIVIKTracer tracer, string tracerType)
        {
            typeName = tracerType;
            this.tracer = tracer;
            this.tracer.MessageTraced += new MessageProcessedEventHandler(tracer_MessageTraced);
            this.tracer.Disposing += new EventHandler(tracer_Disposing);
            state = EVRIVIKTracerState.Stable;          
            allEvents = 0;        
            eventsFromLastError = 0;        
        }
  

        void tracer_Disposing(object sender, EventArgs e)
        {
            tracer.MessageTraced -= new MessageProcessedEventHandler(tracer_MessageTraced);
        }

        void tracer_MessageTraced(EVRIVIKTraceInfoCache tic)
        {
            allEvents ++;
            // allEvents only grows. eventsFromLastError is adjusted below according to the current
            // state.
            eventsFromLastError ++;

            switch (state)
            { 
                // The decrement cancels the increment above, so in Suspicious the counter stays at
                // the value it had when the state was entered.
                case EVRIVIKTracerState.Suspicious:
                    eventsFromLastError --;
                    break;
                // Panic and Unstable reset the counter, so they only leave through the check
                // below if the state changes somewhere else.
                case EVRIVIKTracerState.Panic:
                case EVRIVIKTracerState.Unstable:
                    eventsFromLastError = 0;
                    break;
            }

            // Example: starting in Stable, the counter runs 1, 2, … 51; at 51 it exceeds 50 and
            // State is set to Stable again.
            if (eventsFromLastError > MSGS_FROM_ERROR_TO_STABLE)
                if (state != EVRIVIKTracerState.Panic)
                    State = EVRIVIKTracerState.Stable;            
  
        }     
  
        public string TracerType
        {
            get { return typeName; }
        }

        public EVRIVIKTracer Tracer
        {
            get { return tracer; }
        }

        public EVRIVIKTracerState State
        {
            get { return state; }
            private set { state = value; }
        }

        private string typeName;
        private EVRIVIKTracer tracer;
        private EVRIVIKTracerState state;
        private long allEvents;
        private long eventsFromLastError;       
  
    }
}
