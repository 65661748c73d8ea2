/*
 * Exposes the tags of one owner from a shared cached tag repository and writes a chosen tag's
 * shortcut into a configurable column and table, for one record, for rows matching a filter, or
 * for a list of ids. Lookups filter _tagRepository by _owner, and a tag's visible name is
 * MarkerHelper.GetVisibleValue of its shortcut. Writes run as raw SQL through ExecuteSQL. Cleanup
 * events from the shared repository are re-raised only when they concern this owner.
 */
using Microsoft.SqlServer.Server;
using PrilaDex.App.Interfaces.BasUpdate;
using PrilaDex.Common.Business.Interfaces.Tags.DTO;
using PrilaDex.Common.Business.Interfaces.Tags.Repositories;
using PrilaDex.Common.Interfaces.CardIndex;
using PrilaDex.Common.Interfaces.Entities;
using PrilaDex.Common.Interfaces.Events;
using PrilaDex.Common.Tools;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace PrilaDex.Common.Business.Infrastructure.DAL.Repositories
{
    public class CommonTagsRepositoryBase<T> : ICardIndexTagRepository<T>
    {
        protected readonly ICachedTagsRepository _tagRepository;
        protected readonly IBasUpdateSubscription _basUpdate;
        /// <summary>
        /// _schema, _tableName and _column are spliced into SQL text inside square brackets, so
        /// they must be plain identifiers; _owner decides which tags this instance sees.
        /// </summary>
        protected string _owner;
        protected string _schema;
        protected string _tableName;
        protected string _column;

        public event TagsCleanupEventHandler CleanupRequested;

        public CommonTagsRepositoryBase(ICachedTagsRepository tagRepository, IBasUpdateSubscription basUpdate, string owner, string schema, string tableName, string column)
        {
            _tagRepository = tagRepository;
            _basUpdate = basUpdate;
            _owner = owner;
            _schema = schema;
            _tableName = tableName;
            _column = column;
            
            // Every instance subscribes to the shared repository, so a single cleanup event
            // reaches each instance and is filtered by its own owner in
            // TagRepository_CleanupRequested.
            tagRepository.CleanupRequested += TagRepository_CleanupRequested;
        }

        private void TagRepository_CleanupRequested(object sender, TagsCleanupEventArgs e)
        {
            if (e.Owner == _owner)
            {
                CleanupRequested?.Invoke(sender, e);
            }
        }

        public IEnumerable<CardIndexTag> GetAllTags() => _tagRepository.Get(_owner)
                                                                       .Select(x => MapToCardIndexTag(x));

        public IEnumerable<CardIndexTag> GetAvailableTags() => _tagRepository.Get(_owner, (x) => x.IsActive)
                                                                             .Select(x => MapToCardIndexTag(x));



        /// <summary>
        /// The tag is matched by its visible value; an unknown name yields an empty shortcut, which
        /// blanks the column rather than failing. Afterwards _basUpdate publishes an Update for
        /// _tableName and recordId.
        /// </summary>
        public void SetTag(int recordId, string newTag)
        {
            var shortcut = GetShortcut(newTag);

            var marker = new SqlParameter("@marker", SqlDbType.NVarChar)
            {
                Value = shortcut
            };

            var query = $@"UPDATE t SET t.[{_column}] = @marker FROM [{_schema}].[{_tableName}] t WHERE Id = {recordId}";

            ExecuteSQL(query, new[] { marker });

            _basUpdate.Publish(_tableName, recordId, OperationType.Update);
        }

        public void SetTags(string selectionFilter, string selectedTag)
        {
            var shortcut = GetShortcut(selectedTag);

            var marker = new SqlParameter("@marker", SqlDbType.NVarChar)
            {
                Value = shortcut
            };

            var columnEditSql = $"UPDATE t SET t.[{_column}] = @marker FROM [{_schema}].[{_tableName}] t";

            if (!string.IsNullOrEmpty(selectionFilter))
            {
                // The filter's ? placeholder becomes Id, e.g. "? IN (1,2)" turns into WHERE Id IN
                // (1,2). A null or empty filter updates every row, and unlike SetTag nothing is
                // published.
                columnEditSql += $" WHERE {selectionFilter.Replace("?", "Id")}";
            }

            ExecuteSQL(columnEditSql, new[] { marker });
        }

        public void SetTags(IEnumerable<int> iterator, string selectedTag)
        {
            var shortcut = GetShortcut(selectedTag);

            // A null or empty id list does nothing. Otherwise the ids travel as a Common.TableIds
            // table-valued parameter joined to the table, so all rows change in one statement with
            // no update published.
            if (iterator?.Any() == true)
            {
                var tableOfIds = iterator.Select(x => ToSqlDataRecord(x));

                var ids = new SqlParameter("@ids", SqlDbType.Structured)
                {
                    Value = tableOfIds,
                    TypeName = "Common.TableIds"
                };

                var marker = new SqlParameter("@marker", SqlDbType.NVarChar)
                {
                    Value = shortcut
                };

                string sql = $@"UPDATE [{_schema}].[{_tableName}]
                            SET [{_column}] = @marker
                            FROM [{_schema}].[{_tableName}] cp
                            JOIN @ids ids ON ids.Id = cp.Id";

                ExecuteSQL(sql, new [] { ids, marker });
            }
        }

        private SqlDataRecord ToSqlDataRecord(int id)
        {
            var sqlRow = new SqlDataRecord(new SqlMetaData("Id", SqlDbType.Int));
            sqlRow.SetInt32(0, id);
            return sqlRow;
        }

        private string GetShortcut(string selectedTag = "")
        {
            // With FirstOrDefault, when two tags share the same visible value, the first one
            // returned by the cache wins.
            return _tagRepository.Get(_owner).FirstOrDefault(t => ConvertTag(t) == selectedTag)?.Shortcut ?? string.Empty;
        }

        /// <summary>
        /// Always reports CursorBasedSp, whatever table this instance targets.
        /// </summary>
        public SetTagsMethod SetTagsMethodSelector() => SetTagsMethod.CursorBasedSp;

        private static CardIndexTag MapToCardIndexTag(Tag x) =>
            new CardIndexTag
            {
                Id = x.Id,
                Name = ConvertTag(x),
                IsActive= x.IsActive,
                Description= x.Name,
                Shortcut = x.Shortcut
            };

        /// <summary>
        /// Each call opens and disposes its own TradeDbContext, so separate calls do not share a
        /// transaction; derived classes can override this.
        /// </summary>
        protected virtual void ExecuteSQL(string command, object[] sqlParams = null)
        {
            using (var dbContext = new TradeDbContext())
            {
                if (sqlParams != null)
                {
                    dbContext.Database.ExecuteSqlCommand(command, sqlParams);
                }
                else
                {
                    dbContext.Database.ExecuteSqlCommand(command);
                }
            }
        }

        private static string ConvertTag(Tag arg) => MarkerHelper.GetVisibleValue(arg.Shortcut);
    }
}
