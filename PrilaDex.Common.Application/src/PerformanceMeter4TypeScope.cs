/*
 * Disposable scopes that time an operation on an object through PerformanceMeterScope, named after
 * the object's type and the operation; for a module of type OrdersModule, ModuleInitializeScope
 * gives OrdersModule.Initialize(). They share SafePerformanceMeterScope's static failure flag, so
 * after any meter fails to start, no later scope of either class creates one.
 */
using PrilaDex.Tools;
using System;
namespace PrilaDex.Common.Application
{
    public class ModuleInitializeScope : PerformanceMeter4TypeScope
    {
        public ModuleInitializeScope(object module) : base(module, "Initialize()")
        {
        }
    }

    public class PerformanceMeter4TypeScope : IDisposable
    {
        private IDisposable log;

        public PerformanceMeter4TypeScope(object obj, string operation, string parameter = null)
        {
            if (!SafePerformanceMeterScope.exceptionThrown)
                try
                {
                    CreateLog(obj, operation, parameter);
                }
                catch
                {
                    SafePerformanceMeterScope.exceptionThrown = true;
                }
        }

        protected virtual void CreateLog (object obj, string operation, string parameter)
        {
            this.log = new PerformanceMeterScope(string.Join(".", obj.GetType().Name, operation), parameter);
        }
        

        public void Dispose()
        {
            if (null != log)
                log.Dispose();
        }
    }
}
