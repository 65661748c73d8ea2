/*
 * Provides a session id. It is a new GUID string made at construction and replaced whenever the
 * app state manager raises PropertyChanged.
 */
using System;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.App.Interfaces;
using System.ComponentModel;

namespace
    PrilaDex.Common.Metadata.ApplicationLayer.Server.Services;

public class
    UserSessionService : IUserSessionService
{
    readonly IAppStateManager appStateManager;

    string
        SessionId;

    void
        MakeNewSessionGuid()
    {
        this.SessionId = Guid.NewGuid().ToString();
    }

    public
        UserSessionService(IAppStateManager appStateManager)
    {
        this.appStateManager = appStateManager;

        this.appStateManager.PropertyChanged += this.AppStateManager_PropertyChanged;
        this.MakeNewSessionGuid();
    }

    void
        AppStateManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // The property name is ignored, so a change to any property starts a new session id.
        this.MakeNewSessionGuid();
    }

    public
        string GetSessionId()
    {
        // Callers get the current id; it can differ between calls after any app state change.
        return this.SessionId;
    }
}
