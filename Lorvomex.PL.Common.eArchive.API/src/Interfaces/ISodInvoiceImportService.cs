/*
 * Imports documents from a text file path, optionally with a list of attachments, and returns a
 * bool.
 */
using System.Collections.Generic;
using Lorvomex.PL.Common.eArchive.DTO.DTOs;

namespace Lorvomex.PL.Common.eArchive.API.Interfaces
{
    public interface ISodInvoiceImportService
    {        
        bool Import(string txtPath);

        bool Import(string txtPath,List<SodDocumentAttachment> sodDocumentAttachments);
    }
}
