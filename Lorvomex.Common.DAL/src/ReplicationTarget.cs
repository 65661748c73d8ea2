/*
 * Names the master or slave side; zero, the enum default, matches neither.
 */
namespace Lorvomex.Common.DAL
{
    public enum ReplicationTarget
    {
        Master = 0x01,
        Slave = 0x02
    }
}
