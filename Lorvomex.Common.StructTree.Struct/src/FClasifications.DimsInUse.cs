/*
 * Answers questions about classifications by building DAL requests from the typed
 * DataSetClasifications tables and reading the joined result back from the table named
 * LastJoinRead. IsDimInBusinessUse finds the classifications whose definitions include a
 * dimension, then asks _IsDimInBusinessUse, one classification at a time, whether any row holds a
 * value for that dimension. GetAllDimensions takes the application state lock and lets
 * _GetAllDimensions turn dimension definitions and their per-definition settings into sorted
 * CClasificationDimension objects. HasElement tests one element against a classification table.
 * _GetRecordsByDimsValues reads classification rows filtered by dimension values and element ids,
 * and _GetRecordsIdsByDimsValues turns those rows into identifiers. Errors and caught exceptions
 * are collected in the returned CResult rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

using Lorvomex.Common.Application;



namespace Lorvomex.Common.StructTree.Struct
{
	/// <summary>
	/// Zewnętrzna fasada dla klasyfikacji
	/// </summary>
	public static partial class FClasifications
	{
		#region ALFA Seisa: [26.172.1.1] ClasificationsMngmtPresLib [Is this dim in use?] 
		/// <summary>
		/// Sprawdza czy podany wymiar został użyty 
		/// dla przynajmniej jednego elementu we wszystkich klasyfikacjach 
		/// albo we wszystkich sklasyfikowaniach danego elementu we wszystkich klasyfikacjach.
		/// </summary>
		/// <param name="dimensionId">Id (int lub Guid) tabeli <see cref="IDimension"/> wymiaru.</param>
		/// <param name="clasDefID">Id klasyfikowanej tabeli (<see cref="CClasificationDef.Id"/>).</param>
		/// <param name="inUse">Wskaźnik wymiaru użytego.</param>
		/// <returns>Rezultat operacji. Zawiera (opcjonalnie) komunikat błędu.</returns>
		public static IResult IsDimInBusinessUse(IIdentifier dimensionId, IIdentifier clasDefID, out bool inUse)
		{
			// inUse is cleared first, so every early return reports false unless a classification
			// has proved that the dimension is in use.
			inUse = false;
			// Only dimensionId is validated; clasDefID may be null or empty, and the search then
			// covers classifications of every definition that contains the dimension.
			CResult retVal = EVRIVIKParamsValidator.Validate("Sprawdzenie użycia wymiaru w sklasyfikowaniu jakiegokolwiek obiektu", 
					new CParamValidator("dimensionId", dimensionId, !CIdentifier.IsNullOrEmpty(dimensionId)));
			if (!retVal) return retVal;
			// Initialize runs only after the parameters pass; its result is merged into retVal and
			// stops the method on failure.
			retVal.Check(Initialize());
			if (!retVal.Success) return retVal;

			try
			{
				DataSetClasifications DSC = new DataSetClasifications();
				DataSetClasifications.ClasificationDimsDataTable dims = DSC.ClasificationDims;
				DataSetClasifications.DimensionsDataTable dimDefs = DSC.Dimensions;
				DataSetClasifications.ClasificationsDefDataTable clasDef = DSC.ClasificationsDef;
				DataSetClasifications.ClasificationsDataTable clasifications = DSC.Clasifications;

				// Only the Clasifications columns are requested, so the joined rows have the shape
				// of that typed table and can be merged into it below.
				List<IResultColumn> resCols = CDALRequest.GetResCols(clasifications);

				// The joins lead from the dimension definition to its ClasificationDims link rows,
				// then to the classification definition, and then to the classifications built on
				// that definition.
				IJoinCriteria[] joinCriteria = new IJoinCriteria[]
                {
                    new CJoinCriteria(dimDefs.IdColumn, dims.DimensionsIdColumn, SSJoinType.LeftInner),
                    new CJoinCriteria(dims.ClasificationsDefIdColumn, clasDef.IdColumn, SSJoinType.LeftInner),
                    new CJoinCriteria(clasDef.IdColumn, clasifications.ClasificationsDefIdColumn, SSJoinType.LeftInner)
                };

				List<ICondition> whereConditions = new List<ICondition>();

				// The dimension filter gets both the Id and the Guid column of Dimensions,
				// matching the int-or-Guid identifier accepted for dimensionId.
				whereConditions.Add(DALMaker.MakeIdentifierCondition(dimensionId, dimDefs.IdColumn, dimDefs.GuidColumn));
				// This optional filter narrows the scan to classifications of one definition.
				if (!CIdentifier.IsNullOrEmpty(clasDefID))
				{
					whereConditions.Add(DALMaker.MakeIdentifierCondition(clasDefID, clasDef.IdColumn, clasDef.GuidColumn));
				}
                
                IDALResult DALRes = DALFExec.ExecuteCmd(new CDALRequest(null, null, resCols, joinCriteria, whereConditions, null, null, null, ResultSetModifiers.None));
				if (!retVal.Check(DALRes) ) return retVal;

				// Merging into the typed table lets the loop read Id and Guid through typed
				// ClasificationsRow properties.
				clasifications.Merge(DALRes.ResultDataSet.Tables["LastJoinRead"]);
				foreach (DataSetClasifications.ClasificationsRow classification in clasifications)
				{
					// Classifications are checked in turn. An error from one check ends the loop
					// with that error, and the first classification that reports use ends it with
					// inUse true; if none does, inUse keeps the false from the last check.
					if (retVal.Check(_IsDimInBusinessUse(dimensionId, new CIdentifier(classification.Id, classification.Guid), out inUse)).Error) 
					{
						return retVal;
					}
					else if (inUse) 
					{
						return retVal;
					}
				}
			}
			catch (Exception ex)
			{
				// An exception is recorded in the result, and inUse keeps whatever value it had
				// last.
				retVal.Add(ex);
			}
			return retVal;
		}

		/// <summary>
		/// Checks one classification by reading at most one row of its table in which the
		/// dimension's column is not null.
		/// </summary>
		private static IResult _IsDimInBusinessUse(IIdentifier dimensionId, IIdentifier classificationId, out bool inUse)
		{
			inUse = false;
			CResult retVal = EVRIVIKParamsValidator.Validate("Sprawdzenie użycia wymiaru w sklasyfikowaniu jakiegokolwiek obiektu w danej klasyfikacji",
					new CParamValidator("dimensionId", dimensionId, !CIdentifier.IsNullOrEmpty(dimensionId)),
					new CParamValidator("classificationId", classificationId, !CIdentifier.IsNullOrEmpty(classificationId)));
			if (!retVal) return retVal;

			try
			{
				IClasification classification;
				// The identifier is resolved to the classification, whose Id then selects its
				// table.
				if (!retVal.Check(_GetClasification(classificationId, out classification))) return retVal;

				DataTable table;
				if (!retVal.Check(_GetClasificationTableWithCheck(classification.Id, out table))) return retVal;
				// A successful lookup that yields no table leaves nothing to check, so the
				// dimension counts as unused there.
				if (table == null) return retVal;
				// Clone copies the columns without the rows, so the request fills an empty table
				// and the count below reflects only the rows it read.
				table = table.Clone();

				List<ICondition> whereConditions = new List<ICondition>();

				String dimKName;
				// The dimension's symbol goes through DimColumnName, so the column checked is the
				// one named after that symbol.
				retVal.Check( _GetDimSymbol(dimensionId, out dimKName) );  // znajduję symbol  wymiaru
				String dimColName = DimColumnName(dimKName);

                // A row counts as use when the dimension column holds any value at all, that is,
                // when it is not null.
                CCondition includeCondition = new CCondition(table.Columns[dimColName], SSOperationType.NotEqual, null);

                // Existence is all that matters, so RowsToRetrieve = 1 stops the read after the
                // first match.
                IDALResult DALRes = DALFExec.ExecuteCmd(new CDALRequest(table, new ICondition[] { includeCondition }) { RowsToRetrieve = 1 });
				if (!retVal.Check(DALRes)) return retVal;
				// The cloned table now holds 0 or 1 rows, which becomes the flag.
				inUse = table.Rows.Count > 0;
			}
			catch (Exception ex)
			{
				retVal.Add(ex);
			}
			return retVal;
		}
		#endregion Seism.172

		#region Sekcja ALFA seisy w klasyfikacji dbającej o wymiary 

		#region Seism.177
		/// <summary>
		/// Pobiera listę zdefiniowanych wymiarów danej definicji klasyfikacji
		/// </summary>
		/// <param name="clasificationDefId">Identyfikator definicji klasyfikacji</param>
		/// <param name="dimensions">Lista wymiarów do pobrania</param>
		/// <returns>Rezultat operacji. Zawiera (opcjonalnie) komunikat błędu.</returns>
		public static IResult GetAllDimensions(IIdentifier clasificationDefId, out List<IClasificationDimension> dimensions)
		{
			// The list is created before validation, so callers get an empty list rather than null
			// on any failure.
			dimensions = new List<IClasificationDimension>();

			// No parameter is checked here; the identifier is validated inside _GetAllDimensions.
			CResult retVal = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetAllDimensions);
			retVal.Check(Initialize());
			if (!retVal.Success) return retVal;

			try
			{
				// The state lock is held for the whole read and is released by the using block,
				// even when an exception is thrown.
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					retVal.Check(_GetAllDimensions(clasificationDefId, out dimensions));
				}
			}
			catch (Exception ex)
			{
				retVal.Add(ex);
			}
			return retVal;
		}

		private static IResult _GetAllDimensions(IIdentifier clasificationDefId, out List<IClasificationDimension> dimensions)
		{
			dimensions = new List<IClasificationDimension>();
			CResult retVal = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetAllDimensions,
				new CParamValidator("clasificationDefId", clasificationDefId, !CIdentifier.IsNullOrEmpty(clasificationDefId)));
			if (!retVal) return retVal;

			try
			{
                DataSetClasifications dset = new DataSetClasifications();
				DataSetClasifications.ClasificationDimsDataTable dims = dset.ClasificationDims;
				DataSetClasifications.DimensionsDataTable dimDefs = dset.Dimensions;
				DataSetClasifications.ClasificationsDefDataTable clasDef = dset.ClasificationsDef;
                DataSetClasifications.ElementKindsDataTable kinds = dset.ElementKinds; 

				// Each value gets an alias (dim_ for Dimensions, cdim_ for ClasificationDims), and
				// the loop reads the values back from the joined row by these names.
				List<IResultColumn> resCols = new List<IResultColumn>(
					new IResultColumn[]
					{
						new CResultColumn(dimDefs.IdColumn, "dim_Id"),
						new CResultColumn(dimDefs.GuidColumn, "dim_Guid"),
						new CResultColumn(dimDefs.DimCLRTypeColumn, "dim_DimCLRType"),
						new CResultColumn(dimDefs.ElementKindGuidColumn, "dim_ElementKindGuid"),
						new CResultColumn(dimDefs.NameColumn, "dim_Name"),
						new CResultColumn(dimDefs.SymbolColumn, "dim_Symbol"),
						new CResultColumn(dims.DimOrderColumn, "cdim_DimOrder"),
						new CResultColumn(dims.DimActiveColumn, "cdim_DimActive"),
						new CResultColumn(dims.DefaultValueColumn, "cdim_DefaultValue"),
					});

                //dodaję kolumny dostępne od wersji 14.0 bazy danych (zgodność wstecz przy upgradzie)
                if (!DatabaseUpgradingScope.Upgrading || DatabaseUpgradingScope.ModulesUpgradeParams == null || DatabaseUpgradingScope.ModulesUpgradeParams.TargetSystemVersion >= new Version(14, 0))
                {
                    // These columns are added when no upgrade is running, when no upgrade
                    // parameters are set, or when the target version is 14.0 or later. Otherwise
                    // they are left out, which is why the loop checks Columns.Contains before
                    // reading them.
                    resCols.AddRange(
                        new IResultColumn[]
                        {
                            new CResultColumn(dims.DimOrderBIColumn, "cdim_DimOrderBIColumn"),
                            new CResultColumn(dims.DimVisibleColumn, "cdim_DimVisible"),
                        });
                }

                // The joins lead from the definition to its link rows and on to the dimension
                // definitions, giving one row for each dimension assigned to the definition.
                IJoinCriteria[] joinCriteria = new IJoinCriteria[]
                {
                    new CJoinCriteria(clasDef.IdColumn, dims.ClasificationsDefIdColumn, SSJoinType.LeftInner),
                    new CJoinCriteria(dims.DimensionsIdColumn, dimDefs.IdColumn, SSJoinType.LeftInner),
                };

				ICondition[] whereConditions = new ICondition[]
				{
					DALMaker.MakeIdentifierCondition(clasificationDefId, clasDef.IdColumn, clasDef.GuidColumn)
				};
                
                IDALResult DALRes = DALFExec.ExecuteCmd(new CDALRequest(null, null, resCols, joinCriteria, whereConditions, null, null, null, ResultSetModifiers.None));
				if (!retVal.Check(DALRes)) return retVal;

				// Each joined row becomes one CClasificationDimension that wraps a freshly built
				// CDimension.
				foreach (DataRow dRow in DALRes.ResultDataSet.Tables["LastJoinRead"].Rows)
				{
					// The Id, Guid, Name, Symbol and CLR type values are cast directly. A DBNull
					// in any of them throws, the catch records it, and the list keeps only the
					// dimensions built before that row.
					Int32 dim_Id = (Int32)dRow["dim_Id"];
					System.Guid dim_Guid = (System.Guid)dRow["dim_Guid"];
					
                    CDimension dim = new CDimension();
					dim.Id = new CIdentifier(dim_Id, dim_Guid);
					dim.Name = (String)dRow["dim_Name"];
					dim.Symbol = (String)dRow["dim_Symbol"];
                    // A null element kind stays null; otherwise only its Guid is kept as the
                    // identifier.
                    if (dRow.IsNull("dim_ElementKindGuid"))
                        dim.ElementKind = null;
                    else
                        dim.ElementKind = new CIdentifier((Guid)dRow["dim_ElementKindGuid"]);

					String dCLRType = (String)dRow["dim_DimCLRType"];
					// Type.GetType returns null for a name it cannot resolve, so DimCLRType may
					// end up null.
					Type dType = System.Type.GetType(dCLRType);
					dim.DimCLRType = dType;
					// No attributes are loaded here, so each dimension gets an empty attribute
					// array.
					dim.DimAttributes = new IDimAttribute[] { };

					CClasificationDimension cdim = new CClasificationDimension(dim);

					// These are the values used when a link column is null: order 0, active,
					// visible and no default value.
					Int32 cdim_DimOrder = 0;
					bool cdim_DimActive = true;
					Object cdim_DefaultValue = null;
					bool cdim_DimVisible = true;

					if (!dRow.IsNull("cdim_DimOrder"))
						cdim_DimOrder = (Int32)dRow["cdim_DimOrder"];
					if (!dRow.IsNull("cdim_DimActive"))
						cdim_DimActive = (Boolean)dRow["cdim_DimActive"];
					// cdim_DimVisible is missing from the result when an upgrade targets a version
					// below 14.0, so the column's presence is checked before its value.
					if (dRow.Table.Columns.Contains("cdim_DimVisible") && !dRow.IsNull("cdim_DimVisible"))
						cdim_DimVisible = (Boolean)dRow["cdim_DimVisible"];

					if (!dRow.IsNull("cdim_DefaultValue"))
					{
						// A blank stored type falls back to a Guid type name. For example, "  "
						// trims to "", and the default value is then decoded as a Guid.
						String effType = dCLRType; // czasami DB zwraca pusty typ wymiaru
						if (effType.Trim() == "") effType = "System.Guid, mscorlib";

						Object coded;
						Object dflt;
						coded = dRow["cdim_DefaultValue"];
						// A decoding error ends the method at once, and the caller gets only the
						// dimensions added so far.
						retVal.Check(_CoderUtil.FromStringDecode((String)coded, effType, out dflt));
						if (retVal.Error) return retVal;
						cdim_DefaultValue = dflt;
					}

                    // DimOrderBI is read as a Byte and is set only when the column exists and is
                    // not null.
                    if (dRow.Table.Columns.Contains("cdim_DimOrderBIColumn") && !dRow.IsNull("cdim_DimOrderBIColumn"))
                    {
                        cdim.DimOrderBI = (Byte)dRow["cdim_DimOrderBIColumn"];
                    }

					cdim.DimOrder = cdim_DimOrder;
					cdim.DimActive = cdim_DimActive;
					cdim.DefaultValue = cdim_DefaultValue;
					cdim.DimVisible = cdim_DimVisible;

					dimensions.Add(cdim);
				}
				// The list is sorted once, after every row has been added, using DimOrderComparer.
				dimensions.Sort(new DimOrderComparer());
			}
			catch (Exception ex)
			{
				retVal.Add(ex);
			}

			return retVal;
		}
		#endregion Seism.177
		#endregion Sekcja ALFA seisy w klasyfikacji dbającej o wymiary 

		#region Metody pomocnicze (elementów)

		#region Seism.170
		/// <summary>
		/// Sprawdza czy dany element istnieje w klasyfikacji
		/// </summary>
		/// <param name="clasificationId">Identyfikator klasyfikacji, w której dany element chcemy sprawdzić</param> 
		/// <param name="elementId">Identyfikator elementu do sprawdzenia</param> 
		/// <param name="hasElement">Informacja czy dany element jest w klasyfikacji</param> 
		/// <returns>Rezultat operacji. Zawiera (opcjonalnie) komunikat błędu.</returns>
		public static IResult HasElement(IIdentifier clasificationId, IIdentifier elementId, out Boolean hasElement)
		{
			// hasElement is cleared first, so failures and empty reads both report false.
			hasElement = false;
			CResult retVal = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationHasElement,
				new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)),
				new CParamValidator("elementId", elementId, !CIdentifier.IsNullOrEmpty(elementId)));
			
			// A failed validation short-circuits the condition, so Initialize does not run.
			if (!retVal || !retVal.Check(Initialize())) return retVal;

			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IClasification clas;
					if (!retVal.Check(_GetClasification(clasificationId, out clas))) return retVal;
					DataTable dtClas;
					if (!retVal.Check(_GetClasificationTableWithCheck(clas.Id, out dtClas))) return retVal;

					DataTable dtSchema = null;
					if (!retVal.Add(_GetClasifiedTableWithCheck(clas, out dtSchema))) return retVal;
					// Only the structure of the classified table is needed, for its columns in the
					// join and the conditions, so a row-less clone is used.
					dtSchema = dtSchema.Clone();
					DataColumn dcClaElementIdC = dtClas.Columns[ClasificationElementIdColumnName_];
					// FKColumn supplies the classified table's column that the classification's
					// element column joins to.
					DataColumn dtFK = FKColumn(new CClasification(clas), dtSchema);

					CDALRequest DALReq;
                    // With int foreign keys the element is matched by IntId on the
                    // classification's element column, or, when it carries no IntId, by its Guid
                    // on the clasified table's global identifier column; otherwise
                    // MakeIdentifierCondition matches it by the clasified table's primary key or
                    // the element column.
                    if (clas.UseIntFK)
                    {
                        // For example, an elementId with IntId 5 filters the element column for 5,
                        // while an IntId of 0 or less filters the global identifier column for its
                        // Guid.
                        DALReq = new CDALRequest(null, null, new IResultColumn[] { new CResultColumn(dcClaElementIdC) },
                            new IJoinCriteria[] { new CJoinCriteria(dcClaElementIdC, dtFK, SSJoinType.LeftInner) },
                            new ICondition[] { elementId.IntId > 0 ? new CCondition(dcClaElementIdC, SSOperationType.Equal, elementId.IntId) : new CCondition(dtSchema.Columns[GuidColName(dtSchema)], SSOperationType.Equal, elementId.GuidId) }, null, null, null, ResultSetModifiers.Distinct);
                    }
                    else
                    {
                        DALReq = new CDALRequest(null, null, new IResultColumn[] { new CResultColumn(dcClaElementIdC) },
                            new IJoinCriteria[] { new CJoinCriteria(dcClaElementIdC, dtFK, SSJoinType.LeftInner) },
                            new ICondition[] { DALMaker.MakeIdentifierCondition(elementId, dtSchema.PrimaryKey[0], dcClaElementIdC) }, null, null, null, ResultSetModifiers.Distinct);
                    }
					// One row is enough to prove that the element exists, so the read stops after
					// it.
					DALReq.RowsToRetrieve = 1;
                    IDALResult DALRes = DALFExec.ExecuteCmd(DALReq);
					if (!retVal.Check(DALRes)) return retVal;
					// A result with no reader has no rows to inspect, and hasElement stays false.
					if (DALRes.DataReader == null) return retVal;
					// Any row read sets the flag, and the using block disposes of the reader
					// afterwards.
					using (DALRes.DataReader)
						while (DALRes.DataReader.Read())
							hasElement = true;
				}
			}
			catch (Exception ex)
			{
				retVal.Add(ex);
			}

			return retVal;
		}
		#endregion Seism.170
		


		/// <summary>
		/// Runs _GetRecordsByDimsValues and turns the element column of each returned row into an
		/// identifier.
		/// </summary>
		private static IResult _GetRecordsIdsByDimsValues(IIdentifier clasificationId, ICollection<IIdentifier> requiredRecordsIds, Dictionary<IIdentifier, Object> dimsValues, out List<IIdentifier> recordsIds)
		{
			recordsIds = new List<IIdentifier>();

			//ważne warunki brzegowe
			CResult retVal = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements,
				new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
			if (!retVal.Success) return retVal;

			try
			{
				DataTable clasDT;
				retVal.Add( _GetRecordsByDimsValues(clasificationId, requiredRecordsIds, dimsValues, out clasDT) );
				// When the read fails, the list stays empty and only the errors are returned.
				if (retVal.Success)
				{
					// An int value becomes an identifier with Guid.Empty, and any other value is
					// cast to Guid. A value of another type throws, and the catch records it.
					for(int i =0;i<clasDT.Rows.Count;i++ )
						recordsIds.Add(clasDT.Rows[i][ClasificationElementIdColumnName_] is int ? new CIdentifier((int)clasDT.Rows[i][ClasificationElementIdColumnName_], Guid.Empty) : new CIdentifier((Guid)( clasDT.Rows[i][ClasificationElementIdColumnName_])));
				}
			}
			catch (Exception ex)
			{
				retVal.Add(ex);
			}
			return retVal;
		}
		
		/// <summary>
		/// Reads the classification rows that match the given dimension values and, when any are
		/// given, the listed element ids. The read joins the classification table to the classified
		/// table, and registered handlers may change the request before it runs.
		/// </summary>
		private static IResult _GetRecordsByDimsValues(IIdentifier clasificationId, ICollection<IIdentifier> requiredRecordsIds, Dictionary<IIdentifier, Object> dimsValues, out DataTable table)
		{
			table = null;
			//ważne warunki brzegowe
			CResult retVal = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements,
				new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
			if (!retVal.Success) return retVal;

			try
			{
				IClasification clas;
				if (!retVal.Check(_GetClasification(clasificationId, out clas))) return retVal;
				DataTable dtClas;
				if (!retVal.Check(_GetClasificationTableWithCheck(clas.Id, out dtClas))) return retVal;
                
                DataTable dtSchema = null;
				if (!retVal.Add(_GetClasifiedTableWithCheck(clas, out dtSchema))) return retVal;
				dtSchema = dtSchema.Clone();
				List<ICondition> whereConditions = new List<ICondition>();

				// A null dimsValues adds no dimension filter.
				if (dimsValues != null)
					foreach (KeyValuePair<IIdentifier, Object> pair in dimsValues) 
					{
						String dimKName;
						retVal.Check(_GetDimSymbol(pair.Key, out dimKName));  // znajduję symbol wymiaru
						String dimColName = DimColumnName(dimKName);
						// A dimension with no column in this classification's table is skipped
						// without error, so it does not narrow the result.
						if (dtClas.Columns[dimColName] != null)
						{
                            // Ograniczenie do wartości NULL, NonEmptyEqualTo
                            // Przekazywany parametr musi być wtedy ustawiony na NULL
                            if (pair.Value == null)
                            {
                                // A null value asks for rows in which the dimension column is
                                // null.
                                whereConditions.Add(new CCondition(dtClas.Columns[dimColName], SSOperationType.Equal, null));
                            }
                            else
                            {
                                // A non-null value is passed through the two-argument CCondition
                                // constructor.
                                whereConditions.Add(new CCondition(dtClas.Columns[dimColName], pair.Value));
                            }
						}
					}
				DataColumn recIdDataColumn = dtClas.Columns[ClasificationElementIdColumnName_];
				DataColumn recIdDataColumnSchema = FKColumn(clas, dtSchema);

				// A null or empty id set adds no id filter, so every row that matches the
				// dimension filters is returned.
				if (requiredRecordsIds != null && requiredRecordsIds.Count > 0)
				{
      List<int> lst = new List<int>();
      List<Guid> lst2 = new List<Guid>();
      // The ids are split into an int list and a Guid list. For example, with int keys, IntId 7
      // goes to lst and IntId -3 sends that id's Guid to lst2; with Guid keys, the split follows
      // the Global flag in Kind.
      if (clas.UseIntFK)
      {
        foreach (IIdentifier id in requiredRecordsIds)
        {
          if (id.IntId > 0) lst.Add(id.IntId);
          else lst2.Add(id.GuidId);
        }
      }
      else
      {
        foreach (IIdentifier id in requiredRecordsIds)
        {
          if ((id.Kind & IdentifierKind.Global) == IdentifierKind.Global) lst2.Add(id.GuidId);
          else lst.Add(id.IntId);
        }
      }
      
      // Every condition inside the block carries SSLogic.Or, so a record that matches any listed
      // id qualifies, and the block is added as one where condition.
      CCondition conditionBlock = new CCondition();
      if (clas.UseIntFK)
      {
        if (lst2.Count > 0)
        {
          String pkG = String.Empty;
          DALExtendedPropAttribute[] props = null;
          // The name of the global identifier column is taken from the first
          // DALExtendedPropAttribute on the classified table's type, if there is one.
          props = dtSchema.GetType().GetCustomAttributes(typeof(DALExtendedPropAttribute), true) as DALExtendedPropAttribute[];
          if (props != null && props.Length != 0)
          {
            pkG = props[0].GlobalIdentifierColumn;
          }
          if (pkG != String.Empty && dtSchema.Columns.Contains(pkG))
          {
            conditionBlock.Conditions.Add(new CCondition(SSLogic.Or, dtSchema.Columns[pkG], SSOperationType.In, lst2));
          }
          else
          {
            // Without such a column the Guid-only ids cannot be resolved, so the method fails with
            // an argument exception before any query runs.
            retVal.Add(new ClasificationArgumentException("Klasyfikacja używa relacji na kolumnach typu int. Tabela klasyfikowana nie posiada kolumny z globalnym identyfikatorem. W tych warunkach nie można jednoznacznie określić klasyfikowanych rekordów na podstawie argumentów IIdentifier z ujemnymi wartościami IntId."));
            return retVal;
          }
        }
        // One int id is matched with Equal, and several are matched with In on the foreign key
        // column.
        if (lst.Count == 1) conditionBlock.Conditions.Add(new CCondition(SSLogic.Or, recIdDataColumnSchema, SSOperationType.Equal, lst[0]));
        else if (lst.Count > 0) conditionBlock.Conditions.Add(new CCondition(SSLogic.Or, recIdDataColumnSchema, SSOperationType.In, lst));
      }
      else
      {
        // With Guid keys, the Guid ids are matched directly on the foreign key column, with Equal
        // for one id and In for several.
        if (lst2.Count == 1) conditionBlock.Conditions.Add(new CCondition(SSLogic.Or, recIdDataColumnSchema, SSOperationType.Equal, lst2[0]));
        else if (lst2.Count > 0) conditionBlock.Conditions.Add(new CCondition(SSLogic.Or, recIdDataColumnSchema, SSOperationType.In, lst2));

        if (lst.Count > 0)
        {
          // Int ids are resolved only through a primary key made of a single int column; any other
          // key shape fails with an argument exception.
          if (dtSchema.PrimaryKey != null && dtSchema.PrimaryKey.Length == 1 && dtSchema.PrimaryKey[0].DataType == typeof(int))
          {
            conditionBlock.Conditions.Add(new CCondition(SSLogic.Or, dtSchema.PrimaryKey[0], SSOperationType.In, lst));
          }
          else
          {
            retVal.Add(new ClasificationArgumentException("Klasyfikacja używa relacji na kolumnach typu Guid. Tabela klasyfikowana nie posiada w kluczu głównym pojedynczej kolumny typu int. W tych warunkach nie można jednoznacznie określić klasyfikowanych rekordów na podstawie argumentów IIdentifier z pustymi wartościami GuidId."));
            return retVal;
          }
        }
      }
      // The block is added only when it holds conditions, so an empty Or group never reaches the
      // query.
      if (conditionBlock.Conditions.Count > 0)
					whereConditions.Add(conditionBlock);
				}
				IJoinCriteria[] joinCriteria = new IJoinCriteria[]
                {
                    new CJoinCriteria(recIdDataColumn, recIdDataColumnSchema, SSJoinType.LeftInner)
                };
                                
				// All columns of the classification table are requested, and the join restricts
				// the rows to those with a matching classified record.
				CDALRequest DALReq = new CDALRequest(null, null, CDALRequest.GetResCols(dtClas), joinCriteria, whereConditions, null, null, null, ResultSetModifiers.None);

				//rozszerzenie zapytania przez zarejestrowane handlery
				GetElementsHandler hdl = null;
				// The handlers are looked up by the clasificationId passed in; the handler may
				// replace the request through ref, and its result is merged.
				if (SessionData.GetElementsHandlers.TryGetValue(clasificationId, out hdl))
					retVal.Add(hdl(ref DALReq));

                IDALResult DALRes = DALFExec.ExecuteCmd(DALReq);
				if (!retVal.Check(DALRes)) return retVal;
				// The result is given the classification table's name and then merged with dtClas,
				// with AddWithKey bringing over dtClas's schema, including its primary key, where
				// the result lacks it.
				table = DALRes.ResultDataSet.Tables["LastJoinRead"];
				table.TableName = dtClas.TableName;
				table.Merge(dtClas, true, MissingSchemaAction.AddWithKey);
			}
			catch (Exception ex)
			{
				retVal.Add(ex);
			}

			return retVal;
		}
		#endregion Metody pomocnicze (elementów)
	}

}
