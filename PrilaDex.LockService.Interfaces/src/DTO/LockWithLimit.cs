namespace PrilaDex.LockService.Interfaces.DTO
{
    using System;

    using Enums;


    public class LockWithLimit : Lock
    {
        int limit;


        public LockWithLimit(int limit)
        {
            Limit = limit;
        }

        public LockWithLimit(string resourceId, int limit) : this(limit)
        {
            ResourceId = resourceId;
        }


        public int Limit
        {
            get { return limit; }
            set
            {
                // Values below 1 are rejected, so a limit is always at least 1; the constructors
                // assign through this setter and throw for 0 or negatives.
                if (value < 1)
                {
                    throw new ArgumentException("Wartość limitu nie może być mniejsza od 1.", nameof(limit));
                }
                limit = value;
            }
        }

        /// <summary>
        /// The mode is fixed to Exclusive and has no setter, so a limit always travels with an
        /// exclusive lock.
        /// </summary>
        public override LockMode LockMode { get { return LockMode.Exclusive; } }
    }
}
