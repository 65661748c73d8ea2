/*
 * Counts usage per second, minute, hour and day, plus a token count. Each is a nullable int, so an
 * unset window reads as null rather than zero.
 */
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public  class LorvomexRateLimitUsageResponse
    {
		/// <summary>
		/// Each counter is an Int32, so it cannot hold values above 2,147,483,647.
		/// </summary>
		[DescriptionAttribute("")]
		public System.Nullable<System.Int32> PerSecond
		{ get; set; }
		[DescriptionAttribute("")]
		public System.Nullable<System.Int32> PerMinute
		{ get; set; }
		[DescriptionAttribute("")]
		public System.Nullable<System.Int32> PerHour
		{ get; set; }
		[DescriptionAttribute("")]
		public System.Nullable<System.Int32> PerDay
		{ get; set; }
		[DescriptionAttribute("")]
		public System.Nullable<System.Int32> Token
		{ get; set; }
	}
}
