/*
 * Keeps a registry of SQL views and functions that depend on classification definitions, and
 * refreshes them when a definition changes. It waits for a session to open before subscribing to
 * definition changes, and Dispose removes that subscription in a scope of the recorded session. On
 * a change, every entry registered for the changed definition id is refreshed: views with
 * sp_refreshview, and other modules with sp_refreshsqlmodule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Common.Interfaces;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;

namespace PrilaDex.Common.SQL.DAL
{
    public class ClassificationsDependentSqlViewsRefresher : IClassificationsDependentSqlViewsRefresher
    {
        private string sessionId;
        private readonly List<SqlViewClassificationDefDependency> dependenciesList = new List<SqlViewClassificationDefDependency>();

        /// <summary>
        /// IsView chooses the refresh procedure and keeps view names apart from function names in
        /// the duplicate checks.
        /// </summary>
        private class SqlViewClassificationDefDependency
        {
            internal Guid ClassificationDefGuid { get; set; }
            internal string Name { get; set; }
            internal bool IsView { get; set; }
        }

        public ClassificationsDependentSqlViewsRefresher()
        {
            FCommonServer.SessionOpened += FCommonServer_SessionOpened;
        }

        private void FCommonServer_SessionOpened(object sender, SessionArgs e)
        {
            sessionId = e.SessionId;
            FClasifications.ChangedClasificationDef += FClassifications_ChangedClassificationDef;
        }

        private void FClassifications_ChangedClassificationDef(object sender, FClasifications.ChangedClasificationDefEventArgs e)
        {
            // ToList takes a snapshot, so the loop works on a fixed set of matches.
            var dependencies = dependenciesList.Where(c => c.ClassificationDefGuid == e.ClasificationDef.Id.GuidId).ToList();

            if (dependencies.Any())
            {
                using (var context = new UserDbContext(null, true))
                {
                    foreach (SqlViewClassificationDefDependency sqlViewClassificationDefDependency in dependencies)
                    {
                        // Each refresh has its own try block, so one failing object is printed to
                        // the console and the rest still run.
                        try
                        {
                            var sqlQuery = sqlViewClassificationDefDependency.IsView ?
                                "Execute sp_refreshview {0}"
                                : "Execute sp_refreshsqlmodule {0}";

                            context.Database.ExecuteSqlCommand(sqlQuery, sqlViewClassificationDefDependency.Name);
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine(ex);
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
                    using (new SessionScope(sessionId))
                    {
                        FClasifications.ChangedClasificationDef -= FClassifications_ChangedClassificationDef;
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

        /// <summary>
        /// Duplicates are matched by view name only, with a case-sensitive comparison. Registering
        /// the same view again for another definition id is ignored, so the first registration
        /// wins.
        /// </summary>
        public void RegisterSqlViewClassificationDefDependency(string viewName, Guid classificationDefGuid)
        {
            if (!dependenciesList.Where(x => x.IsView && String.Equals(x.Name, viewName)).Any())
            {
                dependenciesList.Add(new SqlViewClassificationDefDependency() { Name = viewName, ClassificationDefGuid = classificationDefGuid, IsView = true });
            }
        }

        /// <summary>
        /// Functions are checked separately from views, so the same name can be registered once as
        /// each.
        /// </summary>
        public void RegisterSqlFunctionClassificationDefDependency(string functionName, Guid classificationDefGuid)
        {
            if (!dependenciesList.Where(x => !x.IsView && string.Equals(x.Name, functionName)).Any())
            {
                dependenciesList.Add(new SqlViewClassificationDefDependency() { Name = functionName, ClassificationDefGuid = classificationDefGuid, IsView = false });
            }
        }
    }
}
