/*
 * Registers and removes Windows services through the Service Control Manager, using advapi32 calls
 * declared here, and reports problems as entries in an IResult rather than throwing. Installing
 * opens the manager, locks its database, creates an auto-starting own-process service, sets its
 * description and then its failure actions (restart after a minute, three times), and unlocks the
 * database in a finally block. Uninstalling first asks a running service to stop through
 * ServiceController, then opens the manager and the service and calls DeleteService. Win32 error
 * codes read with GetLastError are wrapped in the exception types of the companion exceptions file
 * and added to the result.
 */
#region Usings

using System;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using Lorvomex.Common.Defs;

#endregion

namespace Lorvomex.Common.WindowsServices.Utility
{
    /// <summary>
    /// Installs a service.
    /// </summary>
    public static class FServiceInstaller
    {
        #region Structures

        /// <summary>
        /// One failure action in the layout the native call expects: the action type followed by
        /// the delay in milliseconds. An array of these is copied into unmanaged memory for the
        /// failure-actions call.
        /// </summary>
        private struct SC_ACTION
        {
            public SC_ACTION_TYPE SCActionType;
            public Int32 Delay;
        };

        /// <summary>
        /// Carries the description text for the SERVICE_CONFIG_DESCRIPTION info level.
        /// </summary>
        private struct SERVICE_DESCRIPTION
        {
            public string lpDescription;
        }

        /// <summary>
        /// dwResetPeriod is in seconds and sets when the failure count returns to zero; lpsaActions
        /// must point to cActions contiguous SC_ACTION entries in unmanaged memory.
        /// </summary>
        private struct SERVICE_FAILURE_ACTIONS
        {
            public Int32 dwResetPeriod;
            public string lpRebootMsg;
            public string lpCommand;
            public Int32 cActions;
            public IntPtr lpsaActions;
        };

        #endregion

        #region Enums

        [FlagsAttribute]
        private enum ServiceAccess : int
        {
            SERVICE_QUERY_CONFIG = 0x00000001,
            SERVICE_CHANGE_CONFIG = 0x00000002,
            SERVICE_QUERY_STATUS = 0x00000004,
            SERVICE_ENUMERATE_DEPENDENTS = 0x00000008,
            SERVICE_START = 0x00000010,
            SERVICE_STOP = 0x00000020,
            SERVICE_PAUSE_CONTINUE = 0x00000040,
            SERVICE_INTERROGATE = 0x00000080,
            SERVICE_USER_DEFINED_CONTROL = 0x00000100,

            STANDARD_RIGHTS_REQUIRED = 0x000F0000,
        }

        /// <summary>
        /// When using SERVICE_CONFIG_DESCRIPTION, pass a pointer to a SERVICE_DESCRIPTION structure as the lpInfo parameter of ChangeServiceConfig2.
        /// When using SERVICE_CONFIG_FAILURE_ACTIONS, pass a pointer to a SERVICE_FAILURE_ACTIONS structure as the lpInfo parameter of ChangeServiceConfig2. Refer to the ChangeServiceConfig2 function for more information about the SERVICE_FAILURE_ACTIONS.
        /// </summary>
        private enum InfoLevel : int
        {
            SERVICE_CONFIG_DESCRIPTION = 1,
            SERVICE_CONFIG_FAILURE_ACTIONS = 2
        }

        /// <summary>
        /// Action the manager takes after a service failure; the install code uses only
        /// SC_ACTION_RESTART.
        /// </summary>
        private enum SC_ACTION_TYPE : int
        {
            SC_ACTION_NONE = 0,
            SC_ACTION_RESTART = 1,
            SC_ACTION_REBOOT = 2,
            SC_ACTION_RUN_COMMAND = 3
        }

        #endregion

        #region Constants

        /// <summary>
        /// SC_MANAGER_CREATE_SERVICE is the manager right that CreateService needs; GENERIC_WRITE
        /// and DELETE are used when uninstalling.
        /// </summary>
        private const int SC_MANAGER_CREATE_SERVICE = 0x00000002;
        private const int SERVICE_WIN32_OWN_PROCESS = 0x00000010;
        private const int SERVICE_ERROR_NORMAL = 0x00000001;
        private const int SERVICE_AUTO_START = 0x00000002;
        private const int GENERIC_WRITE = 0x40000000;
        private const int DELETE = 0x10000;
        private const int SERVICE_CONFIG_DESCRIPTION = 0x01;
        /// <summary>
        /// Equals STANDARD_RIGHTS_REQUIRED (0xF0000) ORed with all nine specific service rights
        /// (0x1 through 0x100 sum to 0x1FF).
        /// </summary>
        private const int SERVICE_ALL_ACCESS = 0xF01FF;

        #endregion

        #region DLLImports

        /// <summary>
        /// Null machine and database names select the active database on the local computer; a zero
        /// handle means failure.
        /// </summary>
        [DllImport("advapi32.dll")]
        private static extern IntPtr OpenSCManager(
            string lpMachineName,
            string lpSCDB,
            int scParameter
            );

        /// <summary>
        /// Returns a zero handle on failure, for example when a service with the same name already
        /// exists.
        /// </summary>
        [DllImport("Advapi32.dll")]
        private static extern IntPtr CreateService(
            IntPtr SC_HANDLE,
            string lpSvcName,
            string lpSvcDisplayName,
            int dwDesiredAccess,
            int dwServiceType,
            int dwStartType,
            int dwErrorControl,
            string lpPathName,
            string lpLoadOrderGroup,
            int lpdwTagId,
            string lpDependencies,
            string lpServiceStartName,
            string lpPassword
            );

        [DllImport("advapi32.dll")]
        private static extern void CloseServiceHandle(
            IntPtr SCHANDLE
            );

        /// <summary>
        /// UnInstallService passes DELETE as the third argument.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern IntPtr OpenService(
            IntPtr SCHANDLE,
            string lpSvcName,
            int dwNumServiceArgs
            );

        /// <summary>
        /// Two overloads of ChangeServiceConfig2 let each info level marshal its own structure by
        /// reference.
        /// </summary>
        [DllImport("advapi32.dll")]
        private static extern bool ChangeServiceConfig2(
            IntPtr sv_handle,
            InfoLevel dwInfoLevel,
            [MarshalAs(UnmanagedType.Struct)]
        ref SERVICE_DESCRIPTION lpInfo
            );

        [DllImport("advapi32.dll")]
        private static extern bool ChangeServiceConfig2(
            IntPtr sv_handle,
            InfoLevel dwInfoLevel,
            [MarshalAs(UnmanagedType.Struct)]
        ref SERVICE_FAILURE_ACTIONS lpInfo
            );

        /// <summary>
        /// A nonzero return means success.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = false)]
        private static extern int DeleteService(
            IntPtr SVHANDLE
            );

        /// <summary>
        /// Copies ByteLen bytes of the marshalled SC_ACTION array into the unmanaged buffer at
        /// pDst.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern void CopyMemory(
            IntPtr pDst, SC_ACTION[] pSrc, int ByteLen
            );

        /// <summary>
        /// The returned lock value is handed back unchanged to UnlockServiceDatabase.
        /// </summary>
        [DllImport("advapi32.dll")]
        private static extern int LockServiceDatabase(IntPtr SC_HANDLE);

        [DllImport("advapi32.dll")]
        private static extern bool UnlockServiceDatabase(Int32 sc_lock);

        // returns the last Win32 error, useful for diagnose what is going on when a DllImported API returns a suspicios result.
        [DllImport("kernel32.dll")]
        public static extern int GetLastError();
        #endregion

        #region Methods

        /// <summary>
        /// Installs a service.
        /// </summary>
        /// <param name="svcPath">The executable name.</param>
        /// <param name="svcName">The service name.</param>
        /// <param name="svcDispName">The service display name.</param>
        /// <param name="svcDescription">The service description.</param>
        /// <param name="run">Leave as true.</param>
        /// <param name="serviceStartName">For example, Local System account.</param>
        /// <param name="password">If it isn't local system.</param>
        /// <param name="dependencies">Dependencies.</param>
        /// <returns>IResult.</returns>
        public static IResult InstallService(string svcPath,
                            string svcName,
                            string svcDispName,
                            string svcDescription,
                            bool run,
                            string serviceStartName,
                            string password,
                            string dependencies
                            )
        {
            // The public entry point only forwards its arguments to the private implementation.
            return _InstallService(svcPath,
                svcName,
                svcDispName,
                svcDescription,
                run,
                serviceStartName,
                password,
                dependencies
                );
        }
        #endregion

        #region Internal Service Installation API

        /// <summary>
        /// Installs a service.
        /// </summary>
        /// <param name="svcPath">The executable name.</param>
        /// <param name="svcName">The service name.</param>
        /// <param name="svcDispName">The service display name.</param>
        /// <param name="svcDescription">The service description.</param>
        /// <param name="run">Leave as true.</param>
        /// <param name="serviceStartName">For example, Local System account.</param>
        /// <param name="password">If it isn't local system.</param>
        /// <param name="dependencies">Dependencies.</param>
        /// <returns>IResult.</returns>
        private static IResult _InstallService(string svcPath,
                            string svcName,
                            string svcDispName,
                            string svcDescription,
                            bool run,
                            string serviceStartName,
                            string password,
                            string dependencies
                            )
        {
            // Every failure below is recorded in this result and returned; a result with nothing
            // added means the service was created and fully configured.
            CResult result = new CResult(WinServicesResources.Service_Installation);
            try
            {
                // open service control manager
                IntPtr SCMHandle = OpenSCManager(null, null,
                    SC_MANAGER_CREATE_SERVICE );

                // A zero handle means the manager could not be opened, for instance without
                // administrative rights; the else branch records the error code.
                if (SCMHandle != IntPtr.Zero)
                {
                    // The lock is held across creation and both configuration calls and is
                    // released by the finally block, including after each early return.
                    Int32 sc_lock = LockServiceDatabase(SCMHandle);

                    try
                    {
                        // Install the service into SCM by calling CreateService
                        IntPtr sv_handle = CreateService(SCMHandle,
                                         svcName,
                                         svcDispName,
                                         SERVICE_ALL_ACCESS,
                                         SERVICE_WIN32_OWN_PROCESS,
                                         SERVICE_AUTO_START,
                                         SERVICE_ERROR_NORMAL,
                                         svcPath,
                                         null,
                                         0,
                                         dependencies,
                                         serviceStartName,
                                         password);

                        // A zero handle means creation failed; the else branch records the Win32
                        // error.
                        if (sv_handle != IntPtr.Zero)
                        {
                            // Set the service's description.
                            SERVICE_DESCRIPTION desc = new SERVICE_DESCRIPTION();
                            desc.lpDescription = svcDescription;

                            // If the description cannot be set, the method returns here and the
                            // failure actions are not configured.
                            if (!ChangeServiceConfig2(sv_handle,
                                        InfoLevel.SERVICE_CONFIG_DESCRIPTION,
                                        ref desc))
                            {
                                CloseServiceHandle(SCMHandle);
                                result.Add(new ChangeServiceConfigException(GetLastError()));
                                result.AddInfo(WinServicesResources.Service_ConfigDescriptionError);
                                return result;
                            }
                            // Let's make the service restart after 60 seconds, first time, second time and subsequent times.
                            // Also the service fail count should be reset after 1 day (86400 seconds).
                            SC_ACTION[] actions = new SC_ACTION[3];
                            // Restart every minute
                            int oneMinute = (int)(TimeSpan.FromMinutes(1).TotalMilliseconds);
                            // Reset counter after a day
                            int aDay = (int)(TimeSpan.FromDays(1).TotalSeconds);
                            // Worked values: the reset period is 86400 seconds and each delay is
                            // 60000 milliseconds, since Delay is in milliseconds while
                            // dwResetPeriod is in seconds.
                            SERVICE_FAILURE_ACTIONS sfa = new SERVICE_FAILURE_ACTIONS();
                            sfa.dwResetPeriod = aDay;
                            sfa.lpCommand = string.Empty;
                            sfa.cActions = actions.Length;

                            actions[0].Delay = oneMinute;
                            actions[0].SCActionType = SC_ACTION_TYPE.SC_ACTION_RESTART;

                            actions[1].Delay = oneMinute;
                            actions[1].SCActionType = SC_ACTION_TYPE.SC_ACTION_RESTART;

                            actions[2].Delay = oneMinute;
                            actions[2].SCActionType = SC_ACTION_TYPE.SC_ACTION_RESTART;

                            // SC_ACTION is two 32-bit fields, so 8 bytes; for three actions this
                            // gives 24 bytes. The factor 3 must stay equal to the length of
                            // actions.
                            int numBytes = Marshal.SizeOf(typeof(SC_ACTION)) * 3;
                            // The buffer only has to live until ChangeServiceConfig2 returns; the
                            // finally block frees it on every path, including the early return on
                            // failure.
                            IntPtr actionSetPtr = Marshal.AllocHGlobal(numBytes);
                            try
                            {
                                CopyMemory(actionSetPtr, actions, numBytes);
                                sfa.lpsaActions = actionSetPtr;

                                if (!ChangeServiceConfig2(sv_handle, InfoLevel.SERVICE_CONFIG_FAILURE_ACTIONS, ref sfa))
                                {
                                    CloseServiceHandle(SCMHandle);
                                    result.Add(new ChangeServiceConfigException(GetLastError()));
                                    result.AddInfo(WinServicesResources.Service_FailureActionsProblem);
                                    return result;
                                }
                            }
                            finally
                            {
                                Marshal.FreeHGlobal(actionSetPtr);
                            }
                            // Success path: the result is returned without any added errors.
                            CloseServiceHandle(SCMHandle);
                            return result;
                        }
                        else
                        {
                            CloseServiceHandle(SCMHandle);
                            result.Add(new CreateServiceException(GetLastError()));
                            result.AddInfo(WinServicesResources.Service_AddNewError);
                            return result;
                        }
                    }
                    finally
                    {
                        UnlockServiceDatabase(sc_lock);
                    }
                }
                else
                {
                    result.Add(new OpenSCManagerException(GetLastError()));
                    result.AddInfo(WinServicesResources.Service_OpenSCManagerProblem);
                    return result;
                }
            }
            catch (Exception exception)
            {
                // Managed exceptions, such as marshalling errors, are recorded instead of
                // propagated.
                result.Add(exception);
            }
            return result;
        }
        #endregion

        #region UnInstallService
        /// <summary>
        /// Uninstalls a service.
        /// </summary>
        /// <param name="svcName">The service name.</param>
        /// <returns>IResult.</returns>
        public static IResult UnInstallService(string svcName)
        {
            CResult result = new CResult("Deinstalacja usługi");
            try
            {
                // Stop failures, for example when no service has this name, are added to the
                // result, and removal is still attempted afterwards.
                using (ServiceController sc = new ServiceController(svcName))
                {
                    // Stop is requested only when the service is neither stopped nor already
                    // stopping.
                    if ((sc.Status.Equals(ServiceControllerStatus.Stopped)) == false
                        && (sc.Status.Equals(ServiceControllerStatus.StopPending)) == false)
                    {
                        sc.Stop(); // zastopowano progrm do deinstalacji
                    }
                }
            }
            catch (Exception e)
            {
                result.Add(e);
            }

            // Attempts to open the service control manager.
            IntPtr SCMHandle = OpenSCManager(null, null, GENERIC_WRITE);
            if (SCMHandle != IntPtr.Zero)
            {
                //Attempts to open the service.
                IntPtr svcH = OpenService(SCMHandle, svcName, DELETE);
                if (svcH != IntPtr.Zero)
                {
                    //Removes the service.
                    int i = DeleteService(svcH);
                    // The service handle is closed before the outcome is checked, so both branches
                    // below share this step.
                    CloseServiceHandle(svcH);
                    if (i != 0)
                    {
                        CloseServiceHandle(SCMHandle);
                        return result;
                    }
                    else
                    {
                        CloseServiceHandle(SCMHandle);
                        result.Add(new DeleteServiceException(GetLastError()));
                        result.AddInfo(WinServicesResources.Service_DeleteProblem);
                        return result;
                    }
                }
                else
                {
                    result.Add(new OpenServiceException(GetLastError()));
                    result.AddInfo(WinServicesResources.Service_OpenProblem);
                    return result;
                }
            }
            else
            {
                result.Add(new OpenSCManagerException(GetLastError()));
                result.AddInfo(WinServicesResources.Service_OpenSCManagerProblem);
                return result;
            }
        }
        #endregion
    }
}
