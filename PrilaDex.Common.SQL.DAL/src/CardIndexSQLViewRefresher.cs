/*
 * Refreshes the SQL Server views behind one card-index grid when the classification definition
 * they depend on changes. The constructor subscribes to session opening; the handler records the
 * session id and only then subscribes to definition changes. Init must supply the description file
 * and definition id before a change arrives. On a matching change, it runs sp_refreshview for the
 * main view, its numbered variants and, when set, the alternate views. Dispose removes the change
 * subscription inside a scope of the recorded session.
 */
using PrilaDex.App.Interfaces.DynamicDataAccess;
using PrilaDex.App.Interfaces.Repositories;
using System;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace PrilaDex.Common.SQL.DAL
{
    public class CardIndexSQLViewRefresher : IDisposable
    {
        private IColumnDescriptionNavigator columnDescriptionNavigator;
        private Guid classificationDefGuid;
        private string descriptionFileName;
        private string sessionId;
        private int extraViewsCount;

        private GridDescriptionDTO _gridDescription;
        /// <summary>
        /// Loaded from the navigator on first use and cached. A null result is fetched again on the
        /// next access.
        /// </summary>
        GridDescriptionDTO GridDescription
        {
            get
            {
                if (_gridDescription == null)
                {
                    _gridDescription = columnDescriptionNavigator.GetDescription(descriptionFileName);
                }
                return _gridDescription;
            }
        }

        public CardIndexSQLViewRefresher(IColumnDescriptionNavigator columnDescriptionNavigator)
        {
            this.columnDescriptionNavigator = columnDescriptionNavigator;
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
        }

        /// <summary>
        /// Keeps the id of the most recently opened session for use in Dispose.
        /// </summary>
        private void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            sessionId = e.SessionId;
            FClasifications.ChangedClasificationDef += FClasifications_ChangedClasificationDef;
        }

        public void Init(string descriptionFileName, Guid classificationDefGuid, int extraViewsCount = 0)
        {
            this.classificationDefGuid = classificationDefGuid;
            this.descriptionFileName = descriptionFileName;
            // A negative count is treated as its absolute value.
            this.extraViewsCount = Math.Abs(extraViewsCount);
        }

        private void FClasifications_ChangedClasificationDef(object sender, FClasifications.ChangedClasificationDefEventArgs e)
        {
            if (e.ClasificationDef.Id.GuidId == this.classificationDefGuid)
            {
                using (var context = new UserDbContext(null, true))
                {
                    // The loop runs extraViewsCount + 1 times. Example: TableName "V" with a count
                    // of 2 refreshes V, V2 and V3; there is no "V1", because the suffix is i + 1.
                    for (int i = 0; i <= extraViewsCount; i++)
                    {
                        var tableName = GridDescription.TableName;
                        if (i > 0)
                        {
                            tableName += (i + 1).ToString();
                        }

                        string sqlViewName = string.Format("[{0}].[{1}]", GridDescription.ShemaName, tableName);
                        // The {0} placeholder is sent as a SQL parameter, not spliced into the
                        // command text.
                        context.Database.ExecuteSqlCommand("Execute sp_refreshview {0}", sqlViewName);

                        if (!string.IsNullOrEmpty(GridDescription.AlternateTableName))
                        {
                            var altTableName = GridDescription.AlternateTableName;
                            if (i > 0)
                            {
                                altTableName += (i + 1).ToString();
                            }
                            string alternativeSqlViewName = string.Format("[{0}].[{1}]", GridDescription.ShemaName, altTableName);
                            context.Database.ExecuteSqlCommand("Execute sp_refreshview {0}", alternativeSqlViewName);
                        }
                    }
                }
            }
        }

        #region IDisposable Support
        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The handler is removed inside a SessionScope built from the recorded session
                    // id.
                    using (new SessionScope(sessionId))
                    {
                        FClasifications.ChangedClasificationDef -= FClasifications_ChangedClasificationDef;
                    }
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}
