using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Lorvomex.Common.Defs;
using Lorvomex.Common.Users;

namespace PrilaDex.Functionality
{
	/// <summary>
	/// Signals that functionality problem has occurred.
	/// </summary>
	[Serializable]
	public class FunctionalityException : EVRIVIKException
	{
		/// <summary>
		/// Default constructor.
		/// </summary>		
		protected FunctionalityException() : base(String.Empty)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="s">Message</param>
		public FunctionalityException( string s ) : base( s )
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="s">Message with parameters for formatting.</param>
		/// <param name="p">Array of parameters used for formatting. </param>
		public FunctionalityException( string s, params object [] p ) : base( s, p )
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="e">Inner exception.</param>
		public FunctionalityException( Exception e) : base( e )
		{
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="e">Inner exception.</param>
		/// <param name="s">Message.</param>
		public FunctionalityException( Exception e, string s ) : base( e, s )
		{
		}

		#region ISerializable Members
		/// <summary>
		/// Required by the serialization infrastructure to rebuild the exception; derived classes
		/// chain to it so base state is restored before their own fields.
		/// </summary>
		public FunctionalityException( SerializationInfo information, StreamingContext context ) : base( information, context )
		{
		}		
		/// <summary>
		/// Only callers granted the serialization formatter permission may link to this method,
		/// matching the demand on the base override.
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void GetObjectData( SerializationInfo information, StreamingContext context )
		{
			base.GetObjectData (information, context);
		}

		#endregion
	}

	/// <summary>
	/// Signals that functionality is not available.
	/// </summary>
	[Serializable]
	public class FunctionalityNotAvailableException : FunctionalityException
	{
		private Functionality functionality;

		/// <summary>
		/// Gets or sets the functionality which is not available.
		/// </summary>
		public Functionality Functionality
		{
			get { return functionality; }
			set { functionality = value; }
		}

		
		/// <summary>
		/// Default constructor.
		/// </summary>
		protected FunctionalityNotAvailableException() : base()
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="f">Functionality.</param>
		public FunctionalityNotAvailableException(Functionality f) : base(FunctionalityResources.FunctionalityIsNotAvailable, f.GetDescription())
		{
			// Kept so handlers can tell which functionality was missing without parsing the
			// message.
			functionality = f;
		}
		
		#region ISerializable Members

		protected FunctionalityNotAvailableException(SerializationInfo information, StreamingContext context) : base(information, context)
		{
			// Must read the same "Functionality" key that GetObjectData writes; renaming either
			// side breaks deserialization of previously serialized exceptions.
			functionality = (Functionality) information.GetValue( "Functionality", typeof(Functionality) );
		}
		
		[SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void GetObjectData( SerializationInfo information, StreamingContext context )
		{
			base.GetObjectData (information, context);
			// Base data is written first so the message and inner exception round-trip; the key
			// must match the one read in the serialization constructor.
			information.AddValue( "Functionality", functionality );
		}

		#endregion
	}

	/// <summary>
	/// Signals that you are not authorized to use some of the functionalities.
	/// </summary>
	[Serializable]
	public class PermissionDeniedException : FunctionalityException
	{
		private IOperation operation;


		/// <summary>
		/// Gets or sets the operation.
		/// </summary>
		public IOperation Operation
		{
			get { return operation; }
			set { operation = value; }
		}

		
		/// <summary>
		/// Default constructor.
		/// </summary>
		protected PermissionDeniedException() : base()
		{
		}
		

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="op">Operation that will not work.</param>
		public PermissionDeniedException(IOperation op) : base(FunctionalityResources.UserHasNoPermissionToOperation, op.Name)
		{
			// Kept so handlers can inspect the denied operation; the message already holds its
			// name, formatted at construction.
			operation = op;
		}
		
		#region ISerializable Members

		protected PermissionDeniedException(SerializationInfo information, StreamingContext context) : base(information, context)
		{
			// Reads the "Operation" key written by GetObjectData; the stored operation must itself
			// be serializable or serialization fails.
			operation = (IOperation) information.GetValue( "Operation", typeof(IOperation));
		}
		
		[SecurityPermission( SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void GetObjectData( SerializationInfo information, StreamingContext context )
		{
			base.GetObjectData (information, context);
			// Key must match the deserialization constructor; a null operation is stored and
			// restored as null.
			information.AddValue("Operation", operation);
		}

		#endregion
	}
}
