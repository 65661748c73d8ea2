namespace PrilaDex.Common.Metadata.API.Const
{
    /// <summary>
    /// Names of UI metadata for customization code (the type is among the default references of
    /// compiled customizations).
    /// </summary>
    public static class UIMetadataName
    {
    }
}
