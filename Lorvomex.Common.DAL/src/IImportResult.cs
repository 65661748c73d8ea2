namespace Lorvomex.Common.DAL {
    using Lorvomex.Common.Defs;

    /// <summary>
    /// Import result exposed both as a DAL result and as a VBA-aware result.
    /// </summary>
    public interface IImportResult: IResult, Lorvomex.Common.Defs.VBAAware.IResult {

        /// <summary>
        /// gets the xml item
        /// </summary>
        string XMLItem { get; set;}
    }
}
