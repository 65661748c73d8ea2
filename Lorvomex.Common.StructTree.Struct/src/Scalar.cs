/*
 * Holds one typed value together with its identifier, creation time and owner, and fills these
 * from a data reader row or from another IScalar. The object-typed IScalar.Value setter, Read and
 * CopyFrom all cast to T, so a value of another type throws an InvalidCastException.
 */
namespace Lorvomex.Common.StructTree.Struct
{
	using System;
	using System.Collections.Generic;
	using System.Data.Common;
	using System.Text;

	// Lorvomex.Common
	using Lorvomex.Common.Defs;

	public class Scalar<T> : IScalar, IDRInterpreter, ICopyFrom
	{
		private T value;
		private IIdentifier id;
		private DateTime added;
		private String owner;

		public IIdentifier Id
		{
            get { return id; }
            set { id = value; }
		}

		#region IScalar Members

        object IScalar.Value
        {
            get { return value; }
            set { this.value = (T)value; }
        }

        public T Value
        {
            get { return value; }
            set { this.value = value; }
        }


		public DateTime Added
		{
            get { return added; }
            set { added = value; }
		}

		public string Owner
		{
            get { return owner; }
            set { owner = value; }
		}

		#endregion

		/// <summary>
		/// By default id is null, owner is empty and Added is the current time from
		/// EVRIVIKDateTime.
		/// </summary>
		public Scalar()
		{
			this.value = default(T);
			this.id = null;
			this.added = EVRIVIKDateTime.Now;
			this.owner = string.Empty;
		}
		public Scalar(T value)
		{
			this.value = value;
			this.id = null;
			this.added = EVRIVIKDateTime.Now;
			this.owner = string.Empty;
		}
		public Scalar(T value, IIdentifier scalarId) : this(value)
		{
			this.id = scalarId;
			this.owner = string.Empty;
		}
		/// <summary>
		/// Chains through the value and id constructors, then replaces the timestamp they set with
		/// the given one.
		/// </summary>
		public Scalar(T value, IIdentifier scalarId, DateTime added) : this(value, scalarId)
		{
			this.added = added;
		}

		#region IDRInterpreter Members

		[System.Runtime.InteropServices.ComVisible(false)]
		public bool Read(DbDataReader dbReader, Dictionary<string, string> columns)
		{
			// Columns are read by name, so the reader must expose Value, Id, Guid, Added and
			// Owner; a null Owner makes GetString throw.
			this.value = (T)dbReader.GetValue(dbReader.GetOrdinal("Value"));
            int id = dbReader.GetInt32(dbReader.GetOrdinal("Id"));
            Guid guid = dbReader.GetGuid(dbReader.GetOrdinal("Guid"));
			this.id = new CIdentifier(id, guid);
			this.added = dbReader.GetDateTime(dbReader.GetOrdinal("Added"));
			this.owner = dbReader.GetString(dbReader.GetOrdinal("Owner"));
			return true;
		}

		#endregion

		#region ICopyFrom Members

		/// <summary>
		/// Accepts any IScalar, not only a Scalar&lt;T&gt;; any other source throws before a field
		/// changes. The Id reference is shared with the source.
		/// </summary>
		public void CopyFrom(object source)
		{
			// typesafe
			IScalar scalar = source as IScalar;
			if (scalar == null)
				throw new System.Exception("ScalarInvalidCopyFromSourceException");

			// copy
			this.id = scalar.Id;
			this.value = (T)scalar.Value;
			this.added = scalar.Added;
			this.owner = scalar.Owner;
		}

		#endregion
	}
}
