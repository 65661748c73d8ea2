/*
 * Carries the data for a change event: a change type, a list of identifiers of the affected items,
 * and optional remote-notification details. The constructors build that list in one of three ways:
 * they wrap a single id in a new one-element list, keep the caller's list by reference, or copy
 * another instance's list into a fresh list. Id returns the first entry of the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorvomex.Common.Defs
{
    [Serializable]
    public class DataChangedEventArgs : EventArgs
    {

        private DataChangeType m_dcht;

        private IList<IIdentifier> m_IdsList;

        private RemoteNotificationInformation remoteNotification = null;

        public RemoteNotificationInformation RemoteNotification
        {
            get { return remoteNotification; }
            set { remoteNotification = value; }
        } 

        /// <summary>
        /// Copies the ids into a new list, so adding to the copy leaves the source unchanged. If
        /// args holds a null list, the List constructor throws ArgumentNullException.
        /// </summary>
        public DataChangedEventArgs(DataChangedEventArgs args)
        {
            m_IdsList = new List<IIdentifier>(args.m_IdsList);
            m_dcht = args.m_dcht;
            this.remoteNotification = args.remoteNotification;
        }

        public DataChangedEventArgs(IIdentifier id, DataChangeType dcht) : this(id, dcht, null)
        {
        }

        public DataChangedEventArgs(IIdentifier id, DataChangeType dcht, RemoteNotificationInformation remoteNotification)
        {
            // A null id is still added here, so IdsList has one entry while Id returns null.
            m_IdsList = new List<IIdentifier>(1);
            m_IdsList.Add(id);
            m_dcht = dcht;
            this.remoteNotification = remoteNotification;
        }

        public DataChangedEventArgs(IList<IIdentifier> ids, DataChangeType dcht) : this(ids, dcht, null)
        {
        }

        public DataChangedEventArgs(IList<IIdentifier> ids, DataChangeType dcht, RemoteNotificationInformation remoteNotification)
        {
            // The caller's list is kept by reference, not copied, and may be null. Id handles a
            // null list.
            this.m_IdsList = ids;
            this.m_dcht = dcht;
            this.remoteNotification = remoteNotification;
        }

        [Obsolete("Proszę używać konstruktora z podaniem Id albo listy Id")]
        [ObsoleteFrom("15.3.633.0")]
        public DataChangedEventArgs(IIdentifier id, IList<IIdentifier> ids, DataChangeType dcht, RemoteNotificationInformation remoteNotification)
            : this(ids, dcht, remoteNotification)
        {
            // This deprecated overload appends id to the list only if Contains does not already
            // find it. For example, ids [A, B] with id C gives [A, B, C], while id A leaves the
            // list unchanged. Because the list is held by reference, this changes the caller's
            // list. If ids is null, a new list holding just id is created.
            if (id != null)
            {
                if (m_IdsList == null)
                {
                    m_IdsList = new List<IIdentifier>(1);
                }

                if (!m_IdsList.Contains(id))
                {
                    m_IdsList.Add(id);
                }
            }
        }

        public IIdentifier Id
        {
            get
            {
                // Id returns null for both a null list and an empty list.
                if (m_IdsList == null) return null;
                return m_IdsList.FirstOrDefault();
            }
        }

        public DataChangeType ChangeType
        {
            get { return m_dcht; }
        }

        public IList<IIdentifier> IdsList
        {
            get { return m_IdsList; }
        }
    }
}
