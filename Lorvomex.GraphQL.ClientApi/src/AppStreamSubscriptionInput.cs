/*
 * Holds the optional fields of an app-stream subscription, with customer, license, date,
 * package-limit and audit data, as a GraphQL input object. Every property stores its value in its
 * own InputPropertyInfo slot under a fixed key string, and reading a property casts that slot back
 * to the declared parameter type. GetPropertyValues yields only the slots whose setter has run, in
 * declaration order. The same property can therefore be left out, set to a value, or set
 * explicitly to null, and the last two cases are both reported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

// ReSharper disable once CheckNamespace
namespace Lorvomex.GraphQL.ClientApi
{
	public class AppStreamSubscriptionInput : IGraphQlInputObject
	{

		/// <summary>
		/// The key strings written by the setters match the property names exactly and are reported
		/// verbatim, so renaming a property does not change its key unless the string in its setter
		/// is changed too.
		/// </summary>
		private InputPropertyInfo _customerNumber;
		[JsonConverter(typeof(QueryBuilderParameterConverter<int?>))]
		public QueryBuilderParameter<int?> CustomerNumber
		{
			get { return (QueryBuilderParameter<int?>)_customerNumber.Value; }
			// Setting the property to null still fills the slot, so CustomerNumber is then yielded
			// with a null Value rather than omitted.
			set { _customerNumber = new InputPropertyInfo { Name = "CustomerNumber", Value = value }; }
		}

		private InputPropertyInfo _customerEmail;
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> CustomerEmail
		{
			get { return (QueryBuilderParameter<string>)_customerEmail.Value; }
			set { _customerEmail = new InputPropertyInfo { Name = "CustomerEmail", Value = value }; }
		}

		private InputPropertyInfo _customerNip;
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> CustomerNip
		{
			get { return (QueryBuilderParameter<string>)_customerNip.Value; }
			set { _customerNip = new InputPropertyInfo { Name = "CustomerNip", Value = value }; }
		}

		private InputPropertyInfo _subscriptionNumber;
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> SubscriptionNumber
		{
			get { return (QueryBuilderParameter<string>)_subscriptionNumber.Value; }
			set { _subscriptionNumber = new InputPropertyInfo { Name = "SubscriptionNumber", Value = value }; }
		}

		private InputPropertyInfo _licenseStatus;
		/// <summary>
		/// License status and type are nullable enums, so a parameter can carry no enum value at
		/// all; the converter attribute is closed over the nullable form to match.
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamLicenseStatus?>))]
		public QueryBuilderParameter<AppStreamLicenseStatus?> LicenseStatus
		{
			get { return (QueryBuilderParameter<AppStreamLicenseStatus?>)_licenseStatus.Value; }
			set { _licenseStatus = new InputPropertyInfo { Name = "LicenseStatus", Value = value }; }
		}

		private InputPropertyInfo _licenseType;
		[JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamLicenseType?>))]
		public QueryBuilderParameter<AppStreamLicenseType?> LicenseType
		{
			get { return (QueryBuilderParameter<AppStreamLicenseType?>)_licenseType.Value; }
			set { _licenseType = new InputPropertyInfo { Name = "LicenseType", Value = value }; }
		}

		private InputPropertyInfo _startDate;
		[JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
		public QueryBuilderParameter<DateTime?> StartDate
		{
			get { return (QueryBuilderParameter<DateTime?>)_startDate.Value; }
			set { _startDate = new InputPropertyInfo { Name = "StartDate", Value = value }; }
		}

		private InputPropertyInfo _expiredDate;
		[JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
		public QueryBuilderParameter<DateTime?> ExpiredDate
		{
			get { return (QueryBuilderParameter<DateTime?>)_expiredDate.Value; }
			set { _expiredDate = new InputPropertyInfo { Name = "ExpiredDate", Value = value }; }
		}

		private InputPropertyInfo _packageUserLimit;
		/// <summary>
		/// PackageUserLimit holds a nullable byte, so values range from 0 to 255; an int above that
		/// needs an explicit cast, which in an unchecked context keeps only the low 8 bits, so 300
		/// becomes 44.
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<byte?>))]
		public QueryBuilderParameter<byte?> PackageUserLimit
		{
			get { return (QueryBuilderParameter<byte?>)_packageUserLimit.Value; }
			set { _packageUserLimit = new InputPropertyInfo { Name = "PackageUserLimit", Value = value }; }
		}

		/// <summary>
		/// AppStream and AppStreamId are independent slots; setting one neither fills nor clears
		/// the other, and both are yielded when both were assigned.
		/// </summary>
		private InputPropertyInfo _appStream;
		[JsonConverter(typeof(QueryBuilderParameterConverter<AppStreamInput>))]
		public QueryBuilderParameter<AppStreamInput> AppStream
		{
			get { return (QueryBuilderParameter<AppStreamInput>)_appStream.Value; }
			set { _appStream = new InputPropertyInfo { Name = "AppStream", Value = value }; }
		}

		private InputPropertyInfo _appStreamId;
		[JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
		public QueryBuilderParameter<Guid?> AppStreamId
		{
			get { return (QueryBuilderParameter<Guid?>)_appStreamId.Value; }
			set { _appStreamId = new InputPropertyInfo { Name = "AppStreamId", Value = value }; }
		}

		private InputPropertyInfo _appStreamSubscriptionApplications;
		/// <summary>
		/// The applications list is one slot holding a collection of nested input objects, each of
		/// which reports its own assigned fields separately.
		/// </summary>
		[JsonConverter(typeof(QueryBuilderParameterConverter<ICollection<AppStreamSubscriptionApplicationInput>>))]
		public QueryBuilderParameter<ICollection<AppStreamSubscriptionApplicationInput>> AppStreamSubscriptionApplications
		{
			get { return (QueryBuilderParameter<ICollection<AppStreamSubscriptionApplicationInput>>)_appStreamSubscriptionApplications.Value; }
			set { _appStreamSubscriptionApplications = new InputPropertyInfo { Name = "AppStreamSubscriptionApplications", Value = value }; }
		}

		/// <summary>
		/// Id and the four audit properties after it follow the same slot pattern; within this
		/// class only these five carry Description attributes, which expose their text to
		/// System.ComponentModel readers.
		/// </summary>
		private InputPropertyInfo _id;
		/// <summary>
		/// Unikalny Id rekordu
		/// </summary>
		[Description("Unikalny Id rekordu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<Guid?>))]
		public QueryBuilderParameter<Guid?> Id
		{
			get { return (QueryBuilderParameter<Guid?>)_id.Value; }
			set { _id = new InputPropertyInfo { Name = "Id", Value = value }; }
		}

		private InputPropertyInfo _createdAt;
		/// <summary>
		/// Data utworzenia rekordu
		/// </summary>
		[Description("Data utworzenia rekordu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
		public QueryBuilderParameter<DateTime?> CreatedAt
		{
			get { return (QueryBuilderParameter<DateTime?>)_createdAt.Value; }
			set { _createdAt = new InputPropertyInfo { Name = "CreatedAt", Value = value }; }
		}

		private InputPropertyInfo _createdBy;
		/// <summary>
		/// E-mail użytkownika, który utworzył rekord
		/// </summary>
		[Description("E-mail użytkownika, który utworzył rekord")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> CreatedBy
		{
			get { return (QueryBuilderParameter<string>)_createdBy.Value; }
			set { _createdBy = new InputPropertyInfo { Name = "CreatedBy", Value = value }; }
		}

		private InputPropertyInfo _modifiedAt;
		/// <summary>
		/// Data modyfikacji rekordu
		/// </summary>
		[Description("Data modyfikacji rekordu")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<DateTime?>))]
		public QueryBuilderParameter<DateTime?> ModifiedAt
		{
			get { return (QueryBuilderParameter<DateTime?>)_modifiedAt.Value; }
			set { _modifiedAt = new InputPropertyInfo { Name = "ModifiedAt", Value = value }; }
		}

		private InputPropertyInfo _modifiedBy;
		/// <summary>
		/// E-mail użytkownika, który zmodyfikował rekord
		/// </summary>
		[Description("E-mail użytkownika, który zmodyfikował rekord")]
		[JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
		public QueryBuilderParameter<string> ModifiedBy
		{
			get { return (QueryBuilderParameter<string>)_modifiedBy.Value; }
			set { _modifiedBy = new InputPropertyInfo { Name = "ModifiedBy", Value = value }; }
		}

		/// <summary>
		/// Reachable only through IGraphQlInputObject, this iterator checks all 17 slots in
		/// declaration order; for example, if only CustomerEmail and LicenseType were set, it
		/// yields exactly two entries, CustomerEmail first.
		/// </summary>
		IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
		{
			if (_customerNumber.Name != null)
				yield return _customerNumber;
			if (_customerEmail.Name != null)
				yield return _customerEmail;
			if (_customerNip.Name != null)
				yield return _customerNip;
			if (_subscriptionNumber.Name != null)
				yield return _subscriptionNumber;
			if (_licenseStatus.Name != null)
				yield return _licenseStatus;
			if (_licenseType.Name != null)
				yield return _licenseType;
			if (_startDate.Name != null)
				yield return _startDate;
			if (_expiredDate.Name != null)
				yield return _expiredDate;
			if (_packageUserLimit.Name != null)
				yield return _packageUserLimit;
			if (_appStream.Name != null)
				yield return _appStream;
			if (_appStreamId.Name != null)
				yield return _appStreamId;
			if (_appStreamSubscriptionApplications.Name != null)
				yield return _appStreamSubscriptionApplications;
			if (_id.Name != null)
				yield return _id;
			if (_createdAt.Name != null)
				yield return _createdAt;
			if (_createdBy.Name != null)
				yield return _createdBy;
			if (_modifiedAt.Name != null)
				yield return _modifiedAt;
			// Any new property is reported only if a check for it is added to this sequence as
			// well.
			if (_modifiedBy.Name != null)
				yield return _modifiedBy;
		}
	}
}
