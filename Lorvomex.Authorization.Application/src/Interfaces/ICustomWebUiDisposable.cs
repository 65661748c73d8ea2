using System;
using Microsoft.Identity.Client.Extensibility;

namespace Lorvomex.Authorization.Application.Interfaces
{
/// <summary>
/// An MSAL custom web UI that owns a window or control and so must be disposed, for example when
/// the user signs out while the login window is still open.
/// </summary>
public interface ICustomWebUiDisposable : ICustomWebUi, IDisposable
{
}
}
