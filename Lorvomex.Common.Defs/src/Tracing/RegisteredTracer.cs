/*
 * A registry entry that pairs a tracer type name with a class that is EVRIVIKTracer or derives
 * from it, and creates named instances of that class. GetInstance calls the class's constructor
 * that takes a single string. It then attaches one listener from each registered supplier that
 * returns a non-null listener. Suppliers are kept without duplicates while adding and removing
 * lock this object.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvomex.Common.Defs.Tracing
{
    class RegisteredTracer
    {
        internal RegisteredTracer(string tracerTypeName, Type tracerClass)
        {
            typeName = tracerTypeName;
            this.tracerClass = tracerClass;
            extSuppliers = new List<ExternalTraceListenerSupplier>();            
            // Only EVRIVIKTracer or its subclasses are accepted, because GetInstance casts the created
            // object to EVRIVIKTracer.
            if (!(this.tracerClass.IsSubclassOf(typeof(EVRIVIKTracer))
                || (this.tracerClass == typeof(EVRIVIKTracer))))
                throw new EVRIVIKTraceWrongTypeOfTracerException();          
        }

        public void AddExternalTraceListenerSupplier(ExternalTraceListenerSupplier extSupplier)
        {
            lock(this)
            {
                if (!extSuppliers.Contains(extSupplier))
                    extSuppliers.Add(extSupplier);
            }
            
        }

        public void RemoveExternalTraceListenerSupplier(ExternalTraceListenerSupplier extSupplier)
        {
            lock (this)            
                if (extSuppliers.Contains(extSupplier))
                    extSuppliers.Remove(extSupplier);            
        }
        
        public string TypeName
        {
            get { return typeName; }
        }

        public EVRIVIKTracer GetInstance(string tracerName)
        {
            // Late-bound construction that needs a public constructor taking one string. The type
            // check in the constructor means the cast yields the created tracer.
            EVRIVIKTracer newTrace = tracerClass.InvokeMember("", BindingFlags.CreateInstance, null, null,
           new object[] { tracerName }) as EVRIVIKTracer ;
            if (extSuppliers.Count > 0)
            {
                lock (this.extSuppliers)
                {
                    foreach (ExternalTraceListenerSupplier supplier in extSuppliers)
                    {
                        EVRIVIKTraceListener newListener = supplier();
                        if (newListener != null)
                            EVRIVIKUtility.Verify(newTrace.AttachTraceListener(newListener));
                    
                    }
                }
            
            }
            return newTrace;

           
        }

        
        List<ExternalTraceListenerSupplier> extSuppliers = null;
        string typeName = null;
        Type tracerClass = null;
	}
}
