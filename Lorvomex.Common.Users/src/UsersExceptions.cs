using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Users
{
	/// <summary>
	/// A password policy constraint was not met, so the logon is aborted (ValidatePassword looks for it).
	/// </summary>
	[Serializable]
	public class PasswordPolicyCausedLoginAbortException : UsersGeneralException
	{
		internal PasswordPolicyCausedLoginAbortException()
			: base(Resource.LOGIN_ABORTED_BY_PP)
		{
		}

		protected PasswordPolicyCausedLoginAbortException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The password lacks a group of characters the strength constraint asks for; the message tells which.
	/// </summary>
	[Serializable]
	public class PasswordPolicyPasswordWeakException : PasswordPolicyConstraintException
	{
		internal PasswordPolicyPasswordWeakException(IPasswordPolicyConstraint constraint, string violation)
			: base(constraint, violation)
		{
		}

		protected PasswordPolicyPasswordWeakException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The constraint needs the password in plain form and got it encrypted.
	/// </summary>
	[Serializable]
	public class PasswordPolicyCannotValidateEncryptedException : PasswordPolicyConstraintException
	{
		internal PasswordPolicyCannotValidateEncryptedException(IPasswordPolicyConstraint constraint)
			: base(constraint, Resource.EXC_CANNOT_VALIDATE_CRYPTED_PWD)
		{
		}

		protected PasswordPolicyCannotValidateEncryptedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The password is older than the constraint allows.
	/// </summary>
	[Serializable]
	public class PasswordPolicyTooOldException : PasswordPolicyConstraintException
	{
		internal PasswordPolicyTooOldException(IPasswordPolicyConstraint constraint)
			: base(constraint, Resource.EXC_MAX_PWD_AGE_EXCEEDED)
		{
		}

		protected PasswordPolicyTooOldException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The password is shorter or longer than the length constraint allows.
	/// </summary>
	[Serializable]
	public class PasswordPolicyIncorrectLengthException : PasswordPolicyConstraintException
	{
		internal PasswordPolicyIncorrectLengthException(CPasswordPolicyLengthConstraint constraint)
			: base(constraint, Resource.EXC_INCORRECT_PWD_LENGTH, constraint.Min, constraint.Max)
		{
		}

		protected PasswordPolicyIncorrectLengthException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The password is one of the user's last passwords.
	/// </summary>
	[Serializable]
	public class PasswordPolicyInHistoryException : PasswordPolicyConstraintException
	{
		internal PasswordPolicyInHistoryException(IPasswordPolicyConstraint constraint)
			: base(constraint, Resource.EXC_PWD_IN_FORBIDDEN_HISTORY)
		{
		}

		protected PasswordPolicyInHistoryException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The password that the policy rejects was not changed.
	/// </summary>
	[Serializable]
	public class ChangingPasswordCanceledException : UsersGeneralException
	{
		internal ChangingPasswordCanceledException()
			: base(FUsersResource.ChangingPasswordCanceledWarning)
		{
		}

		protected ChangingPasswordCanceledException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// A user who logs on through Windows has no password of the program to change.
	/// </summary>
	[Serializable]
	public class PasswordCannotBeChangedForIntegratedUserException : UsersGeneralException
	{
		internal PasswordCannotBeChangedForIntegratedUserException()
			: base(FUsersResource.CannotChangePasswdIntegratedUser)
		{
		}

		protected PasswordCannotBeChangedForIntegratedUserException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The old password given for a change does not match.
	/// </summary>
	[Serializable]
	public class UsersOldPasswordIncorrectException : UsersGeneralException
	{
		internal UsersOldPasswordIncorrectException()
			: base(FUsersResource.OLD_PASS_NOT_MATCH)
		{
		}

		protected UsersOldPasswordIncorrectException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// CopyFrom got no IUser.
	/// </summary>
	[Serializable]
	public class UsersInvalidCopyFromSourceException : UsersGeneralException
	{
		internal UsersInvalidCopyFromSourceException()
			: base(FUsersResource.InvalidCopyFromSourceObject)
		{
		}

		protected UsersInvalidCopyFromSourceException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The login is empty.
	/// </summary>
	[Serializable]
	public class UsersEmptyLoginException : UsersGeneralException
	{
		internal UsersEmptyLoginException()
			: base(Resource.NoLoginName)
		{
		}

		protected UsersEmptyLoginException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The handler is registered already.
	/// </summary>
	[Serializable]
	public class UsersHandlerAlreadyRegisteredException : UsersGeneralException
	{
		internal UsersHandlerAlreadyRegisteredException()
			: base(Resource.PermissionsHandlerAlreadyRegisteredException)
		{
		}

		protected UsersHandlerAlreadyRegisteredException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The password cannot be compared with an object that is no user password.
	/// </summary>
	[Serializable]
	public class UserPasswordCompareImpossibleException : UsersGeneralException
	{
		internal UserPasswordCompareImpossibleException()
			: base(Resource.EXC_UNKNOWN_PWD_OBJECT)
		{
		}

		protected UserPasswordCompareImpossibleException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The key to decrypt the password is missing.
	/// </summary>
	[Serializable]
	public class UserPasswordDecryptKeyMissing : UsersGeneralException
	{
		internal UserPasswordDecryptKeyMissing()
			: base(Resource.EXC_CRYPTO_KEY_NOT_SUPPLIED)
		{
		}

		protected UserPasswordDecryptKeyMissing(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The cipher's block length is not one the password encryption handles.
	/// </summary>
	[Serializable]
	public class UserPasswordBlockLengthNotSupportedException : UsersGeneralException
	{
		internal UserPasswordBlockLengthNotSupportedException(int blockSize)
			: base(Resource.EXC_CIPHER_BLOCK_LENGTH_NOT_SUPPORTED + " ({0})", blockSize)
		{
		}

		protected UserPasswordBlockLengthNotSupportedException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// No group with the given id.
	/// </summary>
	[Serializable]
	public class GroupNotFoundException : UsersGeneralException
	{
		internal GroupNotFoundException()
			: base(Resource.EXC_GROUP_NOT_FOUND)
		{
		}

		protected GroupNotFoundException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The handler to remove was not registered.
	/// </summary>
	[Serializable]
	public class UsersHandlerNotRegisteredWarning : UsersGeneralWarning
	{
		internal UsersHandlerNotRegisteredWarning()
			: base(Resource.PermissionsHandlerNotRegisteredWarning)
		{
		}

		protected UsersHandlerNotRegisteredWarning(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The user's configuration could not be fully read or written.
	/// </summary>
	[Serializable]
	public class UsersConfigurationWarning : UsersGeneralWarning
	{
		internal UsersConfigurationWarning()
			: base(FUsersResource.UsersConfigurationWarning)
		{
		}

		protected UsersConfigurationWarning(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The user's configuration was damaged and has been written anew.
	/// </summary>
	[Serializable]
	public class UsersConfigurationUpdateWarning : UsersGeneralWarning
	{
		internal UsersConfigurationUpdateWarning(string loginName)
			: base(FUsersResource.UserConfigurationDamaged, loginName)
		{
		}

		protected UsersConfigurationUpdateWarning(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The handler is registered already.
	/// </summary>
	[Serializable]
	public class PermissionsHandlerAlreadyRegisteredException : PermissionsException
	{
		public PermissionsHandlerAlreadyRegisteredException()
			: base(Resource.PermissionsHandlerAlreadyRegisteredException)
		{
		}

		protected PermissionsHandlerAlreadyRegisteredException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The data conversion permission is not installed.
	/// </summary>
	[Serializable]
	public class ConversionPermissionNotFoundException : PermissionsException
	{
		public ConversionPermissionNotFoundException()
			: base(Resource.ConversionPermissionNotFoundException)
		{
		}

		protected ConversionPermissionNotFoundException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The element kind has no permissions defined.
	/// </summary>
	[Serializable]
	public class ElementKindNotSecuredException : PermissionsException
	{
		public ElementKindNotSecuredException()
			: base(Resource.ElementKindNotSecuredException)
		{
		}

		protected ElementKindNotSecuredException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// An operation (EKOperations) could not be registered or changed.
	/// </summary>
	[Serializable]
	public class OperationsException : PermissionsException
	{
		public OperationsException(string message)
			: base(message)
		{
		}

		protected OperationsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// Wraps an error of the cryptography while the password is encrypted or decrypted.
	/// </summary>
	[Serializable]
	public class UserPasswordOtherCryptException : UsersGeneralException
	{
		internal UserPasswordOtherCryptException(Exception inner)
			: base(Resource.EXC_CRYPTO_ERROR + ": {0}", inner.Message)
		{
		}

		protected UserPasswordOtherCryptException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// The permission was refused: the request that was checked and why.
	/// </summary>
	[Serializable]
	public class PermissionViolationException : PermissionsException
	{
		[NonSerialized]
		private readonly PermissionRequest permission;

		public PermissionViolationException(PermissionRequest permission, string message)
			: base(message)
		{
			this.permission = permission;
		}

		protected PermissionViolationException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// The refused request (null where the refusal names no request).
		/// </summary>
		public PermissionRequest Permission
		{
			get { return permission; }
		}
	}

	/// <summary>
	/// A warning that the handler to remove was not registered.
	/// </summary>
	[Serializable]
	public class PermissionsHandlerNotRegisteredWarning : EVRIVIKWarning
	{
		public PermissionsHandlerNotRegisteredWarning()
			: base(Resource.PermissionsHandlerNotRegisteredWarning)
		{
		}

		protected PermissionsHandlerNotRegisteredWarning(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
