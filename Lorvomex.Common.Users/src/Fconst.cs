using System;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Essets;
using Lorvomex.Common.StructTree.Struct;

namespace Lorvomex.Common.Users
{
    /// <summary>
    /// Klasa przechowujaca wspolne warotsci dla modulu ADM
    /// </summary>
    public class Fconst
    {
        /// <summary>
        /// Holds element kind GUIDs that must match the values stored in the database.
        /// </summary>
        public Fconst()
        {
        }
        
        /// <summary>
        /// To jest identyfikator struktury drzewiastej u nas oznaczonej jako ZENTEDEX Raporty
        /// </summary>
        public static readonly Guid ZENTEDEXReports_ElementKind_Guid = new Guid("{B2599235-0EFC-4d47-86D8-392FCCAC541E}");
        /// <summary>
        /// As with ZENTEDEXReports_ElementKind_Guid, changing this value breaks the link to the stored
        /// element kind.
        /// </summary>
        public static readonly Guid HMFDepartments_ElementKind_Guid = new Guid("{47DB7F52-8190-4AD7-A8F4-F54AA6A5B1D5}");
    }
}
