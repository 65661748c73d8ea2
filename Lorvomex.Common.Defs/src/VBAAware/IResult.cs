/*
 * Declares the COM-visible result contract: a state with success and error flags, warnings,
 * exceptions, user messages, nested subresults and keyed data. It also offers queries and removals
 * filtered by type, and several string renderings.
 */
using System;
using System.Collections.Generic;
using System.Transactions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.Defs.VBAAware
{
    #region Interfejsy
    [ComVisible(true)]
    public interface IResult
    {
        string FinishedOperationDescription { get;}

        bool Success { get;}
        bool Error { get;}
        EResultStatus State { get;}
        object Source { get;}
        /// <summary>
        /// Parent is write-only: a result can be attached to a parent, but the link cannot be read
        /// back through this interface.
        /// </summary>
        IResult Parent { set; }
        EVRIVIKWarning[] Warnings { get;}
        Exception[] Exceptions { get;}
        /// <summary>
        /// Hidden from COM because generic collection types cannot be exposed through COM; COM
        /// clients see only the array-based members.
        /// </summary>
        [ComVisible(false)]
        Dictionary<string, object> ResultData { get;}
        [ComVisible(false)]
        List<IResult> Subresults { get; }

        bool HasErrors(bool withSubclasses, params Type[] exceptionTypes);
        bool HasWarnings(bool withSubclasses, params Type[] warningTypes);

        Exception[] GetErrors(bool withSubclasses, params Type[] exceptionTypes);
        EVRIVIKWarning[] GetWarnings(bool withSubclasses, params Type[] exceptionTypes);

        
        string[] UsersInfos { get;}
        void ClearUsersInfos();
        string[] GetUsersInfos(string separator);

        bool RemoveError(params Exception[] exceptions);
        bool RemoveWarning(params EVRIVIKWarning[] warnings);

        [ComVisible(false)]
        List<ISCTUserInfo> EVRIVIKUserInfos { get;  }


        string ToString();
        string ToStringShort();
        string ToString(bool appendStateInfo, bool appendDescription);
        string ToString(bool appendStateInfo, bool appendDescription, bool appendCallStack);
    }
    #endregion // Interfejsy
}
