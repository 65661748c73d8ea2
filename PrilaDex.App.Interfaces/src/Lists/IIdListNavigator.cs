namespace PrilaDex.App.Interfaces.Lists
{
    /// <summary>
    /// Moves over ids in a list; every move returns null when there is no row.
    /// </summary>
    public interface IIdListNavigator : IListRefresh
    {
        /// <summary>
        /// Gets of the current item id.
        /// </summary>
        /// <value>of the current item id.</value>
        int?  CurrentItemId { get; }

        /// <summary>
        /// Gets with dataitem assignment of the first row.
        /// Sets current row to first row of card index.
        /// </summary>
        /// <value>The first row.</value>
        int? MoveFirst();

        /// <summary>
        ///  Gets or sets the next row.
        ///  Sets current row to the next element of card index 
        ///  if it exists or remains the same.
        /// </summary>
        /// <value>The next row.</value>
       int?  MoveNext();

       /// <summary>
       /// Sets the current row to previous row of card index 
       /// if exists otherwise remains the same.
       /// </summary>
       /// <value>The previos row.</value>
       int? MovePrevious();

       /// <summary>
       /// Sets the current row to last of card index.
       /// </summary>
       /// <value>The last row.</value>
       int? MoveLast();
       
       /// <summary>
       /// Makes id the current row.
       /// </summary>
       int?  Move(int id);
    }
}
