/*
 * Implements IBusinessEntityViewer with one explicit member, ShowPreviewForm, which throws
 * NotSupportedException for any entityId and dataName.
 */
using System;
using PrilaDex.Handel.Interfaces.Views;

namespace PrilaDex.Cyvetro.Handel.Core.Module
{
    public class BusinessEntityViewer : IBusinessEntityViewer
    {
        void IBusinessEntityViewer.ShowPreviewForm(int entityId, string dataName)
        {
            throw new NotSupportedException();
        }
    }
}
