using PrilaDex.App.Interfaces.DynamicDataAccess;

namespace PrilaDex.App.Interfaces.Repositories
{
    /// <summary>
    /// Loads and saves grid layouts by key.
    /// </summary>
    public interface IColumnDescriptionNavigator
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <param name="keyName">Name of the key.</param>
        /// <returns>GridDescriptionDTO instance.</returns>
        GridDescriptionDTO GetDescription(string keyName);

        /// <summary>
        /// Saves the desciption.
        /// </summary>
        /// <param name="keyName">Name of the key.</param>
        /// <param name="gridDescription">GridDescriptionDTO instance.</param>
        void SaveDesciption(string keyName, GridDescriptionDTO gridDescription);
    }
}
