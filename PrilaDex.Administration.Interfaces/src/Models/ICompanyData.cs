/*
 * Common base for wizard models, each exposing a summary node.
 */
namespace PrilaDex.Administration.Interfaces.Models
{
    public interface ICompanyData
    {
		ISummaryNode Summary { get; }
    }
}
