/*
 * Contract for window-state commands on the active child of a multi-document host, with an event
 * that carries its maximization status.
 */
using System;

namespace PrilaDex.Navigation.Interfaces
{
    public interface IMdiManager
    {
        void MinimizeActiveChilde();
        void MaximizeActiveChilde();
        void RestoreActiveChilde();
        void CloseActiveChilde();
        event Action<bool> ActiveMaximizationStatusUpdated;
    }
}
