namespace Lorvomex.Common.DAL {
    using System;
    using System.Data;
    using Lorvomex.Common.Defs;
    

    /// <summary>
    /// Interface representing history object
    /// </summary>
    public interface IHistoryObject {
        /// <summary>
        /// False when no history has been loaded, so the dates and users below are not set.
        /// </summary>
        bool HasData {
            get;
        }

        /// <summary>
        /// Details of the user who created the object.
        /// </summary>
        FDataHistory.UserData CreateUserExternalData {
            get;
        }

        /// <summary>
        /// Details of the user who last modified the object.
        /// </summary>
        FDataHistory.UserData ModifyUserExternalData
        {get;}

       /// <summary>
       /// Gets or sets first history row
       /// </summary>
        DataRow FirstHistoryRow {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets last history row
        /// </summary>
        DataRow LastHistoryRow {
            get;
            set;
        }
          
        /// <summary>
        /// Gets the create date
        /// </summary>
        DateTime CreateDate {
            get;
        }

        /// <summary>
        /// Gets tha create user
        /// </summary>
        IIdentifier CreateUserId {
            get;
        }

        /// <summary>
        /// Gets or sets the modify date
        /// </summary>
        DateTime ModifyDate {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the modify user
        /// </summary>
        IIdentifier ModifyUserId
        {
            get;
            set;
        }
       
        /// <summary>
        /// Gets or sets the value determining 
        /// whether data comes from clone
        /// </summary>
        bool DataCopied {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the value determining
        /// whether this history object 
        /// has had its data created or not
        /// </summary>
        bool DataCreated {
            get;
            set;
        }
    }
}
namespace Lorvomex.Common.DAL
{
    /// <summary>
    /// Object that carries a history object.
    /// </summary>
    public interface IHistoryObjectSite
    {
        /// <summary>
        /// History data attached to this object.
        /// </summary>
        IHistoryObject HistoryObject { get; }
    }
}
