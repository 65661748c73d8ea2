/*
 * Turns table change notifications into DataChanged events keyed by data name. SetupForDataName
 * subscribes OnBasUpdate through the helper once per new table and records the table under the
 * data name. OnBasUpdate then raises one event for every data name whose tables include the
 * changed table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.App.Interfaces.BasUpdate;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Events;
using PrilaDex.Common.Metadata.API.Services;

namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Services
{
	public class BasUpdateDataNotificationsServicePlugin : IDataNotificationsServiceGenericPlugin, IDataNotificationsServicePlugin
	{
		private readonly BasUpdateHelper basUpdateHelper;
 		private List<string> allSubscribedTables = new List<string>();
 		/// <summary>
 		/// Maps each data name to its subscribed tables. One table may sit under several names, and
 		/// each such name gets its own event.
 		/// </summary>
 		private Dictionary<string, List<string>> subscribedTablesPerDataName = new Dictionary<string, List<string>>();

		public BasUpdateDataNotificationsServicePlugin(IBasUpdateSubscription basUpdateSubscription)
		{
			basUpdateHelper = new BasUpdateHelper(basUpdateSubscription);
		}

		public event DataNotificationHandler DataChanged;

		public bool SetupForDataName(string dataName, IDictionary<string, object> additionalParams)
		{
			string[] tablesNames;
 			// The parameter stored under the data name itself must be a string. For example
 			// "Orders,,Items" splits into two tables, while a missing key, a non-string value or a
 			// string of only commas returns false with no subscription.
 			if(additionalParams == null
 				|| !additionalParams.TryGetValue(dataName, out object additionalParam)
  				|| (tablesNames = (additionalParam as string)?.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)) == null
 				|| tablesNames.Length == 0)
 				return false;

 			if(!subscribedTablesPerDataName.TryGetValue(dataName, out List<string> subscribedTables))
		 		subscribedTablesPerDataName[dataName] = subscribedTables = new List<string>();
	
 			// Tables already recorded for this name are skipped, so repeated setup does not
 			// subscribe twice. True is still returned when nothing new was added.
 			foreach(string tableName in tablesNames.Where(t => !subscribedTables.Contains(t)).ToList())
 			{
 				basUpdateHelper.Subscribe(OnBasUpdate, tableName);
 				subscribedTables.Add(tableName);
 			}
	
	 		return true;
		}

 		void OnBasUpdate(BasUpdateInfoEx infoEx)
 		{
 			if(DataChanged != null)
 			{
 				foreach(KeyValuePair<string, List<string>> dataChanged in subscribedTablesPerDataName)
 				{
 					if(dataChanged.Value.Contains(infoEx.TableName))
 					{
			 			List<Identifier> ids = new List<Identifier>();
			 			// A non-empty ListID replaces the single RecordId, so a batch change
			 			// reports all its ids in one event.
			 			if(infoEx.ListID?.Count > 0)
			 				ids.AddRange(infoEx.ListID.Select(x => new Identifier(x.IntId)));
			 			else
			 				ids.Add(new Identifier(infoEx.RecordId));
			
			 			var args = new DataNotificationEventArgs()
			 			{
			 				DataName   = dataChanged.Key,
			 				TableName  = infoEx.TableName,
			 				IdsList    = ids,
			 				ChangeType = GetDataChangeTypeFromOperationType(infoEx.Operation),
			 				IsLocalChange = infoEx.isLocalChange
			 			};
 						DataChanged(args);
 					}
 				}
 			}
 		}
	
 		DataChangeType GetDataChangeTypeFromOperationType(OperationType operationType)
 		{
 			switch(operationType)
 			{
 			   case OperationType.Insert: return DataChangeType.Added;
 			   case OperationType.Update: return DataChangeType.Changed;
 			   case OperationType.Delete: return DataChangeType.Removed;
 			   // Any other operation is reported as a removal, the same as Delete.
 			   default:                   return DataChangeType.Removed;
 			}
 		}
	
		public static IList<string> DataNames => new[] { "Generic" };
	}
}
