using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// KSeF, auto-posting and e-archive settings for a user, each given per environment type; every
    /// part may be null.
    /// </summary>
    public class UserProperties {
        /// <summary>
        /// Status autoryzacji oraz uprawnienia użytkownika w KSeF Ministerstwa Finansów.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}}) / [`TENANT`]({{Types.EnvironmentType.TENANT}}) / [`ADMIN`]({{Types.EnvironmentType.ADMIN}})
        /// </summary>
        [Description("Status autoryzacji oraz uprawnienia użytkownika w KSeF Ministerstwa Finansów.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}}) / [`TENANT`]({{Types.EnvironmentType.TENANT}}) / [`ADMIN`]({{Types.EnvironmentType.ADMIN}})")]
        public GetKSeFSettingsResponse KSeF { get; set; }
            
        /// <summary>
        /// Ustawienia modułu AutoPosting w Lorvomex KSeF.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}}) / [`TENANT`]({{Types.EnvironmentType.TENANT}}) / [`ADMIN`]({{Types.EnvironmentType.ADMIN}})
        /// </summary>
        [Description("Ustawienia modułu AutoPosting w Lorvomex KSeF.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}}) / [`TENANT`]({{Types.EnvironmentType.TENANT}}) / [`ADMIN`]({{Types.EnvironmentType.ADMIN}})")]
        public AutoPostingUserPropertiesType AutoPosting { get; set; }
            
        /// <summary>
        /// Ustawienia użytkownika w Lorvomex KSeF.
        /// 
        /// EnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}}) / [`TENANT`]({{Types.EnvironmentType.TENANT}}) / [`ADMIN`]({{Types.EnvironmentType.ADMIN}})
        /// </summary>
        [Description("Ustawienia użytkownika w Lorvomex KSeF.\r\n\r\nEnvironmentId: [`COMPANY`]({{Types.EnvironmentType.COMPANY}}) / [`TENANT`]({{Types.EnvironmentType.TENANT}}) / [`ADMIN`]({{Types.EnvironmentType.ADMIN}})")]
        public GetEArchiveSettingsResponse EArchive { get; set; }
    }
}
