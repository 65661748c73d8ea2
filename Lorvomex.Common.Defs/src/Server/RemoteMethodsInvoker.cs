/*
 * Dispatches remote calls by name to public static methods of T that carry exactly one
 * RemoteMethodAttribute; these are indexed once in the constructor. Invoke reports whether the
 * target returns void and calls it through reflection, and an unknown name throws
 * EVRIVIKServerMetodNotImplementException.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Lorvomex.Common.Defs.Server
{
   [global::System.Runtime.InteropServices.ComVisible(false)]
   public class RemoteMethodsInvoker<T> : IRemoteInvoker where T:class
   {
      Dictionary<String, MethodInfo> methods = new Dictionary<String, MethodInfo>();
      System.Globalization.CultureInfo cultureInfo = System.Globalization.CultureInfo.CurrentCulture;
      
      public RemoteMethodsInvoker()
      {
         // Without FlattenHierarchy, inherited static methods are not found. Two marked methods
         // with the same name make Dictionary.Add throw.
         MethodInfo[] staticPublicMethods = typeof(T).GetMethods(BindingFlags.Static | BindingFlags.Public);
         foreach (MethodInfo method in staticPublicMethods)
         {
            Object[] attributes = method.GetCustomAttributes(typeof(RemoteMethodAttribute), false);
            if (attributes.Length == 1)
            {
               methods.Add(method.Name, method);
            }
         }
      }
      
      #region IRemoteInvoker Members

      /// <summary>
      /// The culture captured at construction is passed to the call. Exceptions thrown by the
      /// target method arrive wrapped in TargetInvocationException.
      /// </summary>
      public object Invoke(string methodName, out bool isVoidMethod, params object[] parameters)
      {
         isVoidMethod = true;
         if (methods.ContainsKey(methodName))
         {
            MethodInfo method = methods[methodName];
            isVoidMethod = method.ReturnType == typeof(void);
            Object result = method.Invoke(null, BindingFlags.Default, null, parameters, cultureInfo);
            return result;
         }
         throw new EVRIVIKServerMetodNotImplementException(methodName);
      }

      #endregion
   }

}
