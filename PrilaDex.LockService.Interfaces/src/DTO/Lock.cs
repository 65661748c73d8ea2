namespace PrilaDex.LockService.Interfaces.DTO
{
    using Enums;

    public class Lock
    {
        /// <summary>
        /// Defaults to Shared, so a lock built without a mode is not exclusive.
        /// </summary>
        public Lock()
        {
            LockMode = LockMode.Shared;
        }

        public Lock(string resourceId) : this()
        {
            ResourceId = resourceId;
        }

        /// <summary>
        /// Lock of a record by its lock owner and lock type codes.
        /// </summary>
        public Lock(int lockOwner, int lockType, int recordId) : this(string.Format("{0}_{1}_{2}", lockOwner, lockType, recordId))
        {
        }

        /// <summary>
        /// Lock of a record by the data path it is read from.
        /// </summary>
        public Lock(string dataXPath, int recordId) : this(string.Format("{0}_{1}", dataXPath, recordId))
        {
        }


        public string ResourceId { get; set; }

        public virtual LockMode LockMode { get; set; }
    }
}
