using Lorvomex.Common.Resources;

namespace PrilaDex.App.Interfaces
{
    /// <summary>
    /// Product line the application runs as.
    /// </summary>
    public interface IProductLineInfo
    {
        SageProductLine ProductLine { get; }

        /// <summary>
        /// Name of the product line as shown to the user.
        /// </summary>
        string ProductLineName { get; }
    }
}
