/*
 * Keeps the KIP DAL plugin and three ZENTEDEX handlers in step with firm log-on and log-off.
 * ManagePermissionsEvents hooks two handlers on FApplication. On log-on the handlers are
 * reattached and the plugin registered; on log-off the plugin is unregistered and the handlers
 * detached. ManageDBHelper calls the same add and remove pair around its maintenance work. Every
 * subscribe and unsubscribe block swallows exceptions.
 */
using System;
using Cyvetro.Modules.Administration.ZENTEDEX.Common;
using PrilaDex.Cyvetro.Dictionaries.Common;
using PrilaDex.Payroll.Common.ViewLayer.CustomDisplayElement.Services;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Users;
using Lorvomex.Common;

namespace PrilaDex.Payroll.Application
{
    /// <summary>
    /// Zarządzanie zdarzeniami dla logowania się i wylogowywania z i do firmy
    /// </summary>
    class ManagePermissionsHelper
    {
        /// <summary>
        /// With add true, it removes and then re-adds the log-on and log-off handlers, so repeated
        /// calls leave one subscription of each rather than stacking them. With add false, it only
        /// removes them. Any exception is swallowed.
        /// </summary>
        public static void ManagePermissionsEvents(bool add)
        {
            try
            {
                if (add)
                {
                    FApplication.FirmLoggingOn -= FApplication_FirmLoggingOn;
                    FApplication.FirmLoggingOff -= FApplication_FirmLoggingOff;

                    FApplication.FirmLoggingOn += FApplication_FirmLoggingOn;
                    FApplication.FirmLoggingOff += FApplication_FirmLoggingOff;
                }
                else
                {
                    FApplication.FirmLoggingOn -= FApplication_FirmLoggingOn;
                    FApplication.FirmLoggingOff -= FApplication_FirmLoggingOff;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// On log-off the plugin is unregistered and the ZENTEDEX events detached. The result reports
        /// the name FApplication_FirmLoggingOn, as it is set here.
        /// </summary>
        static IResult FApplication_FirmLoggingOff(object sender, EventArgs args)
        {
            CResult res = new CResult("FApplication_FirmLoggingOn");
            try
            {
                // The return value of UnregisterKIPDALPlugin is discarded here, so res records
                // only a thrown exception.
                KDCyvetroAdminModuleExtensions.UnregisterKIPDALPlugin();
                RemoveEventsFromZENTEDEXModuleExt();
               
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return res;
        }

        static IResult FApplication_FirmLoggingOn(object sender, EventArgs args)
        {
            CResult res = new CResult("FApplication_FirmLoggingOn");
            try
            {
                // Removing first keeps the ZENTEDEX handlers from stacking up when log-on fires again
                // without a log-off in between.
                RemoveEventsFromZENTEDEXModuleExt();
                AddEventsFromZENTEDEXModuleExt();
                // The plugin is registered after the handlers are attached; as in log-off, only an
                // exception reaches res.
                KDCyvetroAdminModuleExtensions.RegisterKIPDALPlugin();
            }
            catch (Exception e)
            {
                res.Add(e);
            }

            return res;
        }

        /// <summary>
        /// Attaches one permission-change handler and two user-change handlers. Two calls without
        /// RemoveEventsFromZENTEDEXModuleExt in between subscribe each handler twice, so the log-on
        /// handler removes them first.
        /// </summary>
        internal static void AddEventsFromZENTEDEXModuleExt()
        {
            try
            {
                FPermissions.PermissionsChanged += KDCyvetroAdminModuleExtensions.UserPermsChanged;

                FUsers.UserChanged += KDCyvetroAdminModuleExtensions.Fuser_Changed;

                FUsers.UserChanged += CustomDisplayElementService.Fuser_Changed;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Detaches the same three handlers that AddEventsFromZENTEDEXModuleExt attaches, so the
        /// two calls must stay paired.
        /// </summary>
        internal static void RemoveEventsFromZENTEDEXModuleExt()
        {
            try
            {
                FPermissions.PermissionsChanged -= KDCyvetroAdminModuleExtensions.UserPermsChanged;

                FUsers.UserChanged -= KDCyvetroAdminModuleExtensions.Fuser_Changed;

                FUsers.UserChanged -= CustomDisplayElementService.Fuser_Changed;
            }
            catch
            {
            }
        }
    }
}
