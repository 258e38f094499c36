namespace Aldemex.DbConnector
{
	/// <summary>
	/// Decides whether closing a returned reader also closes its connection.
	/// </summary>
	internal enum ConnectionOwnership
	{
		/// <summary>
		/// Connection is owned and managed by DatabaseHelper
		/// </summary>
		Internal,

		/// <summary>
		/// Connection is owned and managed by the caller
		/// </summary>
		External
	}
}
