namespace Lorvomex.Common.Users
{
	using System;
	using Lorvomex.Common.Defs;

	/// <summary>
	/// Base of the users' warnings (UsersLoginNotChangedWarning, UsersLoginOnlyDomainChangedWarning,
	/// UsersUserNotFoundWarning, UsersSyncShadowNotExistsWarning): a warning, not an error, so a
	/// result holding only these still succeeds.
	/// </summary>
	[Serializable]
	public class UsersGeneralWarning : EVRIVIKWarning
	{
		/// <summary>
		/// For serialization only
		/// </summary>
		protected UsersGeneralWarning()
		{
		}

		internal UsersGeneralWarning(string message) : base(message)
		{
		}

		internal UsersGeneralWarning(string message, params object[] p)
			: base(message, p)
		{
		}

		/// <summary>
		/// for deserialization
		/// </summary>
		protected UsersGeneralWarning(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
