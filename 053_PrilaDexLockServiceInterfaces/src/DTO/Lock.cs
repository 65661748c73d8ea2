namespace PrilaDex.LockService.Interfaces.DTO
{
    using Enums;

    public class Lock
    {
        /// <summary>
        /// Defaults to SharedInternally, so a lock built without a mode is not exclusive.
        /// </summary>
        public Lock()
        {
            LockMode = LockMode.SharedInternally;
        }

        public Lock(string resourceId) : this()
        {
            ResourceId = resourceId;
        }


        public string ResourceId { get; set; }

        public virtual LockMode LockMode { get; set; }
    }
}
