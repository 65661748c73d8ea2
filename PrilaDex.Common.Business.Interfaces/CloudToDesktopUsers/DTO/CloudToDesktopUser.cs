using System;

namespace PrilaDex.Common.Business.Interfaces.CloudToDesktopUsers.DTO
{
    /// <summary>
    /// The desktop user (id and login) a cloud user (by e-mail) works as.
    /// </summary>
    public class CloudToDesktopUser
    {
        public int Id { get; set; }

        public string CloudUserEmail { get; set; }

        public int DesktopUserId { get; set; }

        public string DesktopUserLogin { get; set; }

        public DateTime CreatedAt { get; set; }
    }
}
