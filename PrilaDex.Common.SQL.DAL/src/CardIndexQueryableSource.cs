/*
 * Supplies a card-index grid with column descriptions, a queryable source and DataTable queries,
 * and sets them up lazily on first access. Initialize loads the grid description, appends
 * classification dimension columns when the features switch allows it, and lets subclasses adjust
 * the columns. It then may swap in the alternate table, configures the dynamic data repository,
 * and subscribes to record-classification events for up to two classification ids. Those events
 * are re-raised as DataChanged. Dispose releases the dynamic database context, unsubscribes the
 * same ids and clears the handlers. Subclasses hook in through PrepareColumnsDescriptions,
 * OnFilterStringChanged, SetParams and Parameters.
 */
using PrilaDex.App.Interfaces.DynamicDataAccess;
using PrilaDex.App.Interfaces.Repositories;
using PrilaDex.Common.Interfaces.CardIndex;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace PrilaDex.Common.SQL.DAL
{
    public class CardIndexQueryableSource<TBaseEntity> : ICardIndexQueryableSource<TBaseEntity>, IDisposable
    {
        protected readonly IDynamicDataRepository dynamicDataRepository;
        protected readonly IColumnDescriptionNavigator columnDescriptionNavigator;
        protected readonly ICardIndexFeaturesSwitch cardIndexFeaturesSwitch;
        private readonly Guid? classificationDefGuid;
        private readonly Guid? classificationGuid;
        private readonly Guid? classificationGuid2;
        private bool isInitialized;
        protected readonly string descriptionFileName;
        protected List<ColumnDescriptionDTO> columnsDescriptions;
        protected List<ColumnDescriptionDTO> dimensionsColumnDescriptions;
        /// <summary>
        /// Passed to the repository during Initialize, so a subclass must set it before any member
        /// that initializes is first used.
        /// </summary>
        protected object[] Parameters { get; set; }
        /// <summary>
        /// Created on the first Query access and then reused. Dispose disposes it.
        /// </summary>
        private IDynamicDbBase context;
        string filterString;
        protected GridDescriptionDTO gridDescription;

        public CardIndexQueryableSource(
            IDynamicDataRepository dynamicDataRepository, 
            IColumnDescriptionNavigator columnDescriptionNavigator, 
            ICardIndexFeaturesSwitch cardIndexFeaturesSwitch, 
            string descriptionFileName, 
            Guid? classificationDefGuid = null, 
            Guid? classificationGuid = null, 
            Guid? classificationGuid2 = null)
        {
            this.dynamicDataRepository = dynamicDataRepository;
            this.columnDescriptionNavigator = columnDescriptionNavigator;
            this.cardIndexFeaturesSwitch = cardIndexFeaturesSwitch;
            this.descriptionFileName = descriptionFileName;
            this.classificationDefGuid = classificationDefGuid;
            this.classificationGuid = classificationGuid;
            this.classificationGuid2 = classificationGuid2;
        }

        /// <summary>
        /// The flag is set before any work is done. Nested calls, such as the
        /// DimensionsColumnDescriptions getter used below, therefore return at once. A failure
        /// partway through is never retried.
        /// </summary>
        protected void Initialize()
        {
            if (isInitialized)
                return;
            isInitialized = true;

            gridDescription = columnDescriptionNavigator.GetDescription(descriptionFileName) ?? new GridDescriptionDTO();
            
            columnsDescriptions = new List<ColumnDescriptionDTO>(gridDescription.ColumnDescriptions);
            if (cardIndexFeaturesSwitch.AdditionalFieldsAvailable)
            {
                dimensionsColumnDescriptions = GetDimensionsColumnDescriptions(classificationDefGuid);
                // The property's own Initialize call returns immediately because of the flag, so
                // this adds the list assigned just above.
                columnsDescriptions.AddRange(DimensionsColumnDescriptions);
            }
            else
            {
                dimensionsColumnDescriptions = new List<ColumnDescriptionDTO>();
            }
            PrepareColumnsDescriptions();

            // Overwrites TableName on the cached description, so GridDescription reports the
            // alternate table from then on.
            if (cardIndexFeaturesSwitch.UseAlternativeView)
            {
                if (!string.IsNullOrEmpty(gridDescription.AlternateTableName))
                {
                    gridDescription.TableName = gridDescription.AlternateTableName;
                }
            }

            dynamicDataRepository.Initialize(gridDescription.TableName, gridDescription.ShemaName, Parameters, columnsDescriptions.ToArray(), typeof(TBaseEntity), null);

            // Empty or missing ids register nothing. Dispose applies the same test when
            // unregistering.
            if (classificationGuid != null && classificationGuid != System.Guid.Empty)
            {
                FClasifications.RegisterForRecordsClasified(new Lorvomex.Common.Defs.CIdentifier((System.Guid)classificationGuid), FClasifications_RecordsClasified);
            }
            if (classificationGuid2 != null && classificationGuid2 != System.Guid.Empty)
            {
                FClasifications.RegisterForRecordsClasified(new Lorvomex.Common.Defs.CIdentifier((System.Guid)classificationGuid2), FClasifications_RecordsClasified);
            }
        }

        public string DescriptionName { get { return descriptionFileName; } }
        
        /// <summary>
        /// Builds one column per active dimension. A missing definition id, an error result or a
        /// null list gives an empty list. Dimensions without a CLR type become string value
        /// columns. Typed ones use DimColumnName, make value types nullable, and format decimals as
        /// "N2".
        /// </summary>
        public static List<ColumnDescriptionDTO> GetDimensionsColumnDescriptions(Guid? classificationDefGuid)
        {
			var result = new List<ColumnDescriptionDTO>();

			if (classificationDefGuid != null)
			{
				List<IClasificationDimension> dimensions;
				if (!FClasifications.GetAllDimensions(new Lorvomex.Common.Defs.CIdentifier(classificationDefGuid.Value)
					, out dimensions)
						.Error && dimensions != null
					)
				{

					foreach (var dimension in dimensions)
					{
						if (dimension.DimActive)
						{
							if (dimension.DimCLRType == null)
							{
								result.Add(
									new ColumnDescriptionDTO()
									{
										FieldName = FClasifications.GetDimColumnValueName(dimension.Symbol),
										FieldType = GetColumnType(typeof(string)),
										FieldTypeName = GetColumnType(typeof(string)).AssemblyQualifiedName,
										HeaderText = dimension.Name,
										IsCustomField = true,
										IsVisible = true
									}
								);
							}
							else
							{
								result.Add(
									new ColumnDescriptionDTO()
									{
										FieldName = FClasifications.DimColumnName(dimension.Symbol),
										FieldType = GetColumnType(dimension.DimCLRType),
										FieldTypeName = GetColumnType(dimension.DimCLRType).AssemblyQualifiedName,
										HeaderText = dimension.Name,
										IsCustomField = true,
										IsVisible = true,
										FormatString = dimension.DimCLRType == typeof(decimal) ? "N2" : null
									}
									);
							}
						}
					}
				}
			}
            return result;
        }
        protected virtual void PrepareColumnsDescriptions()
        {
        }

        /// <summary>
        /// Example: int becomes Nullable&lt;int&gt;, while string and other reference types are
        /// returned unchanged.
        /// </summary>
        static Type GetColumnType(Type type)
        {
            if (type.IsValueType)
            {
                return typeof(Nullable<>).MakeGenericType(type);
            }

            return type;
        }

        /// <summary>
        /// Triggers Initialize and returns a copy of the list, so changes to the array do not reach
        /// the source.
        /// </summary>
        public IColumnDynamicPropertyData[] ColumnDescriptions
        {
            get
            {
                Initialize();
                if (columnsDescriptions==null)
                    throw new CardIndexQueryableSourceException("Brak pliku z opisem kolumn: '" + descriptionFileName + "'.");
                var r= columnsDescriptions.ToArray();
                return r;
            }
        }

        public GridDecorationDTO[] RowDecorations
        {
            get
            {
                // Goes through GridDescription, so reading decorations also initializes the
                // source.
                return GridDescription.RowDecorations;
            }
        }

        public List<ColumnDescriptionDTO> DimensionsColumnDescriptions
        {
            get
            {
                Initialize();
                return dimensionsColumnDescriptions;
            }
        }

		/// <summary>
		/// Returns null when no column list exists. Otherwise every call asks the same cached
		/// context for its queryable.
		/// </summary>
		public virtual IQueryable Query
		{
			get
			{
                Initialize();
                if (columnsDescriptions == null)
                    return null;
                
                if (context == null)
					context = dynamicDataRepository.GetDynamicDb();
				return context.GetIQuerable();
			}
		}

        /// <summary>
        /// Calls the repository directly without Initialize. The repository therefore needs an
        /// earlier access that initialized it.
        /// </summary>
        public DataTable GetDataTable(string[] columns, string where, string[] columnsToSort, bool[] columnsSortedDescending)
        {
            return this.dynamicDataRepository.GetDataTable(columns, where, columnsToSort, columnsSortedDescending);
        }

        public DataTable GetDataTable(string[] columns, string where, string[] columnsToSort, bool[] columnsSortedDescending, IEnumerable<DbParameter> queryParameters)
        {
            return this.dynamicDataRepository.GetDataTable(columns, where, columnsToSort, columnsSortedDescending, queryParameters);
        }

        public string FilterString
        {
            get
            {
                return filterString;
            }
            // The hook runs on every assignment, even when the value has not changed.
            set
            {
                filterString = value;
                OnFilterStringChanged();
            }
        }

        public GridDescriptionDTO GridDescription { get {
                Initialize();
                return gridDescription;
            } }

        public virtual void OnFilterStringChanged()
        {
        }

        public virtual void SetParams(IDictionary<string, object> dictParams)
        {
        }

        public event EventHandler<QueryableSourceDataChangedEventArgs> DataChanged;
        public event EventHandler<QueryableSourceQueryChangedEventArgs> QueryChanged;

        /// <summary>
        /// Forwards the classification event arguments as the extra payload of DataChanged.
        /// </summary>
        void FClasifications_RecordsClasified(object sender, FClasifications.RecordsClasifiedEventArgs args)
        {
            FireDataChanged(args);
        }

        protected void FireDataChanged()
        {
            DataChanged?.Invoke(this, new QueryableSourceDataChangedEventArgs());
        }

        protected void FireDataChanged(object extra)
        {
            DataChanged?.Invoke(this, new QueryableSourceDataChangedEventArgs(extra));
        }

        protected void FireQueryChanged()
        {
            QueryChanged?.Invoke(this, new QueryableSourceQueryChangedEventArgs());
        }

        protected void FireQueryChanged(object extra)
        {
            QueryChanged?.Invoke(this, new QueryableSourceQueryChangedEventArgs(extra));
        }

        #region IDisposable Support
        private bool disposedValue;

        /// <summary>
        /// Only the first call has any effect. Unregistering uses the same ids and handler as
        /// Initialize, and clearing both events drops all subscribers.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (context != null)
                    {
                        context.Dispose();
                    }
                    if (classificationGuid != null && classificationGuid != System.Guid.Empty)
                    {
                        FClasifications.UnRegisterForRecordsClasified(new Lorvomex.Common.Defs.CIdentifier((System.Guid)classificationGuid), FClasifications_RecordsClasified);
                    }
                    if (classificationGuid2 != null && classificationGuid2 != System.Guid.Empty)
                    {
                        FClasifications.UnRegisterForRecordsClasified(new Lorvomex.Common.Defs.CIdentifier((System.Guid)classificationGuid2), FClasifications_RecordsClasified);
                    }
                    
                    DataChanged = null;
                    QueryChanged = null;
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
