namespace PrilaDex.Common.Metadata.ApplicationLayer.Server.Filtering
{
    /// <summary>
    /// A node of a parsed filter expression (property, function, arithmetic or boolean node).
    /// </summary>
    public interface IExpression
    {
    }
}
