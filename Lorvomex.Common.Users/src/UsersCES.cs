namespace Lorvomex.Common.Users
{
	using System;
	using Lorvomex.Common.Defs;

	[Serializable]
	public class UsersGeneralException : EVRIVIKException
	{
		#region private Methoden
		/// <summary>
		/// The internal constructor
		/// </summary>
		private void InternalConstructor() 
		{
			EventId = "Users.GeneralException";
		}
		#endregion privated Methoden

		#region Constructors
		/// <summary>
		/// For serialization only (see Ms Help: Custom Exceptions)
		/// </summary>
		protected UsersGeneralException()
		{
		}
		/// <summary>
		/// Internal, so only this assembly raises these exceptions. Other code catches them by
		/// type.
		/// </summary>
		internal UsersGeneralException(string message) : base(message)
		{

		}
		internal UsersGeneralException(string message, params object[] p)
			: base(message, p)
		{

		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected UsersGeneralException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			
		}
		#endregion Constructors

		#region Implementation of ISerializable
		/// <summary>
		/// Implementation of ISerializable
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			// Nothing beyond the base data is added, and the eventId field is not written here.
			// The deserialization constructor restores it from the field initializer.
			base.GetObjectData (info, ctxt);
		}
		#endregion Implementation of ISerializable

		#region Resource Event Generator
		/// <summary>
		/// Field initializers run before the base constructor, so EventId already returns this
		/// value if it is read during base construction. Each subclass declares its own field and
		/// override, so the setter writes only the most derived class's field.
		/// </summary>
		private string eventId = "Users.GeneralException";

		/// <summary>
		/// Specify a the resource event id for this exception class in the ressource.
		/// </summary>
		public override string EventId
		{
			get { return this.eventId; }
			set { this.eventId = value; }
		}
		#endregion
	}


	/// <summary>
	/// Account is damaged.
	/// </summary>
	[Serializable]
	public class UsersAccountDamagedException : UsersGeneralException
	{
		private IUser _user;

		#region Public Properties
		/// <summary>
		/// Returns user who raised the exception.
		/// </summary>
		public IUser User
		{
			get { return _user; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// For serialization only (see Ms Help: Custom Exceptions)
		/// </summary>
		private UsersAccountDamagedException()
		{
		}
		internal UsersAccountDamagedException(IUser user, string message, params object[] parameters)
			: base(message, parameters)
		{
			// The stored value is always a CUser built from the argument, never the passed
			// instance itself.
			_user = new CUser(user);
		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected UsersAccountDamagedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			// Reads the "User" key written in GetObjectData and relies on the serialized object
			// implementing IUser.
			this._user = (IUser)info.GetValue("User", typeof(IUser));
		}
		#endregion Constructors

		#region Implementation of ISerializable
		/// <summary>
		/// Implementation of ISerializable
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			// The key "User" must match the one read in the deserialization constructor. Renaming
			// it on one side only makes deserialization fail for data from the other side.
			info.AddValue("User", this.User);
		}
		#endregion Implementation of ISerializable

		#region Resource Event Generator
		private string eventId = "Users.AccountDamaged";

		/// <summary>
		/// Specify a the resource event id for this exception class in the ressource.
		/// </summary>
		public override string EventId
		{
			get { return this.eventId; }
			set { this.eventId = value; }
		}
		#endregion

	}

	/// <summary>
	/// User was not found.
	/// </summary>
	[Serializable]
	public class UsersUserNotFoundException : UsersGeneralException
	{
		#region Constructors
		/// <summary>
		/// For serialization only (see Ms Help: Custom Exceptions)
		/// </summary>
		private UsersUserNotFoundException()
		{
		}
		/// <summary>
		/// The identifier and login overloads use the same resource text, so the message does not
		/// show which kind of key was searched.
		/// </summary>
		internal UsersUserNotFoundException(IIdentifier userId)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_NOT_FOUND, userId))
		{

		}
		internal UsersUserNotFoundException(string login)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_NOT_FOUND, login))
		{
		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected UsersUserNotFoundException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
		#endregion Constructors

		#region Implementation of ISerializable
		/// <summary>
		/// Implementation of ISerializable
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
		}
		#endregion Implementation of ISerializable

		#region Resource Event Generator
		private string eventId = "Users.NotFound";

		/// <summary>
		/// Specify a the resource event id for this exception class in the ressource.
		/// </summary>
		public override string EventId
		{
			get { return this.eventId; }
			set { this.eventId = value; }
		}
		#endregion

	}

	/// <summary>
	/// not Logged in. Base Exception für LogIn.
	/// </summary>
	[Serializable]
	public class UsersNotLoggedInException : UsersGeneralException
	{
		/// <summary>
		/// Subclasses that declare no EventId of their own log under "Users.UsersNotLoggedIn": bad
		/// login, no module rights and blocked account.
		/// </summary>
		internal UsersNotLoggedInException(string message)
			:base(message)
		{
		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected UsersNotLoggedInException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		#region Resource Event Generator
		private string eventId = "Users.UsersNotLoggedIn";

		/// <summary>
		/// Specify a the resource event id for this exception class in the ressource.
		/// </summary>
		public override string EventId
		{
			get { return this.eventId; }
			set { this.eventId = value; }
		}
		#endregion
	}

	/// <summary>
	/// This class declares no EventId override, so it logs under "Users.GeneralException".
	/// </summary>
	[Serializable]
	public class UsersChangeCompanyIncompatiblePasswordException : UsersGeneralException
	{
		internal UsersChangeCompanyIncompatiblePasswordException(IIdentifier userId)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_COMPANY_CHANGE_INCOMPATIBLE_PASSWORDS, userId))
		{

		}
		internal UsersChangeCompanyIncompatiblePasswordException(string login)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_COMPANY_CHANGE_INCOMPATIBLE_PASSWORDS, login))
		{
		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected UsersChangeCompanyIncompatiblePasswordException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// This class declares no EventId override, so it logs under "Users.GeneralException" like the
	/// incompatible password case.
	/// </summary>
	[Serializable]
	public class UsersChangeCompanyUserNotFoundException : UsersGeneralException
	{
		internal UsersChangeCompanyUserNotFoundException(IIdentifier userId)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_COMPANY_CHANGE_NOT_FOUND_LOGIN, userId))
		{

		}
		internal UsersChangeCompanyUserNotFoundException(string login)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_COMPANY_CHANGE_NOT_FOUND_LOGIN, login))
		{
		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected UsersChangeCompanyUserNotFoundException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// Raised when the user was not found by login searching
	/// </summary>
	[Serializable]
	public class UsersNotLoggedBadLoginOrPasswordException : UsersNotLoggedInException
	{

		#region Constructors
		/// <summary>
		/// The message has the form "&lt;user not found text&gt;: &lt;logging user not found
		/// text&gt;", made of two resource strings joined by a colon and a space.
		/// </summary>
		internal UsersNotLoggedBadLoginOrPasswordException(IIdentifier userId)
			: base(EVRIVIKUtility.FormatString("{0}: {1}",
				EVRIVIKUtility.FormatString(FUsersResource.USER_NOT_FOUND, userId),
				FPermissionsResources.EX_LOGGING_USER_NOT_FOUND))
		{

		}
		internal UsersNotLoggedBadLoginOrPasswordException(string login)
			: base(EVRIVIKUtility.FormatString("{0}: {1}",
				EVRIVIKUtility.FormatString(FUsersResource.USER_NOT_FOUND, login),
				FPermissionsResources.EX_LOGGING_USER_NOT_FOUND))
		{
		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected UsersNotLoggedBadLoginOrPasswordException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
		#endregion Constructors
	}

	/// <summary>
	/// User has no rights to login on the required module.
	/// </summary>
	[Serializable]
	public class UsersNotLoggedInNoRightsToModuleException : UsersNotLoggedInException
	{
		#region Constructors

		/// <summary>
		/// This uses the same resource text as UserHasNoRightsToModuleException but logs as
		/// "Users.UsersNotLoggedIn" instead of "Users.ModuleRights".
		/// </summary>
		internal UsersNotLoggedInNoRightsToModuleException(IIdentifier userId)
			: base(EVRIVIKUtility.FormatString(FPermissionsResources.EX_NO_RIGHTS_TO_MODULE, userId))
		{

		}
		internal UsersNotLoggedInNoRightsToModuleException(string login)
			: base(EVRIVIKUtility.FormatString(FPermissionsResources.EX_NO_RIGHTS_TO_MODULE, login))
		{
		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected UsersNotLoggedInNoRightsToModuleException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		#endregion Constructors
	}

	/// <summary>
	/// User account was blocked and it was not possible to log in.
	/// </summary>
	[Serializable]
	public class UsersNotLoggedInBlockedException : UsersNotLoggedInException
	{
		#region Constructors

		internal UsersNotLoggedInBlockedException(IIdentifier userId)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_ACCOUNT_WAS_DISABLED, userId))
		{

		}
		internal UsersNotLoggedInBlockedException(string login)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_ACCOUNT_WAS_DISABLED, login))
		{
		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected UsersNotLoggedInBlockedException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}

		#endregion Constructors
	}

	/// <summary>
	/// transported IUser was found but changing losed, so tell it to client.
	/// </summary>
	[Serializable]
	public class UsersLoginNotChangedWarning : UsersGeneralWarning
	{
		#region Constructors

		/// <summary>
		/// For serialization only (see Ms Help: Custom Exceptions)
		/// </summary>
		private UsersLoginNotChangedWarning()
		{
		}
		/// <summary>
		/// Warnings derive from UsersGeneralWarning, not from UsersGeneralException, so a catch of
		/// UsersGeneralException does not catch them.
		/// </summary>
		internal UsersLoginNotChangedWarning(IIdentifier userId)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_LOGIN_NOT_CHANGED, userId))
		{

		}
		internal UsersLoginNotChangedWarning(string login)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_LOGIN_NOT_CHANGED, login))
		{
		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected UsersLoginNotChangedWarning(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
		#endregion Constructors

		#region Implementation of ISerializable
		/// <summary>
		/// Implementation of ISerializable
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
		}
		#endregion Implementation of ISerializable
	}

	/// <summary>
	/// transported IUser was found and only domain changed, so tell it to client
	/// </summary>
	[Serializable]
	public class UsersLoginOnlyDomainChangedWarning : UsersGeneralWarning
	{
		#region Constructors

		/// <summary>
		/// For serialization only (see Ms Help: Custom Exceptions)
		/// </summary>
		private UsersLoginOnlyDomainChangedWarning()
		{
		}
		internal UsersLoginOnlyDomainChangedWarning(IIdentifier userId)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_LOGIN_ONLY_DOMAIN_CHANGED, userId))
		{

		}
		internal UsersLoginOnlyDomainChangedWarning(string login)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_LOGIN_ONLY_DOMAIN_CHANGED, login))
		{
		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected UsersLoginOnlyDomainChangedWarning(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
		#endregion Constructors

		#region Implementation of ISerializable
		/// <summary>
		/// Implementation of ISerializable
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
		}
		#endregion Implementation of ISerializable
	}

	/// <summary>
	/// entity user was not found, so tell it to client
	/// </summary>
	[Serializable]
	public class UsersUserNotFoundWarning : UsersGeneralWarning
	{
		#region Constructors

		/// <summary>
		/// For serialization only (see Ms Help: Custom Exceptions)
		/// </summary>
		private UsersUserNotFoundWarning()
		{
		}
		/// <summary>
		/// This warning and UsersUserNotFoundException share USER_NOT_FOUND. Only the type tells
		/// the caller whether processing went on.
		/// </summary>
		internal UsersUserNotFoundWarning(IIdentifier userId)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_NOT_FOUND, userId))
		{

		}
		internal UsersUserNotFoundWarning(string login)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_NOT_FOUND, login))
		{
		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected UsersUserNotFoundWarning(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
		#endregion Constructors

		#region Implementation of ISerializable
		/// <summary>
		/// Implementation of ISerializable
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
		}
		#endregion Implementation of ISerializable
	}

	/// <summary>
	/// user cannot be removed, for ex. when is logged in
	/// </summary>
	[Serializable]
	public class CannotRemoveLoggedOnUserException : UsersGeneralException
	{
		/// <summary>
		/// Exactly one of the two fields is meaningful. The constructors set the other one to
		/// string.Empty or CIdentifier.Empty, so callers test for those values rather than for
		/// null.
		/// </summary>
		private string _loginName;
		private IIdentifier _userId;

		#region Public Properties
		/// <summary>
		/// Returns identifier for the user was tried to remove
		/// </summary>
		public IIdentifier UserId
		{
			get { return this._userId; }
		}
		/// <summary>
		/// Returns user login name was tried to remove
		/// </summary>
		public string LoginName
		{
			get { return this._loginName; }
		}
		#endregion

		/// <summary>
		/// For serialization only (see Ms Help: Custom Exceptions)
		/// </summary>
		private CannotRemoveLoggedOnUserException()
		{
		}
		/// <summary>
		/// Only UserId identifies the user. LoginName stays empty.
		/// </summary>
		internal CannotRemoveLoggedOnUserException(IIdentifier userId, string message, params object[] parameters)
			: base(message, parameters)
		{
			_userId = userId;
			_loginName = string.Empty;
		}
		/// <summary>
		/// Only LoginName identifies the user. UserId stays CIdentifier.Empty.
		/// </summary>
		internal CannotRemoveLoggedOnUserException(string loginName, string message, params object[] parameters)
			: base(message, parameters)
		{
			_userId = CIdentifier.Empty;
			_loginName = loginName;
		}
		/// <summary>
		/// userId.ToString() runs before the chained constructor, so a null userId throws
		/// NullReferenceException here. The chained call already sets both fields, and this body
		/// assigns the same values again.
		/// </summary>
		internal CannotRemoveLoggedOnUserException(IIdentifier userId) : this(userId, FUsersResource.CannotRemoveLoggedOnUser, userId.ToString())
		{
			this._userId = userId;
			_loginName = string.Empty;
		}
		/// <summary>
		/// The login name is used both as the identifying field and as the message parameter.
		/// </summary>
		internal CannotRemoveLoggedOnUserException(string loginName) : this(loginName, FUsersResource.CannotRemoveLoggedOnUser, loginName)
		{
			_userId = CIdentifier.Empty;
			this._loginName = loginName;
		}

		/// <summary>
		/// for deserialization
		/// </summary>
		protected CannotRemoveLoggedOnUserException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			// The keys "UserId" and "LoginName" must match those written in GetObjectData.
			this._userId = (IIdentifier)info.GetValue("UserId", typeof(IIdentifier));
			this._loginName = (string)info.GetValue("LoginName", typeof(string));
		}

		#region Implementation of ISerializable
		/// <summary>
		/// Implementation of ISerializable
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			// Both values are always written, even when one holds only the empty placeholder.
			info.AddValue("UserId", this.UserId);
			info.AddValue("LoginName", this.LoginName);
		}
		#endregion Implementation of ISerializable

		#region Resource Event Generator
		/// <summary>
		/// This is the same event id as UsersCannotRemoveLastUserInAURoleException, so logs cannot
		/// tell the two removal failures apart by event id alone.
		/// </summary>
		private string eventId = "Users.CannotRemove";
		/// <summary>
		/// Specify a the resource event id for this exception class in the ressource.
		/// </summary>
		public override string EventId
		{
			get { return this.eventId; }
			set { this.eventId = value; }
		}
		#endregion
	}

	/// <summary>
	/// cannot remove user because is the last one in an administrate right group
	/// </summary>
	[Serializable]
	public class UsersCannotRemoveLastUserInAURoleException : UsersGeneralException
	{
		#region Constructors
		/// <summary>
		/// For serialization only (see Ms Help: Custom Exceptions)
		/// </summary>
		private UsersCannotRemoveLastUserInAURoleException()
		{
		}
		/// <summary>
		/// The identifier and login overloads produce the same resource text with a different
		/// parameter.
		/// </summary>
		internal UsersCannotRemoveLastUserInAURoleException(IIdentifier userId)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_LAST_IN_AU_ROLE, userId))
		{

		}
		internal UsersCannotRemoveLastUserInAURoleException(string login)
			: base(EVRIVIKUtility.FormatString(FUsersResource.USER_LAST_IN_AU_ROLE, login))
		{
		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected UsersCannotRemoveLastUserInAURoleException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
		#endregion Constructors

		#region Implementation of ISerializable
		/// <summary>
		/// Implementation of ISerializable
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
		}
		#endregion Implementation of ISerializable

		#region Resource Event Generator
		/// <summary>
		/// This is shared with CannotRemoveLoggedOnUserException. Give it a distinct id if logging
		/// has to separate the two cases.
		/// </summary>
		private string eventId = "Users.CannotRemove";

		/// <summary>
		/// Specify a the resource event id for this exception class in the ressource.
		/// </summary>
		public override string EventId
		{
			get { return this.eventId; }
			set { this.eventId = value; }
		}
		#endregion

	}

	/// <summary>
	/// Not fullfilled constraint of the password policy 
	/// </summary>
	[Serializable]
	public class PasswordPolicyConstraintException : UsersGeneralException
	{
		/// <summary>
		/// Kept so callers can see which policy rule failed without parsing the message.
		/// </summary>
		private IPasswordPolicyConstraint _constraint;

		#region Public Properties
		/// <summary>
		/// Returns constraint.
		/// </summary>
		public IPasswordPolicyConstraint Constraint
		{
			get { return this._constraint; }
		}
		#endregion

		/// <summary>
		/// For serialization only (see Ms Help: Custom Exceptions)
		/// </summary>
		protected PasswordPolicyConstraintException()
		{
		}
		internal PasswordPolicyConstraintException(IPasswordPolicyConstraint constraint, string message, params object[] p)
			: base(message, p)
		{
			this._constraint = constraint;
		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected PasswordPolicyConstraintException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			// Derived classes reach this through base(info, context), so the constraint is
			// restored before their own fields.
			this._constraint = (IPasswordPolicyConstraint)info.GetValue("Constraint", typeof(IPasswordPolicyConstraint));
		}

		#region Implementation of ISerializable
		/// <summary>
		/// Implementation of ISerializable
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			// The key "Constraint" must match the one read in the deserialization constructor. The
			// constraint object itself must also be serializable.
			info.AddValue("Constraint", this._constraint);
		}
		#endregion Implementation of ISerializable

		#region Resource Event Generator
		private string eventId = "Users.PasswordPolicy";

		/// <summary>
		/// Specify a the resource event id for this exception class in the ressource.
		/// </summary>
		public override string EventId
		{
			get { return this.eventId; }
			set { this.eventId = value; }
		}
		#endregion

	}

	/// <summary>
	/// Not fullfilled; user has no right to the required module
	/// </summary>
	[Serializable]
	public class UserHasNoRightsToModuleException : UsersGeneralException
	{
		private IIdentifier moduleRightId;

		#region Public Properties
		/// <summary>
		/// Returns module right identifier of the module that was not fulfilled
		/// </summary>
		public IIdentifier ModuleRightId
		{
			get { return moduleRightId; }
		}
		#endregion

		/// <summary>
		/// For serialization only (see Ms Help: Custom Exceptions)
		/// </summary>
		private UserHasNoRightsToModuleException()
		{
		}
		/// <summary>
		/// The message is formatted with the user name only. The module right id is reachable only
		/// through ModuleRightId, not through the text.
		/// </summary>
		internal UserHasNoRightsToModuleException(string loggingOnUserName, IIdentifier moduleRightId)
			: base(FPermissionsResources.EX_NO_RIGHTS_TO_MODULE, loggingOnUserName)
		{
			this.moduleRightId = moduleRightId;
		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected UserHasNoRightsToModuleException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			this.moduleRightId = (IIdentifier)info.GetValue("ModuleRightId", typeof(IIdentifier));
		}

		#region Implementation of ISerializable
		/// <summary>
		/// Implementation of ISerializable
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			// The key "ModuleRightId" must match the one read in the deserialization constructor.
			info.AddValue("ModuleRightId", this.ModuleRightId);
		}
		#endregion Implementation of ISerializable

		#region Resource Event Generator
		private string eventId = "Users.ModuleRights";
		/// <summary>
		/// Specify a the resource event id for this exception class in the ressource.
		/// </summary>
		public override string EventId
		{
			get { return this.eventId; }
			set { this.eventId = value; }
		}
		#endregion
	}

	/// <summary>
	/// Warning, password expire within the period of time
	/// </summary>
	[Serializable]
	public class PasswordPolicyExpireSoonException : PasswordPolicyConstraintException
	{
		private TimeSpan _timeRemain;

		#region Public Properties
		/// <summary>
		/// Returns remaining time to password expire
		/// </summary>
		public TimeSpan TimeRemain
		{
			get { return this._timeRemain; }
		}
		#endregion

		/// <summary>
		/// For serialization only (see Ms Help: Custom Exceptions)
		/// </summary>
		private PasswordPolicyExpireSoonException()
		{
		}
		/// <summary>
		/// The message argument is TotalDays, a double with a fraction, not whole days: 2 days 12
		/// hours gives 2.5. Because this derives from PasswordPolicyConstraintException, a catch
		/// block for this type must come before one for the base type, or it is never reached.
		/// </summary>
		internal PasswordPolicyExpireSoonException(CPasswordPolicyPasswordExpireSoonConstraint constraint, TimeSpan timeRemain)
			: base(constraint, Resource.EXC_PWD_EXPIRE_SOON, timeRemain.TotalDays)
		{
			this._timeRemain = timeRemain;
		}
		/// <summary>
		/// for deserialization
		/// </summary>
		protected PasswordPolicyExpireSoonException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			// The constraint is restored by the base constructor first, then only the remaining
			// time is read here.
			this._timeRemain = (TimeSpan)info.GetValue("TimeRemain", typeof(TimeSpan));
		}

		#region Implementation of ISerializable
		/// <summary>
		/// Implementation of ISerializable
		/// </summary>
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			// The key "TimeRemain" must match the one read in the deserialization constructor.
			// TimeSpan is stored as a value.
			info.AddValue("TimeRemain", this.TimeRemain);
		}
		#endregion Implementation of ISerializable
	}
}
