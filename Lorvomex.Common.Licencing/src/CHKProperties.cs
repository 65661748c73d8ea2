/*
 * Holds a hardware key's serial number, key number and key type. The values are fixed at
 * construction because the fields are private and have no setters. The parameterless constructor
 * gives an empty serial, number 0 and HKType.Undefined. CLicence.CopyFrom uses the other
 * constructor to copy a key's data into a new object.
 */
namespace Lorvomex.Common.Licencing
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class CHKProperties : IHKProperties
    {
        private string m_SerialNumber = string.Empty;
        private uint m_KeyNumber = 0;
        private HKType m_KeyType = HKType.Undefined;

        internal CHKProperties()
        {
            m_SerialNumber = string.Empty;
            m_KeyNumber = 0;
            m_KeyType = HKType.Undefined;
        }

        internal CHKProperties(string m_SerialNumber, uint m_KeyNumber, HKType m_KeyType)
        {
            this.m_SerialNumber = m_SerialNumber;
            this.m_KeyNumber = m_KeyNumber;
            this.m_KeyType = m_KeyType;
        }

        public string SerialNumber
        {
            get { return m_SerialNumber; }
        }

        public uint KeyNumber
        {
            get { return m_KeyNumber; }
        }

        public HKType KeyType
        {
            get { return m_KeyType; }
        }
    }
}
