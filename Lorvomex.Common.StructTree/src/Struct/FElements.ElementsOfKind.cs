/*
 * Serves element queries and checks by element kind: handler registration, reading a kind's
 * elements as a list or typed table, shortcut lookup and uniqueness validation, and creation of
 * new elements with their kind's inherited attributes. Most public methods follow one sequence:
 * validate parameters, run Initialize(), take the application state lock when a firm is logged on,
 * call the data layer, then return a CResult. Failures and caught exceptions are added to that
 * result, and each step checks it before going on. The handler registry lives in session data and
 * is changed only under a lock on the dictionary itself.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
	public static partial class FElements
	{
		public static IResult RegisterAllElementsOfKindWithBase(IIdentifier elementKindId, AllElementsOfKindWithBaseHandler handler)
		{
			// If either parameter fails validation, the result is returned as it is and the
			// registry is not touched.
			CResult cResult = EVRIVIKParamsValidator.Validate(Resources.ElementRegisterForChanges, new CParamValidator("elementKindId", elementKindId), new CParamValidator("handler", handler));
			if (!cResult.Success)
			{
				return cResult;
			}
			try
			{
				// The lock object is the dictionary reached through m_SessionData, so
				// registrations on the same session data are serialized against each other.
				lock (m_AllElementsOfKindWithBaseHandlers)
				{
					AllElementsOfKindWithBaseHandler allElementsOfKindWithBaseHandler = null;
					// A kind id holds at most one handler: registering again for the same kind
					// replaces the earlier handler instead of adding a second one.
					if (m_AllElementsOfKindWithBaseHandlers.TryGetValue(elementKindId, out allElementsOfKindWithBaseHandler))
					{
						m_AllElementsOfKindWithBaseHandlers[elementKindId] = handler;
					}
					else
					{
						m_AllElementsOfKindWithBaseHandlers.Add(elementKindId, handler);
					}
				}
			}
			catch (Exception exc)
			{
				// Exceptions are not rethrown; the caller sees them only as errors in the returned
				// result.
				cResult.Add(exc);
			}
			return cResult;
		}

		/// <summary>
		/// This is read through m_SessionData on every access, so the registry in use is whichever
		/// one the current session data holds.
		/// </summary>
		private static Dictionary<IIdentifier, AllElementsOfKindWithBaseHandler> m_AllElementsOfKindWithBaseHandlers => m_SessionData.m_AllElementsOfKindWithBaseHandlers;

		/// <summary>
		/// Reads the rows of Elements left-outer-joined to ElementKinds on ElementKindId and
		/// filtered by the kind identifier, which is matched against the kinds' id and guid
		/// columns. On DAL failure dt stays null and only an info message is added.
		/// </summary>
		private static IResult _AllElementsOfKind(IIdentifier elementKindId, out DataSetStruct.ElementsDataTable dt)
		{
			dt = null;
			CResult cResult = new CResult(Resources.GettingElementsOfKind);
			// The shared typed dataset supplies only table and column metadata for building the
			// request; no rows are read into it.
			DataSetStruct _DataSetStruct = FElements._DataSetStruct;
			IDALResult iDALResult = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(_DataSetStruct.Elements, DALMaker.MakeSelectItems(new DataTable[1] { _DataSetStruct.Elements }), new IJoinCriteria[1] { new CJoinCriteria(new DataColumn[1] { _DataSetStruct.Elements.ElementKindIdColumn }, new DataColumn[1] { _DataSetStruct.ElementKinds.ElementKindIdColumn }, SSJoinType.LeftOuter) }, new ICondition[1] { DALMaker.MakeIdentifierCondition(elementKindId, _DataSetStruct.Elements.ElementKindIdColumn, _DataSetStruct.ElementKinds.GuidColumn) }, null, null));
			if (iDALResult.Success)
			{
				dt = new DataSetStruct.ElementsDataTable();
				// The join result comes back as the "LastJoinRead" table;
				// MissingSchemaAction.Error makes the merge throw if that table has a column the
				// typed ElementsDataTable lacks.
				dt.Merge(iDALResult.ResultDataSet.Tables["LastJoinRead"], true, MissingSchemaAction.Error);
			}
			else
			{
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_DAL_ERROR, Resources.GettingElementsOfKind));
			}
			// Check folds the DAL outcome into the result, so a DAL error also marks the returned
			// result as failed.
			return cResult.Check(iDALResult);
		}

		[Obsolete("Używaj metody GetElements(IIdentifier elementKindId, bool readAttributes, out IList<IElement> list)")]
		[ObsoleteFrom("10.2.8.0")]
		public static IResult AllElementsOfKind(IElementKind elementKind, bool readAttributes, out IList<IElement> list)
		{
			// elementKind must be non-null, because its Id is read before any validation runs.
			return AllElementsOfKind(elementKind.Id, readAttributes, DREnumerable<CElement>.DefaultBufferSize, out list);
		}

		[Obsolete("Używaj metody GetElements(IIdentifier elementKindId, bool readAttributes, int largeCollectionStep, out IList<IElement> list)")]
		[ObsoleteFrom("10.2.8.0")]
		public static IResult AllElementsOfKind(IElementKind elementKind, bool readAttributes, int largeCollectionStep, out IList<IElement> list)
		{
			return AllElementsOfKind(elementKind.Id, readAttributes, largeCollectionStep, out list);
		}

		[Obsolete("Używaj metody GetElements(IIdentifier elementKindId, out IList<IElement> list)")]
		[ObsoleteFrom("10.2.8.0")]
		public static IResult AllElementsOfKind(IElementKind elementKind, out IList<IElement> list)
		{
			return AllElementsOfKind(elementKind.Id, readAttributes: false, DREnumerable<CElement>.DefaultBufferSize, out list);
		}

		[Obsolete("Używaj metody GetElements(IIdentifier elementKindId, bool readAttributes, out DREnumerable<CElement> elements)")]
		[ObsoleteFrom("10.2.8.0")]
		public static IResult AllElementsOfKind(IIdentifier elementKindId, bool readAttributes, out IList<IElement> list)
		{
			return AllElementsOfKind(elementKindId, readAttributes, DREnumerable<CElement>.DefaultBufferSize, out list);
		}

		[Obsolete("Używaj metody GetElements(IIdentifier elementKindId, bool readAttributes, int largeCollectionStep, out IList<IElement> list)")]
		[ObsoleteFrom("10.2.8.0")]
		public static IResult AllElementsOfKind(IIdentifier elementKindId, bool readAttributes, int largeCollectionStep, out IList<IElement> list)
		{
			list = null;
			// A failed check returns before Initialize runs, with list still null.
			CResult cResult = EVRIVIKParamsValidator.Validate(Resources.GettingElementsOfKind, new CParamValidator("elementKindId", elementKindId, null, CIdentifier.Empty));
			if (!cResult.Success)
			{
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.GettingElementsOfKind));
				return cResult;
			}
			cResult.Check(Initialize());
			if (cResult.Error)
			{
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.GettingElementsOfKind, Resources.FELEMENTS_INITIALIZE));
				return cResult;
			}
			DataSetStruct dataSetStruct = new DataSetStruct();
			List<ICondition> conditions = new List<ICondition>();
			// The kind filter is added only for a non-empty identifier.
			if (!CIdentifier.IsNullOrEmpty(elementKindId))
			{
				conditions.Add(DALMaker.MakeIdentifierCondition(elementKindId, dataSetStruct.ElementKinds.ElementKindIdColumn, dataSetStruct.ElementKinds.GuidColumn));
			}
			try
			{
				// The state lock is taken only while the application is in the FirmLoggedOn state,
				// and the using block releases it after the list has been filled.
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DALDataReader reader = null;
					cResult.Append(_GetElementsReader(null, out reader, null, null, conditions, null, null, null, -1, readAttributes, false, new FilterItems()));
					if (cResult.Success)
					{
						// largeCollectionStep is passed on only when attributes are read; without
						// attributes the enumerable is built from the reader alone.
						DREnumerable<CElement> elements = ((!readAttributes) ? new DREnumerable<CElement>(reader) : new DREnumerable<CElement>(reader, true, largeCollectionStep));
						list = new List<IElement>();
						// Disposing the enumerable after the loop ends use of the reader. The
						// whole list is materialized here, so no open reader leaves this method.
						using (elements)
						{
							foreach (CElement item in elements)
							{
								// Each element's kind gets the caller's GuidId, so the elements
								// carry exactly the guid held by the identifier that was passed
								// in.
								item.ElementKind.GuidId = elementKindId.GuidId;
								list.Add(item);
							}
						}
					}
				}
			}
			catch (Exception exc)
			{
				// On an exception, the partly filled list is dropped so the caller never gets a
				// truncated result.
				list = null;
				cResult.Add(exc);
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.GettingElementsOfKind));
			}
			return cResult;
		}

		[Obsolete("Używaj metody GetElements(IIdentifier elementKindId, out DREnumerable<CElement> elements)")]
		[ObsoleteFrom("10.2.8.0")]
		public static IResult AllElementsOfKind(IElementKind elementKind, out DataSetStruct.ElementsDataTable list)
		{
			return AllElementsOfKind(elementKind.Id, out list);
		}

		[Obsolete("Używaj metody GetElements(IIdentifier elementKindId, out DREnumerable<CElement> elements)")]
		[ObsoleteFrom("10.2.8.0")]
		public static IResult AllElementsOfKind(IIdentifier elementKindId, out DataSetStruct.ElementsDataTable list)
		{
			list = null;
			// This overload gives the parameter name "elementKind" to the validator; the query
			// itself runs in _AllElementsOfKind.
			CResult cResult = EVRIVIKParamsValidator.Validate(Resources.GettingElementsOfKind, new CParamValidator("elementKind", elementKindId, null, CIdentifier.Empty));
			if (!cResult.Success)
			{
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.GettingElementsOfKind));
				return cResult;
			}
			cResult.Check(Initialize());
			if (cResult.Error)
			{
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.GettingElementsOfKind, Resources.FELEMENTS_INITIALIZE));
				return cResult;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// Appending the private read's result keeps its DAL error info in the returned
					// result; list is null if the read failed.
					cResult.Append(_AllElementsOfKind(elementKindId, out list));
				}
			}
			catch (Exception exc)
			{
				list = null;
				cResult.Add(exc);
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.GettingElementsOfKind));
			}
			return cResult;
		}

		[Obsolete("Używaj metody GetElements(IIdentifier elementKindId, out DREnumerable<CElement> elements)")]
		[ObsoleteFrom("10.2.8.0")]
		public static IResult AllElementsOfKind(IIdentifier elementKindId, out DREnumerable<CElement> elements)
		{
			// The DREnumerable overloads only forward to GetElements and add no validation or
			// locking of their own.
			return GetElements(elementKindId, readAttributes: false, out elements);
		}

		[Obsolete("Używaj metody GetElements(IIdentifier elementKindId, bool readAttributes, out DREnumerable<CElement> elements)")]
		[ObsoleteFrom("10.2.8.0")]
		public static IResult AllElementsOfKind(IIdentifier elementKindId, bool readAttributes, out DREnumerable<CElement> elements)
		{
			return GetElements(elementKindId, readAttributes, out elements);
		}

		[Obsolete("Używaj metody GetElements(IIdentifier elementKindId, bool readAttributes, int largeCollectionStep, out DREnumerable<CElement> elements)")]
		[ObsoleteFrom("10.2.8.0")]
		public static IResult AllElementsOfKind(IIdentifier elementKindId, bool readAttributes, int largeCollectionStep, out DREnumerable<CElement> elements)
		{
			return GetElements(elementKindId, readAttributes, largeCollectionStep, out elements);
		}

		/// <summary>
		/// Finds an element of the given kind by its exact shortcut. When nothing matches, element
		/// stays null and the result can still be successful, so callers must test element and not
		/// only the result.
		/// </summary>
		public static IResult ElementOfElementKindExists(string shortcut, IIdentifier elementKindId, out IIdentifier element)
		{
			element = null;
			CResult cResult = EVRIVIKParamsValidator.Validate(Resources.CheckIfElementKindExists, new CParamValidator("shortcut", shortcut, null, string.Empty), new CParamValidator("elementKindId", elementKindId, null, CIdentifier.Empty));
			if (cResult.Error)
			{
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.CheckIfElementKindExists));
				return cResult;
			}
			// The value returned by Check converts to bool; false means Initialize failed and the
			// lookup is skipped.
			if (!(bool)cResult.Check(Initialize()))
			{
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.CheckIfElementKindExists, Resources.FELEMENTS_INITIALIZE));
				return cResult;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetStruct.ElementsDataTable elementsDataTable = new DataSetStruct.ElementsDataTable();
					DataSetStruct.ElementKindsDataTable elementKindsDataTable = new DataSetStruct.ElementKindsDataTable();
					// The request selects only the element id and guid, inner-joins kinds on
					// ElementKindId, filters by shortcut equality and kind identifier, and asks
					// for a data reader instead of a filled dataset.
					IDALResult iDALResult = DALFExec.ExecuteCmd(new CDALRequest(elementsDataTable, null, CDALRequest.GetResCols(elementsDataTable.ElementIdColumn, elementsDataTable.GuidColumn), new IJoinCriteria[1]
					{
						new CJoinCriteria(elementKindsDataTable.ElementKindIdColumn, elementsDataTable.ElementKindIdColumn, SSJoinType.LeftInner)
					}, new ICondition[2]
					{
						new CCondition(elementsDataTable.ShortcutColumn, shortcut),
						DALMaker.MakeIdentifierCondition(elementKindId, elementKindsDataTable.ElementKindIdColumn, elementKindsDataTable.GuidColumn)
					}, null, null, null, ResultSetModifiers.DataReader));
					if ((bool)cResult.Check(iDALResult))
					{
						using DALDataReader reader = iDALResult.DataReader;
						// Only the first row is read; any further rows with the same shortcut and
						// kind are ignored.
						if (reader != null && reader.Read())
						{
							// The casts expect an int id and a Guid value; any other column type
							// throws, and the catch below records it as an error.
							element = new CIdentifier((int)reader[elementsDataTable.ElementIdColumn.ColumnName], (Guid)reader[elementsDataTable.GuidColumn.ColumnName]);
						}
					}
					else
					{
						cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_DAL_ERROR, Resources.CheckIfElementKindExists));
					}
				}
			}
			catch (Exception exc)
			{
				cResult.Add(exc);
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.CheckIfElementKindExists));
			}
			return cResult;
		}

		private static IResult _AllElements(out DataSetStruct.ElementsDataTable edt)
		{
			edt = new DataSetStruct.ElementsDataTable();
			CResult cResult = new CResult(Resources.GettingAllElements);
			// The typed table is filled by a named command, not by a built query; on failure edt
			// is set to null so callers cannot use a partly filled table.
			cResult.Check(DALFExec.ExecuteCmd(DALMaker.MakeRequest("EVRIVIKReservedCommandRead", edt)));
			if (!cResult.Success)
			{
				edt = null;
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_DAL_ERROR, Resources.GettingAllElements));
			}
			return cResult;
		}

		private static IResult AllElements(out IList<IElement> list)
		{
			return AllElements(getExtInfo: false, out list);
		}

		/// <summary>
		/// Builds one IElement per row through InstanceFromRow. When getExtInfo is set,
		/// ExtendedInfo is read and discarded, so whatever its getter does runs while this method
		/// executes.
		/// </summary>
		private static IResult AllElements(bool getExtInfo, out IList<IElement> list)
		{
			list = null;
			CResult cResult = new CResult(Resources.GettingAllElements);
			try
			{
				cResult.Append(_AllElements(out var edt));
				if (cResult.Success)
				{
					// Capacity is set to the row count because each row adds exactly one entry,
					// including null instances.
					list = new List<IElement>(edt.Rows.Count);
					foreach (DataSetStruct.ElementsRow item in edt.Rows)
					{
						IElement instance = InstanceFromRow(item);
						if (getExtInfo && instance != null)
						{
							_ = instance.ExtendedInfo;
						}
						list.Add(instance);
					}
				}
			}
			catch (Exception exc)
			{
				list = null;
				cResult.Add(exc);
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.GettingAllElements));
			}
			return cResult;
		}

		/// <summary>
		/// correct becomes false only when the errors include ObjectValidationException. DAL or
		/// other exceptions leave it true, so check the result as well.
		/// </summary>
		public static IResult ValidateElement(IElement element, out bool correct)
		{
			correct = true;
			CResult cResult = new CResult(ValidateElement(element));
			if (cResult.GetErrors(true, typeof(ObjectValidationException)).Length != 0)
			{
				correct = false;
			}
			return cResult;
		}

		public static IResult ValidateElement(IElement element)
		{
			// No validators are passed, so this step only creates the result.
			CResult cResult = EVRIVIKParamsValidator.Validate(Resources.ValidateElement, new IParamValidator[0]);
			if (!cResult.Success)
			{
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.ValidateElement));
				return cResult;
			}
			cResult.Check(Initialize());
			if (cResult.Error)
			{
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.ValidateElement, Resources.FELEMENTS_INITIALIZE));
				return cResult;
			}
			// A null element is reported as a validation error, after Initialize, not thrown as an
			// exception.
			if (element == null)
			{
				cResult.Add(new ObjectValidationException("Obiekt nie został zainstancjonowany, ma wartość null", "IElement"));
				return cResult;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetStruct.ElementsDataTable elementsDataTable = new DataSetStruct.ElementsDataTable();
					// Title and shortcut are checked independently, so both errors can be
					// collected together. The limit is the typed column's MaxLength: with a limit
					// of 50, a 51-character title fails.
					if (string.IsNullOrEmpty(element.Title))
					{
						cResult.Add(new ObjectValidationException("Nazwa elementu nie może być pusta", "Title"));
					}
					else if (element.Title.Length > elementsDataTable.TitleColumn.MaxLength)
					{
						cResult.Add(new ObjectValidationException($"Długość nazwy elementu nie może przekraczać {elementsDataTable.TitleColumn.MaxLength} znaków", "Title"));
					}
					if (string.IsNullOrEmpty(element.Shortcut))
					{
						cResult.Add(new ObjectValidationException("Skrót elementu nie może być pusty", "Shortcut"));
					}
					else if (element.Shortcut.Length > elementsDataTable.ShortcutColumn.MaxLength)
					{
						cResult.Add(new ObjectValidationException($"Długość skrótu elementu nie może przekraczać {elementsDataTable.ShortcutColumn.MaxLength} znaków", "Shortcut"));
					}
					IElementKind elementKind = null;
					// The kind must be non-null and not equal to CIdentifier.Empty. Otherwise it
					// is looked up, and a missing kind or a lookup failure returns at once,
					// because the shortcut query below needs elementKind.Id.
					if (element.ElementKind == null || new CIdentifier(element.ElementKind) == CIdentifier.Empty)
					{
						cResult.Add(new ObjectValidationException("Rodzaj elementu nie może być pusty", "ElementKind"));
					}
					else
					{
						cResult.Check(FElementKind.GetElementKind(element.ElementKind, out elementKind));
						if (!cResult.Success || cResult.HasWarnings(true, typeof(ElementKindNotFoundWarning)) || elementKind == null)
						{
							cResult.Add(new ObjectValidationException("Identyfikator rodzaju elementu musi odpowiadać istniejącemu rodzajowi", "ElementKind"));
							return cResult;
						}
					}
					// While an import scope is active, or once any earlier check has failed, the
					// database query for shortcut uniqueness is skipped.
					if (ImportScope.IsActive || !cResult.Success)
					{
						return cResult;
					}
					// One result column per column of the typed table, so the merge below lines up
					// with its schema.
					CResultColumn[] resultColumns = new CResultColumn[elementsDataTable.Columns.Count];
					for (int i = 0; i < elementsDataTable.Columns.Count; i++)
					{
						resultColumns[i] = new CResultColumn(elementsDataTable.Columns[i]);
					}
					DataSetStruct.ElementKindsDataTable elementKindsDataTable = new DataSetStruct.ElementKindsDataTable();
					List<ICondition> list = new List<ICondition>();
					list.Add(new CCondition(elementsDataTable.ShortcutColumn, element.Shortcut));
					// For an element that already has an id, that id is excluded with NotEqual, so
					// saving an existing element is not reported as a clash with itself.
					if (new CIdentifier(element.Id) != CIdentifier.Empty)
					{
						list.Add(DALMaker.MakeIdentifierCondition(element.Id, elementsDataTable.ElementIdColumn, elementsDataTable.GuidColumn, SSOperationType.NotEqual));
					}
					// The kind guid sits in the join condition, so uniqueness is checked only
					// within the element's kind: the same shortcut under another kind is not a
					// duplicate.
					IDALResult iDALResult = DALFExec.ExecuteCmd(DALMaker.MakeJoinReadRequest(elementsDataTable, resultColumns, new IJoinCriteria[1] { new CJoinCriteria(elementsDataTable.ElementKindIdColumn, elementKindsDataTable.ElementKindIdColumn, SSJoinType.LeftInner, new CCondition(elementKindsDataTable.GuidColumn, elementKind.Id.GuidId)) }, list.ToArray(), new IOrderedCol[0], new IAggregate[0]));
					cResult.Check(iDALResult);
					elementsDataTable.Merge(iDALResult.ResultDataSet.Tables["LastJoinRead"]);
					// Any matching row means another element of this kind already uses the
					// shortcut.
					if (elementsDataTable.Count > 0)
					{
						cResult.Add(new ObjectValidationException("Skrót elementu musi być unikalny", "Shortcut"));
					}
				}
			}
			catch (Exception exc)
			{
				cResult.Add(exc);
			}
			return cResult;
		}

		public static IResult NewElement(out IElement element)
		{
			element = null;
			CResult cResult = new CResult(Resources.NewElement);
			if (!cResult.Success)
			{
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.NewElement));
				return cResult;
			}
			cResult.Check(Initialize());
			if (cResult.Error)
			{
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.NewElement, Resources.FELEMENTS_INITIALIZE));
				return cResult;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// The new element is marked Added, so it is treated as a new row and not as an
					// update of an existing one.
					element = new CElement();
                    element.DataState = DataState.Added;
				}
			}
			catch (Exception exc)
			{
				cResult.Add(exc);
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.NewElement));
			}
			return cResult;
		}

		/// <summary>
		/// Creates an element bound to a kind and seeds it with copies of the kind's inherited
		/// extended attributes.
		/// </summary>
		public static IResult NewElement(IIdentifier elementKindId, out IElement element)
		{
			element = null;
			CResult cResult = new CResult(Resources.NewElement);
			if (!cResult.Success)
			{
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.NewElement));
				return cResult;
			}
			cResult.Check(Initialize());
			if (cResult.Error)
			{
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.NewElement, Resources.FELEMENTS_INITIALIZE));
				return cResult;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					element = new CElement();
                    element.DataState = DataState.Added;
					// When the identifier has no guid, it is looked up from the int id and written
					// back into the caller's elementKindId object, which this method therefore
					// changes.
					Guid guidId = elementKindId.GuidId;
					if (guidId == Guid.Empty)
					{
						cResult.CheckAndVerify(FElementKind.GetElementKindGuidById(elementKindId.IntId, out guidId));
						elementKindId.GuidId = guidId;
					}
					element.ElementKind = elementKindId;
					CIdentifier elementKindGuidId = new CIdentifier(guidId);
					List<CExAttribute> exAttributes;
					// The attribute lookup uses an identifier built from the guid alone, so it
					// depends on the guid resolved above.
					cResult.CheckAndVerify(GetExAttributesOfElement(elementKindGuidId, out exAttributes));
					if (exAttributes != null)
					{
						List<IExAttribute> inheritedAttributes = new List<IExAttribute>();
						foreach (IExAttribute item in exAttributes)
						{
							// Only attributes flagged as inherited are copied, each with a new
							// ExAttributeGuid, so the new element's attributes stay separate from
							// the kind's. If exAttributes is null, ExtendedAttributes is left
							// unset.
							if (item.InheritedFlag)
							{
								CExAttribute cExAttribute = new CExAttribute(item);
								cExAttribute.ExAttributeGuid = Guid.NewGuid();
								inheritedAttributes.Add(cExAttribute);
							}
						}
						element.ExtendedAttributes = inheritedAttributes.ToArray();
					}
				}
			}
			catch (Exception exc)
			{
				cResult.Add(exc);
				cResult.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.NewElement));
			}
			return cResult;
		}

		public static IResult CompareElements(IElement element1, IElement element2, out bool result)
		{
			// This overload always compares attributes too.
			return CompareElements(element1, element2, compareAttributes: true, out result);
		}
	}
}
