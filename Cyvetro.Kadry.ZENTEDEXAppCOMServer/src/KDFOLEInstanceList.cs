/*
 * Holds the pool of instance holders and counts how many have a COM object, are taken, or have a
 * firm open. Each count scans the whole list on every call and is not locked, so the numbers are a
 * snapshot of the holders' state.
 */
using System.Collections.Generic;

namespace Cyvetro.Kadry.ZENTEDEXAppCOMServer
{
    internal class KDFOLEInstanceList : List<KDFOLEInstanceHolder>
    {
        public KDFOLEInstanceList()
        { }

        public int CreatedCount
        {
            get
            {
                int ret = 0;
                foreach (KDFOLEInstanceHolder holder in this)
                    if (holder.InstanceCreated)
                        ++ret;
                return ret;
            }
        }

        public int UsedCount
        {
            get
            {
                int ret = 0;
                foreach (KDFOLEInstanceHolder holder in this)
                    if (holder.Used)
                        ++ret;
                return ret;
            }
        }

        public int OpenedCount
        {
            get
            {
                int ret = 0;
                foreach (KDFOLEInstanceHolder holder in this)
                    if (holder.FirmOpened)
                        ++ret;
                return ret;
            }
        }

        /// <summary>
        /// Stops at the first holder with an open firm instead of counting all of them, and returns
        /// false for an empty list.
        /// </summary>
        public bool IsAnyFirmOpened()
        {
            foreach (KDFOLEInstanceHolder holder in this)
                if (holder.FirmOpened)
                    return true;                
            return false;
        }

    }
}
