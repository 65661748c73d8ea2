namespace Lorvomex.PL.Common.eArchive.DrasaBex.Enums
{
    /// <summary>
    /// Member names are used through ToString as error keys and codes, so renaming one changes the
    /// matched text.
    /// </summary>
    internal enum ErrorCode
    {
        UNAUTHORIZED,
        EMPTY_RESPONSE,
        authorization,
        // The cloud's error codes the attachment sends (DrasaBex.Attachments) tell apart
        WRONG_LICENSE,
        WRONG_REQUEST_DATA,
        WRONG_AUTHENTCATION_LEVEL
    }
}
