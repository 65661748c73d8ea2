/*
 * Contract for a disposable attachment record with a settable file name and an integer id.
 */
using System;

namespace Lorvomex.PL.Common.eArchive.DTO
{
  public interface IAttachmentDTO : IDisposable
  {
    string FileName { get; set; }
    int AttachmentId { get; set; }
  }
}
