namespace PrilaDex.Common.Metadata.API.Metadata
{
    public class FilterByRelatedFieldOnServer
    {
    }
}
