using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Licencing
{
	/// <summary>
	/// Base of the licencing errors: a licence could not be read, checked or written.
	/// </summary>
	[Serializable]
	public class LicenceException : EVRIVIKException
	{
		public LicenceException(string message)
			: base(message)
		{
		}

		public LicenceException(string message, params object[] args)
			: base(message, args)
		{
		}

		protected LicenceException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The licence component refused a command; the message is the component's or the caller's.
	/// </summary>
	[Serializable]
	public class SecureException : LicenceException
	{
		public SecureException(string message)
			: base(message)
		{
		}

		protected SecureException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The hardware key is not available.
	/// </summary>
	[Serializable]
	public class HKUnavailableException : LicenceException
	{
		public HKUnavailableException()
			: base("Klucz sprzętowy jest niedostępny")
		{
		}

		protected HKUnavailableException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The licence has expired (as the licence component reports).
	/// </summary>
	[Serializable]
	public class LicenceExpiredException : LicenceException
	{
		public LicenceExpiredException(string message)
			: base(message)
		{
		}

		protected LicenceExpiredException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The active licence has expired (as the licence component reports).
	/// </summary>
	[Serializable]
	public class LicenceActiveExpiredException : LicenceException
	{
		public LicenceActiveExpiredException(string message)
			: base(message)
		{
		}

		protected LicenceActiveExpiredException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// No licence for the module with the given prefix.
	/// </summary>
	[Serializable]
	public class LicenceForModuleNotFoundException : LicenceException
	{
		public LicenceForModuleNotFoundException(string prefix)
			: base(LResources.LicenceForModuleNotFoundException + ": {0}", prefix)
		{
		}

		protected LicenceForModuleNotFoundException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The hardware key settings are not valid.
	/// </summary>
	[Serializable]
	public class LicenceHKInvalidSettingsException : LicenceException
	{
		public LicenceHKInvalidSettingsException()
			: base(LResources.LicenceHKInvalidSettingsException)
		{
		}

		protected LicenceHKInvalidSettingsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The hardware key is not available.
	/// </summary>
	[Serializable]
	public class LicenceHKNotAvailableException : LicenceException
	{
		public LicenceHKNotAvailableException()
			: base(LResources.LicenceHKNotAvailableException)
		{
		}

		protected LicenceHKNotAvailableException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The handler is registered already.
	/// </summary>
	[Serializable]
	public class LicenceHandlerAlreadyRegisteredException : LicenceException
	{
		public LicenceHandlerAlreadyRegisteredException()
			: base(LResources.LicenceHandlerAlreadyRegisteredException)
		{
		}

		protected LicenceHandlerAlreadyRegisteredException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// CopyFrom got no licence.
	/// </summary>
	[Serializable]
	public class LicenceInvalidCopyFromSourceException : LicenceException
	{
		public LicenceInvalidCopyFromSourceException()
			: base(LResources.LicenceInvalidCopyFromSourceException)
		{
		}

		protected LicenceInvalidCopyFromSourceException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The licence number is empty or not valid.
	/// </summary>
	[Serializable]
	public class LicenceNumberException : LicenceException
	{
		public LicenceNumberException(string message)
			: base(message)
		{
		}

		protected LicenceNumberException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The activation code is empty or not valid.
	/// </summary>
	[Serializable]
	public class ActivationCodeException : LicenceException
	{
		public ActivationCodeException(string message)
			: base(message)
		{
		}

		protected ActivationCodeException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// Two licences with one prefix.
	/// </summary>
	[Serializable]
	public class LicencePrefixDuplicatedException : LicenceException
	{
		public LicencePrefixDuplicatedException(string prefix)
			: base(LResources.LicencePrefixDuplicatedException + ": {0}", prefix)
		{
		}

		protected LicencePrefixDuplicatedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The licencing data are damaged.
	/// </summary>
	[Serializable]
	public class LicencingDamagedException : LicenceException
	{
		public LicencingDamagedException()
			: base(LResources.LicencingDamaged)
		{
		}

		protected LicencingDamagedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The copy of the licencing data is damaged.
	/// </summary>
	[Serializable]
	public class LicencingShadowDamagedException : LicenceException
	{
		public LicencingShadowDamagedException()
			: base(LResources.LicencingShadowDamaged)
		{
		}

		protected LicencingShadowDamagedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The company's name or NIP differs from those of the licence.
	/// </summary>
	[Serializable]
	public class LicencingDifferentNameOrNIPException : LicenceException
	{
		public LicencingDifferentNameOrNIPException(string licenceNumber)
			: base(LResources.LicencingDifferentNameOrNIPException + " ({0})", licenceNumber)
		{
		}

		protected LicencingDifferentNameOrNIPException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The licenced module is registered already.
	/// </summary>
	[Serializable]
	public class LicencingModuleRegisteredException : LicenceException
	{
		public LicencingModuleRegisteredException(string prefix)
			: base(LResources.LicencingModuleRegisteredException + ": {0}", prefix)
		{
		}

		protected LicencingModuleRegisteredException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The licencing mode asked for is no longer served.
	/// </summary>
	[Serializable]
	public class ObsoleteLicencingModeException : LicenceException
	{
		public ObsoleteLicencingModeException()
			: base("Ten tryb licencjonowania nie jest już obsługiwany")
		{
		}

		protected ObsoleteLicencingModeException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// More users than the hardware key licence allows.
	/// </summary>
	[Serializable]
	public class ToManyUsersPerHKLicenceException : LicenceException
	{
		public ToManyUsersPerHKLicenceException()
			: base(LResources.ToManyUsersPerHKLicenceException)
		{
		}

		protected ToManyUsersPerHKLicenceException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The company data cannot be updated while other users are logged on.
	/// </summary>
	[Serializable]
	public class UpdateFirmDataWithManyUsersException : LicenceException
	{
		public UpdateFirmDataWithManyUsersException()
			: base(LResources.UpdateFirmDataWithManyUsersException)
		{
		}

		protected UpdateFirmDataWithManyUsersException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// Saving the licences changes the product line of the modules.
	/// </summary>
	[Serializable]
	public class LicenceChangeLineWarning : EVRIVIKWarning
	{
		public LicenceChangeLineWarning(string message, params object[] args)
			: base(message, args)
		{
		}

		protected LicenceChangeLineWarning(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The licence expires soon.
	/// </summary>
	[Serializable]
	public class LicenceExpiringSoonWarning : EVRIVIKWarning
	{
		public LicenceExpiringSoonWarning(string message)
			: base(message)
		{
		}

		protected LicenceExpiringSoonWarning(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The handler to remove was not registered.
	/// </summary>
	[Serializable]
	public class LicenceHandlerNotRegisteredWarning : EVRIVIKWarning
	{
		public LicenceHandlerNotRegisteredWarning()
			: base(LResources.LicenceHandlerNotRegisteredWarning)
		{
		}

		protected LicenceHandlerNotRegisteredWarning(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The licence has no hardware key settings.
	/// </summary>
	[Serializable]
	public class LicenceHKSettingsNotExistsWarning : EVRIVIKWarning
	{
		public LicenceHKSettingsNotExistsWarning(IIdentifier licenceId)
			: base(LResources.LicenceHKSettingsNotExistsWarning + " ({0})", licenceId)
		{
		}

		protected LicenceHKSettingsNotExistsWarning(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The licenced module is not registered.
	/// </summary>
	[Serializable]
	public class LicencingModuleNotRegisteredWarning : EVRIVIKWarning
	{
		public LicencingModuleNotRegisteredWarning(string prefix)
			: base(LResources.LicencingModuleNotRegisteredWarning + ": {0}", prefix)
		{
		}

		protected LicencingModuleNotRegisteredWarning(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// A licence was skipped or changes the company's data.
	/// </summary>
	[Serializable]
	public class LicencingValidationWarning : EVRIVIKWarning
	{
		public LicencingValidationWarning(string message, params object[] args)
			: base(message, args)
		{
		}

		protected LicencingValidationWarning(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The company name or NIP given for the licence is not valid; Field names which.
	/// </summary>
	[Serializable]
	public class LicencingValidationException : LicenceException
	{
		private readonly string field;

		public LicencingValidationException(string message, string field)
			: base(message)
		{
			this.field = field;
		}

		protected LicencingValidationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			field = info.GetString("Field");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Field", field);
		}

		public string Field
		{
			get { return field; }
		}
	}

	/// <summary>
	/// A LicenceChanging handler cancelled the change of the licence.
	/// </summary>
	[Serializable]
	public class LicencesActionCancelledException : LicenceException
	{
		[NonSerialized]
		private readonly IIdentifier licenceId;
		private readonly DataChangeType changeType;
		private readonly LicenceOperationType licenceOperation;
		[NonSerialized]
		private readonly Delegate handler;

		public LicencesActionCancelledException(IIdentifier licenceId, DataChangeType changeType, LicenceOperationType licenceOperation, Delegate handler)
			: this(LResources.LicencesActionCancelledException, licenceId, changeType, licenceOperation, handler)
		{
		}

		public LicencesActionCancelledException(string reason, IIdentifier licenceId, DataChangeType changeType, LicenceOperationType licenceOperation, Delegate handler)
			: base(reason)
		{
			this.licenceId = licenceId;
			this.changeType = changeType;
			this.licenceOperation = licenceOperation;
			this.handler = handler;
		}

		protected LicencesActionCancelledException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public IIdentifier LicenceId { get { return licenceId; } }

		public DataChangeType ChangeType { get { return changeType; } }

		public LicenceOperationType LicenceOperation { get { return licenceOperation; } }

		public Delegate Handler { get { return handler; } }
	}
}
