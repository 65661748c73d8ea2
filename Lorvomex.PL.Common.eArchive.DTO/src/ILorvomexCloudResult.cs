/*
 * Wraps a cloud call's typed payload with error, authentication and authorization flags, a
 * message, an error list and per-field messages, so the flags can be tested before Result() is
 * read.
 */
using PrilaDex.Common.Metadata.API.DTO;
using System.Collections.Generic;

namespace Lorvomex.PL.Common.eArchive.DTO
{
  public interface ILorvomexCloudResult<T>
  {
    bool IsError();
    bool IsUnauthenticated();
    bool IsUnauthorized();

    bool HasMessage();
    string GetMessage();
    List<string> GetErrors();
    void AddDataFieldMessages(List<string> messages);
    List<DataFieldMessage> GetDataFieldMessages();

    T Result();
  }
}
