/*
 * Declares XsltHandelExtension as an IXslTransformExtension and adds no members of its own.
 */
using PrilaDex.Handel.ApplicationLayer.Interfaces;

namespace PrilaDex.Cyvetro.Handel.Core.Module
{
    public class XsltHandelExtension : IXslTransformExtension
    {
    }
}
