/*
 * Modifies and removes dictionaries, and keeps their elements' extended attributes in line with
 * the attributes each dictionary marks as inherited. _ModifyDict reads the stored row and checks
 * CanChangeDict. Inside one transaction scope it then saves the element kind, the dictionary row,
 * the default, suggested and empty element instances and the dictionary's entry in the main
 * dictionary, and raises change events. After that scope is completed, _GetDiffExAttributes
 * compares old and new attributes, and the difference is applied either element by element or
 * through set-based delete and insert commands, depending on the configured product line.
 * RemoveDict resolves the identifier and calls _RemoveDict, which deletes the row, the
 * main-dictionary entry and the element kind in one scope; TryRemoveDicts removes only
 * dictionaries that have no elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.StructTree.Struct;

using Lorvomex.Common.Application;
using Lorvomex.Common.Dictionaries;

namespace Lorvomex.Common.StructTree.Struct
{
	public static partial class FDicts
	{
		#region ChangeElementAttributesFromDict
		/// <summary>
		/// Metoda zmienia zestaw atrybutów dla elementów słownika, przypisując im zestaw przekazanych
		/// atrybutów ze słownika, na którym były dotychczas zdefiniowane. Atrybuty równoważne
		/// (o tej samej nazwie) na słowniku i elemencie nie są zmieniane 
		/// </summary>
		private static IResult _InheritElementAttributesFromDict(IDict iDict, IExAttribute[] oldExAttr)
		{
			// Exceptions thrown anywhere below are caught and stored in this result instead of
			// propagating, so the caller always gets a result back.
			var myRetVal = new CResult(Resources.InheritElementExAttributesFromDict);
			try
			{
				List<IExAttribute> addedAttr, removedAttr;
				myRetVal.CheckAndVerify(
					_GetDiffExAttributes(
						iDict.ExtendedAttributes,
						oldExAttr,
						out addedAttr,
						out removedAttr
						)
					);
				// Both lists are non-null here because _GetDiffExAttributes assigns empty lists
				// before doing anything else; when neither list has entries, no element is read or
				// saved.
				if ((addedAttr == null || addedAttr.Count == 0) && (removedAttr == null || removedAttr.Count == 0))
				{
					return myRetVal;
				}

				// One scope covers the saves of all the dictionary's elements and is completed
				// only if every save succeeded, so one failed save leaves the whole batch
				// uncompleted.
				using (var scope = new TransScope(TransactionScopeOption.Required))
				{
					var lizt = new List<CElement>();
					// Marks element saves as internal to this class; the finally block resets the
					// flag even if reading or saving fails.
					m_InternalCall = true;
					try
					{
						DREnumerable<CElement> elms = null;
						EVRIVIKUtility.Verify(FElements.GetElements(iDict.Id, true, out elms));
						// Elements are only modified and collected while this enumerable is open;
						// the saves run after it has been disposed.
						using (elms)
						{
							foreach (var elm in elms)
							{
								var lizta = new List<IExAttribute>();

								// With nothing removed, every current attribute of the element is
								// carried over unchanged.
								if (removedAttr.Count == 0)
								{
									lizta.AddRange(elm.ExtendedAttributes);
								}
								else
								{
									foreach (var elmAttr in elm.ExtendedAttributes)
									{
										bool toAdd = true;
										foreach (var removedIExAttr in removedAttr)
										{
											if (removedIExAttr.Name.Equals(elmAttr.Name))
											{
												//jeżeli atrybut w słowniku jest dziedziczony, a w jego elementach nie jest
												if (!elmAttr.InheritedFlag)
												{
													// An element attribute with a removed name but
													// without the inherited flag belongs to the element
													// itself, so it is kept (toAdd stays true).
													break;
												}

												// usuwanie "elmAttr"
												elm.RemoveExtendedAttribute(removedIExAttr.Name);
												toAdd = false;
												break;
											}
										}
										if (toAdd)
											lizta.Add(elmAttr);
									}
								}

								// An added attribute is skipped when its name is already in the
								// rebuilt list, so whatever the element already has wins over the
								// dictionary's. Example: the element has X, the dictionary adds X
								// and Y, and only a copy of Y is appended.
								foreach (var addedIExAttr in addedAttr)
								{
									bool toAdd = true;
									foreach (var exAttr in lizta)
									{
										if (exAttr.Name.Equals(addedIExAttr.Name))
										{
											toAdd = false;
											break;
										}
									}
									if (toAdd)
									{
										// Each element gets its own copy with a fresh Guid, so the
										// dictionary's attribute object and its identifier are not
										// shared between elements.
										var attr = new CExAttribute(addedIExAttr);
										attr.ExAttributeGuid = Guid.NewGuid();
										lizta.Add(attr);
									}
								}

								// The element's whole attribute set is replaced: the kept
								// attributes come first, followed by the new copies.
								elm.ExtendedAttributes = lizta.ToArray();
								lizt.Add(elm);
							}
						}
						// Each save result is appended and a failure does not stop the loop, but
						// any failure keeps the scope from being completed.
						foreach (var elem in lizt)
						{
							myRetVal.Append(FElements.SaveElement(elem));
						}
					}
					finally
					{
						m_InternalCall = false;
					}
					// The flag has already been reset by the finally block before Complete is
					// called.
					if (myRetVal.Success)
						scope.Complete();
				}
			}
			catch (Exception ex)
			{
				myRetVal.Add(ex);
			}
			return myRetVal;
		}


		/// <summary>
		/// Same diff and same early exit as _InheritElementAttributesFromDict, but the changes go
		/// straight to the element attribute table through DAL delete and insert commands, with no
		/// elements loaded into memory.
		/// </summary>
		private static IResult _InheritElementAttributesFromDictFAST(IDict iDict, IExAttribute[] oldExAttr)
		{
			var myRetVal = new CResult(Resources.InheritElementExAttributesFromDict);
			try
			{
				List<IExAttribute> addedAttr, removedAttr;
				myRetVal.CheckAndVerify(
					_GetDiffExAttributes(
						iDict.ExtendedAttributes,
						oldExAttr,
						out addedAttr,
						out removedAttr
						)
					);
				if ((addedAttr == null || addedAttr.Count == 0) && (removedAttr == null || removedAttr.Count == 0))
				{
					return myRetVal;
				}

				using (var scope = new TransScope(TransactionScopeOption.Required))
				{
					if (removedAttr != null && removedAttr.Count > 0)
					{
						foreach (var removedIExAttr in removedAttr)
						{
							// These typed tables are used here only for their column definitions
							// in the joins, conditions and insert items.
							var dict = new DataSetStruct.DictionariesDataTable();
							var dictKind = new DataSetStruct.ElementKindsDataTable();
							var element = new DataSetStruct.ElementsDataTable();
							var elementAttribute = new DataSetStruct.ElementExAttributesDataTable();

							// Deletes the attribute rows with the removed name for every element
							// whose kind belongs to this dictionary. The name is the only
							// condition placed on the attribute rows, and one command is issued
							// per removed attribute.
							var request = new CDALDeleteRequest(
								elementAttribute,
								new IJoinCriteria[]
								{
									new CJoinCriteria(
										elementAttribute.ElementIdColumn,
										element.ElementIdColumn), 
									new CJoinCriteria(
										element.ElementKindIdColumn,
										dictKind.ElementKindIdColumn,
										SSJoinType.LeftInner,
										new ICondition[] { 
											DALMaker.MakeIdentifierCondition(
												iDict.Id,
												dictKind.ElementKindIdColumn,
												dictKind.GuidColumn) }), 
									new CJoinCriteria(
										dictKind.GuidColumn,
										dict.GuidColumn)
								},
								new ICondition[] { 
									new CCondition(
										elementAttribute.NameColumn,
										removedIExAttr.Name) });

							// Check records a failure but the loop continues; a failure then keeps
							// the scope from being completed.
							myRetVal.Check(DALFExec.ExecuteCmd(request));
						}
					}

					if (addedAttr != null && addedAttr.Count > 0)
					{
						foreach (var addedExAttr in addedAttr)
						{
							var dict = new DataSetStruct.DictionariesDataTable();
							var dictKind = new DataSetStruct.ElementKindsDataTable();
							var element = new DataSetStruct.ElementsDataTable();
							var elementAttribute = new DataSetStruct.ElementExAttributesDataTable();

							string codedValue, oct;
							// The value is encoded into a string and a type string, which are
							// stored in separate columns. If encoding fails, the method returns
							// inside the scope before Complete is reached.
							if (!myRetVal.Check(_CoderUtil.ToStringEncode(addedExAttr.Value, out codedValue, out oct)))
							{
								return myRetVal;
							}

							// An insert-from-select that creates one attribute row for each
							// element reached through the element kind and dictionary joins,
							// filtered by the dictionary id. The element id comes from each
							// element row; every other column comes from the added attribute.
							var request = new CDALInsertRequest(
								element,
								new IInsertItem[]
								{
									new CInsertColumn(
										elementAttribute.ElementIdColumn,
										element.ElementIdColumn),
									new CInsertColumn(
										elementAttribute.NameColumn,
										addedExAttr.Name),
									new CInsertColumn(
										elementAttribute.StringValueColumn,
										codedValue),
									new CInsertColumn(
										elementAttribute.OriginalCLRTypeColumn,
										oct),
									new CInsertColumn(
										elementAttribute.TitleColumn,
										addedExAttr.Title),
									new CInsertColumn(
										elementAttribute.AccessFlagColumn,
										addedExAttr.AccessFlag),
									new CInsertColumn(
										elementAttribute.InheritedFlagColumn,
										addedExAttr.InheritedFlag)
								},
								null,
								new IJoinCriteria[]
								{
									new CJoinCriteria(
										element.ElementKindIdColumn,
										dictKind.ElementKindIdColumn),
										new CJoinCriteria(
											dictKind.GuidColumn,
											dict.GuidColumn)
								},
								new ICondition[]
								{
									DALMaker.MakeIdentifierCondition(
										iDict.Id,
										dict.ElementKindIdColumn,
										dict.GuidColumn)
								},
						   null, null, null, ResultSetModifiers.None);
							// As with the deletes, a failed insert is recorded and the next
							// attribute is still processed.
							myRetVal.Check(DALFExec.ExecuteCmd(request));

						}
					}


					if (myRetVal.Success)
						scope.Complete();
				}
			}
			catch (Exception ex)
			{
				myRetVal.Add(ex);
			}
			return myRetVal;
		}

		/// <summary>
		/// Compares a dictionary's current attributes with the previous ones by name and fills two
		/// lists: inherited attributes to add to elements and inherited attributes to remove from
		/// them. Example: new [A inherited, B not], old [B inherited, C inherited] yields added [A]
		/// and removed [B, C]. A is new and inherited, B lost its inherited flag, and C
		/// disappeared.
		/// </summary>
		private static IResult _GetDiffExAttributes(IExAttribute[] iExAttribute, IExAttribute[] oldIExAttribute, out List<IExAttribute> newInheritedExAttr, out List<IExAttribute> inheritedExAttrToRemove)
		{
			var myRetVal = new CResult("_GetDiffExAttributes");

			// Both out lists are assigned before the try, so they are never null, even when an
			// exception is caught.
			newInheritedExAttr = new List<IExAttribute>();
			inheritedExAttrToRemove = new List<IExAttribute>();

			try
			{
				if (iExAttribute == null && oldIExAttribute == null)
				{
					return myRetVal;
				}
				// With no current attributes, every formerly inherited attribute is queued for
				// removal and non-inherited ones are ignored.
				if (iExAttribute == null)
				{
					foreach (var oldAttr in oldIExAttribute)
					{
						if (oldAttr.InheritedFlag)
							inheritedExAttrToRemove.Add(oldAttr);
					}
				}
				else if (oldIExAttribute == null)
				{
					// With no previous set, every current attribute marked inherited counts as
					// added.
					foreach (var newAttr in iExAttribute)
					{
						if (newAttr.InheritedFlag)
							newInheritedExAttr.Add(newAttr);
					}
				}
				else
				{
					foreach (var newAttr in iExAttribute)
					{
						bool add = true;
						foreach (var oldAttr in oldIExAttribute)
						{
							if (newAttr.Name.Equals(oldAttr.Name))
							{
								add = false;
								// The same name with the same flag means nothing changed for that
								// name.
								if (newAttr.InheritedFlag.Equals(oldAttr.InheritedFlag))
									break;
								if (newAttr.InheritedFlag)
								{
									newInheritedExAttr.Add(newAttr);
								}
								else
								{
									// The flag went from inherited to not inherited. The current
									// attribute is queued, and removal only uses its name.
									inheritedExAttrToRemove.Add(newAttr);
								}
								break;
							}
						}
						// A name absent from the old set is added only when it is marked
						// inherited.
						if (add)
						{
							if (newAttr.InheritedFlag)
								newInheritedExAttr.Add(newAttr);
						}

					}

					// This second pass finds names that vanished entirely; a name that only
					// changed its flag was already handled in the first pass.
					foreach (var oldAttr in oldIExAttribute)
					{
						bool remove = true;
						foreach (var newAttr in iExAttribute)
						{
							if (oldAttr.Name.Equals(newAttr.Name))
							{
								remove = false;
								break;
							}
						}
						if (remove)
						{
							if (oldAttr.InheritedFlag)
								inheritedExAttrToRemove.Add(oldAttr);

						}
					}
				}

			}
			catch (Exception ex)
			{
				// After an exception, both lists may be only partly filled.
				myRetVal.Add(ex);
			}

			return myRetVal;
		}
		#endregion

		#region 1.ModifyDict
		/// <summary>
		/// Modyfikuje słownik
		/// </summary>
		/// <param name="dict">Słownik do modyfikacji</param>
		/// <returns>Wynik modyfikacji słownika</returns>
		private static IResult _ModifyDict(IDict dict)
		{
			var name = Lorvomex.Common.Dictionaries.FDictsResources.ModifyDictionary;
			CResult myRetVal = new CResult(name);
			// The incoming object's values are copied into locals here; later steps read from
			// these locals.
			IIdentifier id = dict.Id;
			bool changesLogged = dict.ChangesLogged;
			bool hasAccount = dict.HasAccount;
			DictsType type = dict.Type;
			IEnumerable<IExAttribute> extendedAttributes = dict.ExtendedAttributes;
			IIdentifier defaultElement = dict.DefaultElement;
			IIdentifier suggestedElement = dict.SuggestedElement;
			IIdentifier emptyElement = dict.EmptyElement;

			DataSetStruct.DictionariesDataTable table =
				new DataSetStruct.DictionariesDataTable();
			DataSetStruct.DictionariesRow row = null;

			// Reads the stored row by identifier. A missing row yields a DictNotFoundWarning and
			// nothing is written.
			myRetVal.Add(
				DALFExec.ExecuteCmd(
					DALMaker.MakeReadRequest(
						table,
						DALMaker.MakeIdentifierCondition(
							id,
							table.ElementKindIdColumn,
							table.GuidColumn)
						)));
			if (!myRetVal.Success)
				return myRetVal;
			if (table.Rows.Count > 0)
			{
				row = table.Rows[0] as DataSetStruct.DictionariesRow;
			}
			if (table.Rows.Count == 0 || row == null)
			{
				myRetVal.Add(new DictNotFoundWarning(id));
				return myRetVal;
			}

			// The stored state is turned into an object so CanChangeDict can compare the old and
			// new dictionaries.
			IDict oldDict = InstanceFromRow(row);

			// Captured before any save in this method, as the baseline for the attribute diff run
			// after the scope.
			IExAttribute[] oldExAttr = oldDict.ExtendedAttributes;
			string dictShortcut = oldDict.Shortcut;
			string editedDictShortcut = dict.Shortcut;

			// Rebuilt from the row so the identifier carries both the element kind id and the
			// Guid; the element instances below are attached to it.
			id = new CIdentifier(row.ElementKindId, row.Guid);

			//Sprawda czy można modyfikować słownik               
			myRetVal.Add(
				CanChangeDict(
					oldDict,
					dict,
					DataChangeType.Modify));
			if (!myRetVal.Success)
				return myRetVal;

			// Becomes true only right after Complete, and gates the attribute propagation after
			// the scope.
			bool dictCommitted = false;
			// Every return inside this scope leaves it without Complete having been called.
			using (TransScope transScope = new TransScope(TransactionScopeOption.Required))
			{
				//Zapisuje element słownika do bazy danych
				myRetVal.Add(FElementKind.SaveElementKind(dict));
				if (!myRetVal.Success)
					return myRetVal;

				//Ustawia rodzaj słownika
				if (type != DictsType.NotSet)
					row.DictsType = (int)type;

				//Ustawia czy są logowane zmiany
				row.ChangesLogged = changesLogged;
				row.HasAccount = hasAccount;

				//Konwertuje zawartość przekazanych identyfikatorów na Guid'y
				if (!myRetVal.Check(
					FElements.CompleteElementsGuidsById(
						new IIdentifier[] { defaultElement, suggestedElement, emptyElement })))
					return myRetVal;

				//Ustawia domyślny Element słownika
				if (defaultElement != null && defaultElement.GuidId != Guid.Empty)
					row.DefaultElementId = defaultElement.GuidId;
				else
					row.SetDefaultElementIdNull();

				//Ustawia sugerowany Element słownika
				if (suggestedElement != null && suggestedElement.GuidId != Guid.Empty)
					row.SuggestedElementId = suggestedElement.GuidId;
				else
					row.SetSuggestedElementIdNull();

				//Ustawia pusty Element słownika
				if (emptyElement != null && emptyElement.GuidId != Guid.Empty)
					row.NonSetElementId = emptyElement.GuidId;
				else
					row.SetNonSetElementIdNull();

				//Ustawia możliwość edytowania słownika w UI
				row.EditableInUI = dict.EditableInUI;

				// The default, suggested and empty instances are saved as elements of this
				// dictionary. An instance with the same Guid as one handled earlier is not saved
				// again; its reference is replaced by a copy of the earlier instance. Example:
				// suggested and default share a Guid, so only default is saved and suggested
				// becomes a CElement copy of it.
				if (dict.DefaultElementInstance != null && myRetVal.Success)
				{
					dict.DefaultElementInstance.ElementKind = id;
					myRetVal.Add(FElements.SaveElement(dict.DefaultElementInstance));
				}
				if (dict.SuggestedElementInstance != null && myRetVal.Success)
				{
					bool sameAsDefault = false;

					if (dict.DefaultElementInstance != null)
						if (dict.SuggestedElementInstance.Id.GuidId == dict.DefaultElementInstance.Id.GuidId)
							sameAsDefault = true;
					if (!sameAsDefault)
					{
						dict.SuggestedElementInstance.ElementKind = id;
						myRetVal.Add(FElements.SaveElement(dict.SuggestedElementInstance));
					}
					else
					{
						dict.SuggestedElementInstance = new CElement(dict.DefaultElementInstance);
					}
				}
				if (dict.EmptyElementInstance != null && myRetVal.Success)
				{
					bool sameAsDefault = false;
					bool sameAsSuggested = false;

					if (dict.DefaultElementInstance != null)
						if (dict.EmptyElementInstance.Id.GuidId == dict.DefaultElementInstance.Id.GuidId)
							sameAsDefault = true;
					if (dict.SuggestedElementInstance != null)
						if (dict.EmptyElementInstance.Id.GuidId == dict.SuggestedElementInstance.Id.GuidId)
							sameAsSuggested = true;
					// When the empty instance matches both default and suggested, it is copied
					// from default.
					if (!sameAsDefault && !sameAsSuggested)
					{
						dict.EmptyElementInstance.ElementKind = id;
						myRetVal.Add(FElements.SaveElement(dict.EmptyElementInstance));
					}
					else if (sameAsDefault)
					{
						dict.EmptyElementInstance = new CElement(dict.DefaultElementInstance);
					}
					else
					{
						dict.EmptyElementInstance = new CElement(dict.SuggestedElementInstance);
					}
				}

				//Zapisuje słownik do bazy danych
				myRetVal.Add(
					DALFExec.ExecuteCmd(
						DALMaker.MakeRequest(
							"EVRIVIKReservedCommandSave",
							table)));
				if (!myRetVal.Success)
					return myRetVal;

				//Obsługuje dodawnie/modyfikację wpisu do odpowiadającego słownikowi elementu głównego słownika "Słowniki"
				if (myRetVal.Success && id.GuidId != GUID_MAIN_DICT)
				{

					// Every dictionary except the main one gets a matching element in the main
					// dictionary that uses the dictionary's identifier.
					IIdentifier mainDictInstanceId = null;
					myRetVal.Add(_GetMainDict(out mainDictInstanceId));
					if (!myRetVal.Success || mainDictInstanceId == null)
						throw new Exception("Nie można pobrać instancji głównego słownika.");

					m_InternalCall = true;
					try
					{
						// A new entry takes the dictionary's identifier, shortcut, name, active
						// state and attributes, and is filed under mainDictInstanceId.
						if (dict.ElementInMainDict == null)
						{
							//jeżeli element nie istnieje w głównym słowniku to go dodaje
							CElement elem = new CElement(
								dict.Id,
								dict.Shortcut,
								dict.Name,
								dict.Active,
								string.Empty,
								string.Empty,
								extendedAttributes,
								mainDictInstanceId);
							elem.AccountNo = "";

							myRetVal.Add(FElements.SaveElement(elem));

						}
						else
						{
							// An existing entry is overwritten with only the dictionary's Guid as
							// its id, plus the shortcut, name, active state and a copied attribute
							// array; null attributes become an empty array.
							dict.ElementInMainDict.Id = new CIdentifier(dict.Id.GuidId);
							dict.ElementInMainDict.Shortcut = dict.Shortcut;
							dict.ElementInMainDict.Title = dict.Name;
							dict.ElementInMainDict.ElementKind = m_MainDictId;
							dict.ElementInMainDict.ExtendedAttributes =
								new List<IExAttribute>(extendedAttributes ?? new IExAttribute[0]).ToArray();
							dict.ElementInMainDict.AccountNo = "";
							//przekazuje informację o "odblokowaniu" do głównego słownika.
							dict.ElementInMainDict.Active = dict.Active;
							myRetVal.Add(FElements.SaveElement(dict.ElementInMainDict));
						}
					}
					finally
					{
						m_InternalCall = false;
					}
				}



				// The synchronous notification runs inside the scope, so if it fails the change is
				// not completed; InvokeDictionaryChanged is raised only after Complete.
				if (myRetVal)
					myRetVal.Check(Invoke_Synchronous_DictionaryChanged(dict, DataChangeType.Modify));
				if (myRetVal.Success)
				{
					transScope.Complete();
					dictCommitted = true;
					myRetVal.Check(InvokeDictionaryChanged(dict, DataChangeType.Modify));
				}
			}

			// Runs only when the dictionary change above was committed; the attribute diff
			// compares against the stored old attributes.
			using (new CanChangeScope(typeof(FElements), DataChangeType.Modify))
			{
				if (dict != null && dictCommitted)
				{
					// The Lorvomex2T product line uses the set-based SQL variant; others load and
					// save each element.
					if (FConfig.ConfigurationProductLine == EConfigurationProductLine.Lorvomex)
					{
						// Both variants receive the same dictionary and the same captured old
						// attributes, and both run in their own transaction scope.
						myRetVal.Add(_InheritElementAttributesFromDictFAST(dict, oldExAttr));
					}
					else
					{
						myRetVal.Add(_InheritElementAttributesFromDict(dict, oldExAttr));
					}
				}
			}

			return myRetVal;
		}
		#endregion

		#region RemoveDict
        [Obsolete("Używaj metody RemoveDict(IIdentifier id)"), ObsoleteFrom("12.0.31.0")]
		public static IResult RemoveDict(IIdentifier id, ObjectRemoveMode removeMode, out DataChangeType changeType)
		{
			// Kept for compatibility: removeMode is ignored and the reported change type is always
			// Delete.
			changeType = DataChangeType.Delete;
			return RemoveDict(id);
		}
		/// <summary>
		/// Usuwa słownik wraz z wszyskimi jego elementami
		/// </summary>
		/// <param name="id">Identyfikator słownika do usunięcia</param>
		/// <returns>Wynik usunięcia słownika</returns>
		public static IResult RemoveDict(IIdentifier id)
		{
			// A null identifier or CIdentifier.Empty fails validation before anything is read.
			CResult myRetVal = EVRIVIKParamsValidator.Validate(
				FDictsResources.DeleteDictionary,
				new CParamValidator("id", id, null, CIdentifier.Empty));

			if (!myRetVal.Success)
				return myRetVal;

			myRetVal.Check(Initialize());

			if (myRetVal.Error)
			{
				myRetVal.AddInfo(
					FDictsResources.RUI_OPER_ERROR.FormatString(
						FDictsResources.DeleteDictionary, FDictsResources.DeleteDictionary));
				return myRetVal;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// An identifier with an empty Guid is resolved through GetDict, and the Guid
					// is written into the caller's identifier object, so the argument is changed
					// in place.
					if (id.GuidId == Guid.Empty)
					{
						IDict sltemp = null;
						myRetVal.Add(GetDict(id, out sltemp));
						if (!myRetVal.Success)
							return myRetVal;
						id.GuidId = sltemp.Id.GuidId;
					}

					// Exceptions thrown during lookup or removal are caught below and reported
					// with an additional info message.
					myRetVal.Add(_RemoveDict(id));
				}
			}
			catch (System.Exception ex)
			{
				myRetVal.Add(ex);
				myRetVal.AddInfo(
					FDictsResources.RUI_EXC_ERROR.FormatString(
						FDictsResources.DeleteDictionary));
			}
			return myRetVal;
		}


		private static IResult _RemoveDict(IIdentifier id)
		{
			CResult myRetVal = new CResult(FDictsResources.DeleteDictionary);
			try
			{
				DataSetStruct.DictionariesDataTable table = new DataSetStruct.DictionariesDataTable();
				myRetVal.Check(
					DALFExec.ExecuteCmd(
						DALMaker.MakeReadRequest(
							table,
							DALMaker.MakeIdentifierCondition(
								id,
								table.ElementKindIdColumn,
								table.GuidColumn))
						));
				if (!myRetVal.Success)
					return myRetVal;

				IDict dict = null;
				// A missing row yields a DictRemovingNotFoundWarning instead of an error, and
				// nothing is deleted.
				if (table.Rows.Count > 0)
				{
					dict = InstanceFromRow(table.Rows[0] as DataSetStruct.DictionariesRow);
				}

				if (dict == null)
				{
					myRetVal.Add(new DictRemovingNotFoundWarning(
						FDictsResources.DictionaryByIdNotFound.FormatString(id)));
					return myRetVal;
				}

				//Sprawda czy można modyfikować słownik               
				myRetVal.Add(
					CanChangeDict(
						dict,
						null,
						DataChangeType.Delete));
				if (!myRetVal.Success)
					return myRetVal;

				// Deleting the row, removing the main-dictionary entry, removing the element kind
				// and the synchronous notification share one scope; a failure at any step leaves
				// it uncompleted.
				using (TransScope scope = new TransScope(TransactionScopeOption.Required))
				{
					//Usuwa słownik z bazy danych
					table.Rows[0].Delete();

					// Saving the table with its only row marked deleted issues the delete.
					if (myRetVal.Check(
						DALFExec.ExecuteCmd(
							DALMaker.MakeRequest(
								"EVRIVIKReservedCommandSave",
								table))).Success)
					{
						//Usunięcie informacji o słowniku z głównego słownika.
						if (id.GuidId != GUID_MAIN_DICT)
						{
							if (dict.ElementInMainDict != null)
							{
								m_InternalCall = true;
								try
								{
									using (new CanChangeScope(typeof(FElements), DataChangeType.Delete))
									{
										// Returning here exits the scope without Complete.
										if (!myRetVal.Check(FElements.RemoveElement(dict.ElementInMainDict.Id)))
										{
											return myRetVal;
										}
									}
								}
								finally
								{
									m_InternalCall = false;
								}
							}
						}

						// The element kind is removed only after the dictionary row delete has
						// been saved successfully.
						myRetVal.Check(FElementKind.RemoveElementKind(id));
						if (myRetVal)
							myRetVal.Check(
								Invoke_Synchronous_DictionaryChanged(dict, DataChangeType.Delete));
						if (myRetVal)
							scope.Complete();
					}
				}

				// On failure, myRetVal is replaced by what DalSaveExceptionsInterpreter returns
				// for it.
				if (myRetVal)
					myRetVal.Check(InvokeDictionaryChanged(dict, DataChangeType.Delete));
				else
					myRetVal = DalSaveExceptionsInterpreter(myRetVal, dict);

			}
			catch (System.Exception ex)
			{
				myRetVal.Add(ex);
			}
			return myRetVal;
		}
		#endregion

		#region TryRemoveDicts
		/// <summary>
		/// Removes only dictionaries that currently have no elements. Dictionaries with elements
		/// are skipped without a message, and a failed removal is recorded as info while the loop
		/// moves on to the next id. Null or empty input returns an empty result.
		/// </summary>
		public static IResult TryRemoveDicts(ICollection<IIdentifier> ids)
		{
			var retVal = CResult.New("Usunięcie możliwych do usunięcia słowników na podstawie ich identyfikatorów");
			if (ids != null && ids.Count > 0)
			{
				try
				{
					Dictionary<IIdentifier, int> dicts;
					retVal.AddAndVerify(FElements.GetElementsCounts(ids, out dicts));

					// Example: counts {d1: 0, d2: 5, d3: 0} mean RemoveDict is called for d1 and
					// d3 only.
					foreach (var elment in from e in dicts where e.Value == 0 select e.Key)
					{
						var r = RemoveDict(elment);
						if (!r.Success)
						{
							retVal.AddInfo(
								"Wystąpił problem podczas usuwania słownika o id = {0}. Komunikat = {1}",
								elment.IntId,
								r.ToStringShort());
						}
					}
				}
				catch (Exception ex)
				{
					retVal.Add(ex);
				}
			}
			return retVal;
		}
		#endregion

		#region Add/RemoveDictReference
		[Obsolete("Użycie referencji zostało wyłączone"), ObsoleteFrom("12.0.32.0")]
		public static IResult AddDictReference(IIdentifier dictId)
		{
			// The empty array becomes the apps collection that AddDictReferences validates.
			return AddDictReferences(dictId, new string[] { });
		}

		[Obsolete("Użycie referencji zostało wyłączone"), ObsoleteFrom("12.0.32.0")]
		public static IResult AddDictReferences(IIdentifier dictId, ICollection<string> apps)
		{
			// This method only validates its parameters and calls Initialize; on success it
			// returns without doing anything else.
			var myRetVal = EVRIVIKParamsValidator.Validate(FDictsResources.AddDictReferences,
					new CParamValidator("dictId", dictId, null),
					new CParamValidator("apps", apps, apps != null && apps.Count > 0));
			if (myRetVal.Error) return myRetVal;
			myRetVal.Check(Initialize());
			if (myRetVal.Error)
			{
				myRetVal.AddInfo(
						FDictsResources.RUI_OPER_ERROR.FormatString(
							FDictsResources.AddDictReferences, FDictsResources.AddDictReferences));
				return myRetVal;
			}

			return myRetVal;
		}

		[Obsolete("Użycie referencji zostało wyłączone"), ObsoleteFrom("12.0.32.0")]
		public static IResult RemoveDictReferences(IIdentifier dictId, ICollection<string> apps)
		{
			// Like AddDictReferences, this only validates its parameters and initializes, then
			// returns.
			var myRetVal = EVRIVIKParamsValidator.Validate(FDictsResources.RemoveDictReferences,
					new CParamValidator("dictId", dictId, null),
					new CParamValidator("apps", apps, apps != null && apps.Count > 0));
			if (myRetVal.Error) return myRetVal;
			myRetVal.Check(Initialize());
			if (myRetVal.Error)
			{
				myRetVal.AddInfo(
						FDictsResources.RUI_OPER_ERROR.FormatString(
							FDictsResources.RemoveDictReferences, FDictsResources.RemoveDictReferences));
				return myRetVal;
			}

			return myRetVal;
		}

		[Obsolete("Użycie referencji zostało wyłączone"), ObsoleteFrom("12.0.32.0")]
		public static IResult AddDictsReferences(IEnumerable<IIdentifier> dicts)
		{
			// Forwards with an empty apps collection.
			return AddDictsReferences(dicts, new string[] { });
		}
		#endregion
	}
}
