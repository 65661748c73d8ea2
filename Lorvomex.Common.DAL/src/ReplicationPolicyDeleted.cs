namespace Lorvomex.Common.DAL
{

    /// <summary>
	/// Classifys policy used during importing of changes when both objects have been changed.
	/// </summary>
	public enum ReplicationPolicyDeleted
	{
		/// <summary>
		/// Policy see object as deleted! Most important for replication purpose.
		/// </summary>
		DeletedAsChanged = 0,


		/// <summary>
		/// A deleted object is treated as missing instead of changed.
		/// </summary>
		DeletedAsNotExist = 1
    }
}
