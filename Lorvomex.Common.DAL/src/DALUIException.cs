using System;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Exception class encapsule different exeception situations
    /// </summary>
    public class DALUIException: EVRIVIKException
    {
        /// <summary>
        /// Prevents using new DALUIException()
        /// </summary>
        private DALUIException(){;}

        /// <summary>
        /// Constructor with single string argument message
        /// </summary>
        /// <param name="s"></param>
        public DALUIException(string s) : base(s){;}
    }
}
