namespace PrilaDex.App.Interfaces.Enums
{
    /// <summary>
    /// Values are distinct bits, so link types can be combined into a mask.
    /// </summary>
    public enum LinkType : int
    {
        Single = 0x01,
        Multi = 0x02,
        NoUse = 0x04,
        Zero = 0x08
    }
}
