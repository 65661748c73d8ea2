/*
 * Supplies the options page for the DAL plugin settings and the warning raised when the clock is
 * behind the database's last-access stamp. DALPlugGlobalOptions acts as both the options item and
 * its own UI control wrapper. The settings control is created on the first GetControl call; until
 * then apply, cancel and restore do nothing, and Changed reports false.
 * DatabaseAccessTimeViolationWarning carries both timestamps and keeps them through serialization.
 */
using System;
using Lorvomex.Common.UI.Controls.Interfaces;
using Lorvomex.Common.DAL;
using Lorvomex.Common.UI.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Modules.DAL
{
    internal class DALPlugGlobalOptions : IOptionsItem, IUIControl
    {
        /// <summary>
        /// Created lazily by GetControl; null means the page was never shown.
        /// </summary>
        private DALMultiPluginConfig ctrl;
        public DALPlugGlobalOptions()
        {
        }

        #region IOptionsItem Members

        public string Title
        {
            get { return "Ustawienia wtyczek dostępu do danych"; }
        }
        public IUIControl Control
        {
            // Returns the item itself, whose GetControl supplies the actual WinForms control.
            get { return this; }
        }

        #endregion

        #region IUIControl members
        public void ApplyChanges()
        {
            if (ctrl != null)
            {
                // Saves the control's data, reinitializes the DAL plugins, then reads the data
                // back, so the page shows the state after reinitialization. All three run even
                // when one fails, and the combined result is shown once.
                CResult oResult = CResult.New(Resource.ApplyChanges);

                oResult.Check(ctrl.WriteData(null));
                oResult.Check(DALFInitialization.InitializeDALPlugins(null));
                oResult.Check(ctrl.ReadData(null));

                if (!oResult)
                {
                    UserInteraction.ShowResult(oResult);
                }                
            }
        }

        public void CancelChanges()
        {
            if (ctrl != null)
            {
                CResult oResult = CResult.New(Resource.CancelChanges);

                oResult.Check(ctrl.CancelChanges(null));

                if (!oResult)
                {
                    UserInteraction.ShowResult(oResult);
                }
            }
        }

        public void RestoreDefaults()
        {
            if (ctrl != null)
            {
                ctrl.SetDefaultValuesForAll();
            }
        }

        public bool Changed()
        {
            return ctrl != null && ctrl.HasChanges;
        }

        public System.Windows.Forms.Control GetControl()
        {
            if (ctrl == null)
            {
                ctrl = new DALMultiPluginConfig();
                // A new data supplier registers the control as its data target; the supplier is
                // not stored in a field.
                new DALPluginMultiConfigDataSupplier().AddDataTarget(ctrl);
            }

            return ctrl;
        }
        #endregion
    }

    #region class DatabaseAccessTimeViolationWarning - reprezentuje wyjątek związany z weryfikacją czasu daty aplikacji
    /// <summary>
    /// Wyjątek, który jest zgłaszany, gdy w trakcie uruchamiania aplikacji stwierdzi się, że
    /// data systemowa jest wcześniejsza niż znacznik czasu firmy zapisany przy poprzednim dostępie do bazy danych.
    /// </summary>
    [Serializable]
    public class DatabaseAccessTimeViolationWarning : EVRIVIKWarning
    {
        private DatabaseAccessTimeViolationWarning() { }

        /// <summary>
        /// The message takes the current time first and the stored stamp second, the same order
        /// _EnsureLastDatabaseAccess uses for its trace text.
        /// </summary>
        internal DatabaseAccessTimeViolationWarning(DateTime dtAccessStamp, DateTime dtCurrentStamp)
            : base(EVRIVIKUtility.FormatString(Resource.WN_FIRM_STAMP_VIOLATION, dtCurrentStamp, dtAccessStamp))
        {
            accessStamp = dtAccessStamp;
            currentStamp = dtCurrentStamp;
        }

        /// <summary>
        /// Reads the stamps under the same keys GetObjectData writes; the two sides must keep
        /// matching names for stored instances to deserialize.
        /// </summary>
        protected DatabaseAccessTimeViolationWarning(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            this.accessStamp = info.GetDateTime("AccessStamp");
            this.currentStamp = info.GetDateTime("CurrentStamp");
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo information, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("AccessStamp", this.accessStamp);
            information.AddValue("CurrentStamp", this.currentStamp);
        }

        private DateTime accessStamp;
        /// <summary>
        /// Znacznik czasu firmy w formacie systemowym
        /// </summary>
        public DateTime AccessStamp { get { return this.accessStamp; } }
        private DateTime currentStamp;
        /// <summary>
        /// Aktualny czas firmy w formacie systemowym
        /// </summary>
        public DateTime CurrentStamp { get { return this.currentStamp; } }
    }
    #endregion
}
