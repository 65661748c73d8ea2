/*
 * Disposable service that shows a wizard over a typed company sequence and action names. Assembly
 * names and extra parameters are optional.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvomex.Common.Subjects.Interfaces
{
    public interface IMultiCompanyServiceShowWizard : IDisposable
    {
        void ShowWizard<T>(IEnumerable<T> companies, IEnumerable<string> actions, IEnumerable<AssemblyName> assemblyName = null);

        void ShowWizard<T>(IEnumerable<T> companies, IEnumerable<string> actions, IEnumerable<AssemblyName> assemblyName = null, params object[] additionalParams);
    }
}
