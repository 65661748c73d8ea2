/*
 * OpenRelatedDocument throws NotSupportedException without reading its argument, so no related
 * document is ever opened through this class, whatever relatedDocument is passed, null included.
 */
using PrilaDex.Handel.Interfaces.DTO;
using System;
using PrilaDex.Handel.Interfaces.Services.Documents;

namespace PrilaDex.Handel.ApplicationLayer.Services
{
    public class CustomRelatedDocumentsOpener : ICustomRelatedDocumentsOpener
    {
        void ICustomRelatedDocumentsOpener.OpenRelatedDocument(RelatedDocuments relatedDocument)
        {
            throw new NotSupportedException();
        }
    }
}
