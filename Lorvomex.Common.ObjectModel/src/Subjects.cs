/*
 * Gives COM clients the per-area facades, each created on demand with this object's session id, so
 * every facade obtained here switches into the same session.
 */
using Lorvomex.Common.Defs;
using System;
using System.Runtime.InteropServices;

namespace Lorvomex.Common.ObjectModel
{
    /// <summary>
    /// Domyślne obiekty.
    /// </summary>
    [ComVisible(true)]
    // XPRReviewed: klasa widziana w aplikacji klienckiej
    [ProgId("LorvomexCOM.Subjects.20.0")]
    public class Subjects : SCOMPublicObject, ISubjects
    {
        /// <summary>
        /// Passed unchanged to every facade created by the properties below.
        /// </summary>
        private string sessionId;

        internal Subjects(string sessionId) { this.sessionId = sessionId; }

        #region ISubjects Members

        public Lorvomex.Common.ObjectModel.IPersons Persons
        {
            get
            {
                try
                {
                    // A new object is created on every read of the property, so two reads return
                    // distinct instances. If construction throws, the exception is recorded in
                    // LastError and the client receives null.
                    return new Persons(sessionId);
                }
                catch (Exception ex) { LastError = new CResult("Persons.Get", ex); return null; }
            }
        }

        public Lorvomex.Common.ObjectModel.IEmployees Employees
        {
            get
            {
                try
                {
                    return new Employees(sessionId);
                }
                catch (Exception ex) { LastError = new CResult("Employees.Get", ex); return null; }
            }
        }

        public Lorvomex.Common.ObjectModel.IContractors Contractors
        {
            get
            {
                try
                {
                    // The Contractors constructor only stores the session id, so every call made
                    // through this object runs under the session held here.
                    return new Contractors(sessionId);
                }
                catch (Exception ex) { LastError = new CResult("Contractors.Get", ex); return null; }
            }
        }

        public Lorvomex.Common.ObjectModel.IWares Wares
        {
            get
            {
                try
                {
                    return new Wares(sessionId);
                }
                catch (Exception ex) { LastError = new CResult("Wares.Get", ex); return null; }
            }
        }

        #endregion
    }
}
