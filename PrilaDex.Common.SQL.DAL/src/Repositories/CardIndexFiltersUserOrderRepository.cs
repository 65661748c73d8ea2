/*
 * Keeps each user's ordering of card-index filter ids as XML inside a per-user, per-module
 * setting. The setting is located by the current user id, the module code and a key built from the
 * filter set name, for example "Orders" becomes "CardIndexFilters:Orders". Get turns the stored
 * XML back into a list, and Save overwrites the value on an existing setting or a new one.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Common.Interfaces;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Tools;

namespace PrilaDex.Common.SQL.DAL.Repositories
{
	public class CardIndexFiltersUserOrderRepository : ICardIndexFiltersUserOrderRepository
	{
		private readonly ICommonUserSettingsRepository commonUserSettingsRepository;
		private readonly PrilaDex.App.Interfaces.IApplicationInfo applicationInfo;

		private const string SettingsName = "Filters user order";
		private string ApplicationCode => applicationInfo.ModuleCode;
		/// <summary>
		/// Asks the login service each time it is read, so one call here can fetch the user id more
		/// than once.
		/// </summary>
		private int CurrentUserId
		{
			get
			{
				Lorvomex.Common.Users.FLoginService.GetCurrentUserIdWithoutLogon(out var currentUserId);
				return currentUserId.IntId;
			}
		}

		public CardIndexFiltersUserOrderRepository(ICommonUserSettingsRepository commonUserSettingsRepository, PrilaDex.App.Interfaces.IApplicationInfo applicationInfo)
		{
			this.commonUserSettingsRepository = commonUserSettingsRepository;
			this.applicationInfo = applicationInfo;
		}

		private string GetSettingsKey(string name) => $"CardIndexFilters:{name}";

		private CommonUserSetting ReadOrCreate(string name)
		{
			var settings = commonUserSettingsRepository.ReadSetting(CurrentUserId, ApplicationCode, GetSettingsKey(name), SettingsName);
			// A new setting is only built in memory here; it reaches storage through SaveSetting.
			return settings ?? new CommonUserSetting
			{
				App = ApplicationCode,
				UserId = CurrentUserId,
				SettingKey = GetSettingsKey(name),
				SettingName = SettingsName,
			};
		}
		public List<int> Get(string name)
		{
			var settings = commonUserSettingsRepository.ReadSetting(CurrentUserId, ApplicationCode, GetSettingsKey(name), SettingsName);
			// No stored setting and an empty value both give null rather than an empty list.
			if (string.IsNullOrEmpty(settings?.Value))
			{
				return null;
			}

			var filters = settings.Value.FromXml<FilterUserOrder>();
			return filters?.Order;
		}

		public void Save(string name, List<int> userOrder)
		{
			var settings = ReadOrCreate(name);
			// Replaces the whole stored order; a null list is serialized too.
			settings.Value = new FilterUserOrder { Order = userOrder }.ToXml();

			commonUserSettingsRepository.SaveSetting(settings);
		}

		[Serializable]
		public class FilterUserOrder
		{
			public List<int> Order { get; set; }
		}
	}
}
