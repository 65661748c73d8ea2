/*
 * Provides abstract bases for scalar-group warnings and exceptions that record which group, and
 * optionally which scalar, a problem concerns. ScalarsGroupWarning holds a group id, a group name
 * and a scalar id, ScalarsGroupIdException keeps the group and scalar ids, and
 * ScalarsGroupNameException keeps the name and scalar id. Each class pairs a serialization
 * constructor with a GetObjectData override that read and write the same named entries, so a field
 * added to one must be added to the other under the same key. Overloads that take no scalar id
 * chain to the fuller overload with CIdentifier.Empty.
 */
using Lorvomex.Common.Defs;
using System;
using System.Runtime.Serialization;

namespace Lorvomex.Common.StructTree.Struct
{
	[Serializable]
	public abstract class ScalarsGroupWarning : ScalarsWarning
	{
		/// <summary>
		/// No message constructor sets both groupId and groupName. The one that is not given stays
		/// null, and null is what GetObjectData stores for it.
		/// </summary>
		private IIdentifier groupId;
		private IIdentifier scalarId;
		private string groupName;

		public IIdentifier GroupId {
			get { return groupId; }
			set { groupId = value; }
		}

		public IIdentifier ScalarId {
			get { return scalarId; }
			set { scalarId = value; }
		}

		public string GroupName {
			get { return groupName; }
			set { groupName = value; }
		}

		protected ScalarsGroupWarning(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			groupId = (IIdentifier)info.GetValue("GroupId", typeof(IIdentifier));
			scalarId = (IIdentifier)info.GetValue("ScalarId", typeof(IIdentifier));
			groupName = (string)info.GetValue("GroupName", typeof(string));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			info.AddValue("GroupId", GroupId);
			info.AddValue("ScalarId", ScalarId);
			info.AddValue("GroupName", GroupName);
		}


		protected ScalarsGroupWarning(IIdentifier groupId, IIdentifier scalarId, string message, params object[] p)
			: base(message, p)
		{
			this.groupId = groupId;
			this.scalarId = scalarId;
		}

		/// <summary>
		/// Leaves all three fields null, and GetObjectData then writes those nulls.
		/// </summary>
		protected ScalarsGroupWarning() { }

		protected ScalarsGroupWarning(string groupName, IIdentifier scalarId, string message, params object[] p)
			: base(message, p)
		{
			this.groupName = groupName;
			this.scalarId = scalarId;
		}

		/// <summary>
		/// Chains with CIdentifier.Empty as the scalar id, so after this overload ScalarId is empty
		/// rather than null.
		/// </summary>
		protected ScalarsGroupWarning(IIdentifier groupId, string message, params object[] p)
			: this(groupId, CIdentifier.Empty, message, p)
		{ }

		protected ScalarsGroupWarning(string groupName, string message, params object[] p)
			: this(groupName, CIdentifier.Empty, message, p)
		{ }
	}

	[Serializable]
	public abstract class ScalarsGroupIdException : ScalarsException
	{
		private IIdentifier groupId;
		private IIdentifier scalarId;

		public IIdentifier GroupId {
			get { return groupId; }
			set { groupId = value; }
		}

		public IIdentifier ScalarId {
			get { return scalarId; }
			set { scalarId = value; }
		}

		/// <summary>
		/// Unlike the warning, this class reads and writes no GroupName entry. The name-based
		/// exception below carries the name instead.
		/// </summary>
		protected ScalarsGroupIdException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			groupId = (IIdentifier)info.GetValue("GroupId", typeof(IIdentifier));
			scalarId = (IIdentifier)info.GetValue("ScalarId", typeof(IIdentifier));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			info.AddValue("GroupId", GroupId);
			info.AddValue("ScalarId", ScalarId);
		}


		protected ScalarsGroupIdException() { }

		protected ScalarsGroupIdException(IIdentifier groupId, IIdentifier scalarId, string message, params object[] p)
			: base(message, p)
		{
			this.groupId = groupId;
			this.scalarId = scalarId;
		}

		protected ScalarsGroupIdException(IIdentifier groupId, string message, params object[] p)
			: this(groupId, CIdentifier.Empty, message, p)
		{ }
	}

	[Serializable]
	public abstract class ScalarsGroupNameException : ScalarsException
	{
		private string groupName;
		private IIdentifier scalarId;

		/// <summary>
		/// Leaves groupName and scalarId null, and GetObjectData then stores those nulls.
		/// </summary>
		protected ScalarsGroupNameException() { }

		protected ScalarsGroupNameException(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{
			scalarId = (IIdentifier)info.GetValue("ScalarId", typeof(IIdentifier));
			groupName = (string)info.GetValue("GroupName", typeof(string));
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			info.AddValue("ScalarId", ScalarId);
			info.AddValue("GroupName", GroupName);
		}

		public string GroupName {
			get { return groupName; }
			set { groupName = value; }
		}

		public IIdentifier ScalarId {
			get { return scalarId; }
			set { scalarId = value; }
		}

		protected ScalarsGroupNameException(string groupName, IIdentifier scalarId, string message, params object[] p)
			: base(message, p)
		{
			this.groupName = groupName;
			this.scalarId = scalarId;
		}


		/// <summary>
		/// As in the id-based classes, the scalar id defaults to CIdentifier.Empty when only a
		/// group name is known.
		/// </summary>
		protected ScalarsGroupNameException(string groupName, string message, params object[] p)
			: this(groupName, CIdentifier.Empty, message, p)
		{ }
	}
}
