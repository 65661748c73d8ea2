namespace Lorvomex.Common.Subjects.Employees
{
    using Lorvomex.Common.Conflicts;
    using System;

    partial class FEmployees
    {
        /// <summary>
        /// Operacje zależne od pracowników
        /// </summary>
        public static class OperationsGuids
        {
            /// <summary>
            /// Dostęp do edycji, dodawania, usuwania pracownika
            /// </summary>
            public static readonly System.Guid Access = new System.Guid("{F7AA5AEF-10FF-47f9-B3CD-56E15EE3C2F7}");

            /// <summary>
            /// Dostęp do edycji z zakładki Aktywność zamówień
            /// </summary>
            public static readonly System.Guid Activity = new System.Guid("{208D0701-EDEE-4c45-8967-E201E966E352}");

            /// <summary>
            /// Widok danych osobowych pracownika
            /// </summary>
            public static readonly System.Guid SecurePD = new System.Guid("{1B9D4084-B55D-43d3-BF9B-2E83D0AA89E6}");

            /// <summary>
            /// Tablica Guidów operacji
            /// </summary>
            public static System.Guid[] All
            {
                get
                {
                    // A new array is built on each call, so changing it does not change the stored
                    // guids.
                    return new System.Guid[]
                    {
                     Access,
                     Activity,
                     SecurePD            
                    };
                }
            }
        }
    }
}
