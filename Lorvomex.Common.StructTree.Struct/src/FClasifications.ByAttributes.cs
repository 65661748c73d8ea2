using System;
using System.Collections.Generic;
using System.Data;

using Lorvomex.Common.Application;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Essets;
using Lorvomex.Common.StructTree;
using Lorvomex.Common.Criteria;
using Lorvomex.Common.Dictionaries;

namespace Lorvomex.Common.StructTree.Struct
{
    /// <SUMMARY>
    /// Klasa statyczna przeznaczona do operacji na strukturach klasyfikacyjnych.
    /// </SUMMARY>
    public static partial class FClasifications
    {
		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukiwania Grup (Node) w tabeli)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="requiredElementsGuids">Spełnione elementy</param>
		/// <param name="attributes">One - atrybuty (odpowiedniki) jakimi mają się odznaczać zwrócone w tabeli wyniku</param>
		/// <param name="table">Tabela z elementami spełniającymi wymienione kryteria</param>
		/// ===================================================
		[Obsolete("Używać metody: IResult GetRecordsByAttributes(IIdentifier clasificationId, List<IIdentifier> requiredElements, Dictionary<IIdentifier, object> attributes, out DataTable table)")]
		[ObsoleteFrom("14.0.800.0")]
        public static IResult GetElementsByAttributes(IIdentifier clasificationId, List<Guid> requiredElementsGuids, Dictionary<IIdentifier, object> attributes, out DataTable table)
        {
            // The out value is set to null first so that every early return below leaves the
            // caller with null rather than an unassigned value.
            table = null;
			// Unlike the newer overloads, this one does not validate clasificationId. An empty
			// identifier is passed on to _GetRecordsByDimsValues unchecked.
			CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements);
            // The || short-circuits, so Initialize runs only after validation has passed. If
            // either step fails, the result is returned before the state lock is taken.
            if (!result || !result.Check(Initialize())) {   return result;   }

            // Any exception from the conversion or the lookup is added to the result instead of
            // being thrown. Callers must inspect the returned IResult, not wrap the call in
            // try/catch.
            try
            {
                // The lock is held only for the conversion and the lookup. The using block
                // releases it even when an exception leaves the block.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
					// null and an empty list differ here. null is passed on unchanged, as the
					// overloads without a required set do. An empty list is passed as an empty
					// list.
					List<IIdentifier> requiredElements = null;
					if (requiredElementsGuids != null) {
						requiredElements = new List<IIdentifier>();

						// Order and duplicates are kept. A list of three Guids, one of them
						// repeated, becomes three CIdentifier objects in the same order.
						foreach (Guid guid in requiredElementsGuids)
							requiredElements.Add(new CIdentifier(guid));
					}

					// The table is assigned by the called method. If it throws, table keeps
					// whatever value it had at that point.
					result.Check(_GetRecordsByDimsValues(clasificationId, requiredElements, attributes, out table));
				}
			}
            catch (Exception ex)
            {
				result.Add(ex);
            }
            return result;
		}

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukania Grup - Node)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="requiredElementsGuids">Spełnione elementy</param>
		/// <param name="attributes">Atrybuty (odpowiedniki) jakimi mają się odznaczać</param>
		/// <param name="elements">Elementy spełniające wymienione kryteria</param>
		/// ===================================================
		[Obsolete("Używać metody: IResult GetRecordsByAttributes(IIdentifier clasificationId, List<IIdentifier> requiredElements, Dictionary<IIdentifier, object> attributes, out List<IIdentifier> elements)")]
		[ObsoleteFrom("14.0.800.0")]
        public static IResult GetElementsByAttributes(IIdentifier clasificationId, List<Guid> requiredElementsGuids, Dictionary<IIdentifier, object> attributes, out List<IIdentifier> elements)
        {
            // The out value is set to null first so that failed validation or initialization
            // returns a null list.
            elements = null;
			// This overload rejects a null or empty clasificationId before anything else runs.
			CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements, new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
            // Initialize is not called when parameter validation has already failed, because of
            // the short-circuit in ||.
            if (!result || !result.Check(Initialize())) {   return result;   }
            try
            {
                // The lock covers both the Guid conversion and the lookup. Disposal releases it on
                // every exit path.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
					List<IIdentifier> requiredElements = null;
					// A null Guid list stays null. Any non-null list, even an empty one, is
					// converted element by element.
					if (requiredElementsGuids != null) {
						requiredElements = new List<IIdentifier>();

						foreach (Guid guid in requiredElementsGuids)
							requiredElements.Add(new CIdentifier(guid));
					}

					// Exceptions from here are caught below and recorded in result. elements may
					// then be left at the value the called method reached.
					result.Check(_GetRecordsIdsByDimsValues(clasificationId, requiredElements, attributes, out elements));
				}
			}
            catch (Exception ex)
            {
				result.Add(ex);
            }
            return result;
		}

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukiwania Grup (Node) w tabeli)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="requiredElements">Spełnione elementy</param>
		/// <param name="attributes">One - atrybuty (odpowiedniki) jakimi mają się odznaczać zwrócone w tabeli wyniku</param>
		/// <param name="table">Tabela z elementami spełniającymi wymienione kryteria</param>
		/// ===================================================
		[Obsolete("Uzywaj metody GetRecordsByAttributes")]
		[ObsoleteFrom("14.0.800.0")]
        public static IResult GetElementsByAttributes(IIdentifier clasificationId, List<IIdentifier> requiredElements, Dictionary<IIdentifier, object> attributes, out DataTable table)
        {
            // This wrapper only forwards. Validation, initialization and locking all happen in
            // GetRecordsByAttributes.
            return GetRecordsByAttributes(clasificationId, requiredElements, attributes, out table);
        }

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukiwania Grup (Node) w tabeli)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="requiredRecords">Spełnione elementy</param>
		/// <param name="attributes">One - atrybuty (odpowiedniki) jakimi mają się odznaczać zwrócone w tabeli wyniku</param>
		/// <param name="table">Tabela z elementami spełniającymi wymienione kryteria</param>
		/// ===================================================
		public static IResult GetRecordsByAttributes(IIdentifier clasificationId, List<IIdentifier> requiredRecords, Dictionary<IIdentifier, object> attributes, out DataTable table)
        {
            table = null;
			// A null or empty clasificationId fails validation here, so the lookup never sees it.
			CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements, new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
            // Because of the short-circuit, Initialize runs only when validation succeeded.
            if (!result || !result.Check(Initialize())) {   return result;   }

            try
            {
                // The state lock spans just the lookup and is released by using even if the lookup
                // throws.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
					// requiredRecords is forwarded as given. null and an empty list reach
					// _GetRecordsByDimsValues unchanged.
					result.Check(_GetRecordsByDimsValues(clasificationId, requiredRecords, attributes, out table));
				}
			}
            catch (Exception ex)
            {
				// Exceptions are folded into result, so this method reports failure through its
				// return value only.
				result.Add(ex);
            }
            return result;
		}

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukania Grup - Node)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="requiredElements">Spełnione elementy</param>
		/// <param name="attributes">Atrybuty (odpowiedniki) jakimi mają się odznaczać</param>
		/// <param name="elements">Elementy spełniające wymienione kryteria</param>
		/// ===================================================
		[Obsolete("Uzywaj metody GetRecordsByAttributes")]
		[ObsoleteFrom("14.0.800.0")]
        public static IResult GetElementsByAttributes(IIdentifier clasificationId, List<IIdentifier> requiredElements, Dictionary<IIdentifier, object> attributes, out List<IIdentifier> elements)
        {
            // This wrapper forwards to the IIdentifier overload, which does its own validation and
            // locking.
            return GetRecordsByAttributes(clasificationId, requiredElements, attributes, out elements);
        }

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukania Grup - Node)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="requiredRecords">Spełnione elementy</param>
		/// <param name="attributes">Atrybuty (odpowiedniki) jakimi mają się odznaczać</param>
		/// <param name="elements">Elementy spełniające wymienione kryteria</param>
		/// ===================================================
		public static IResult GetRecordsByAttributes(IIdentifier clasificationId, List<IIdentifier> requiredRecords, Dictionary<IIdentifier, object> attributes, out List<IIdentifier> elements)
        {
            elements = null;
			// A null or empty clasificationId is rejected before initialization or locking.
			CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements, new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
            // Initialize is skipped if validation has already failed.
            if (!result || !result.Check(Initialize())) {   return result;   }
            try
            {
                // The lock is disposed on every path, including when the lookup throws.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
					// The id list is produced by the called method. records-style callers get null
					// when a check fails before this point.
					result.Check(_GetRecordsIdsByDimsValues(clasificationId, requiredRecords, attributes, out elements));
				}
			}
            catch (Exception ex)
            {
				result.Add(ex);
            }
            return result;
		}

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukiwania Grup (Node) w tabeli)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="attributes">One - atrybuty (odpowiedniki) jakimi mają się odznaczać zwrócone w tabeli wyniku</param>
		/// <param name="table">Tabela z elementami spełniającymi wymienione kryteria</param>
		/// ===================================================
		[Obsolete("Uzywaj metody GetRecordsByAttributes")]
		[ObsoleteFrom("14.0.800.0")]
        public static IResult GetElementsByAttributes(IIdentifier clasificationId, Dictionary<IIdentifier, object> attributes, out DataTable table)
        {
            // This wrapper forwards with no required set. The target passes null for it.
            return GetRecordsByAttributes(clasificationId, attributes, out table);
        }

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukiwania Grup (Node) w tabeli)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="attributes">One - atrybuty (odpowiedniki) jakimi mają się odznaczać zwrócone w tabeli wyniku</param>
		/// <param name="table">Tabela z elementami spełniającymi wymienione kryteria</param>
		/// ===================================================
		public static IResult GetRecordsByAttributes(IIdentifier clasificationId, Dictionary<IIdentifier, object> attributes, out DataTable table)
        {
            // The out table starts as null, which is what callers see when a check fails.
            table = null;
			// clasificationId is not validated in this overload. Only the generic parameter
			// validation runs.
			CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements);
			// Unlike the || form, Initialize runs even when validation has already failed. Its
			// outcome is merged into result before Success is tested.
			result.Check(Initialize());
			// Both the validation result and the Initialize result must succeed before any lookup
			// happens.
			if (!result.Success) {   return result;   }
            try
            {
                // The lock is held only while the lookup runs and is released by using on any
                // exit.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Passing null for the required records means no restriction to a subset.
                    result.Check(_GetRecordsByDimsValues(clasificationId, null, attributes, out table));
                }
            }
            catch (Exception ex)
            {
				result.Add(ex);
            }
            return result;
		}

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukania Grup - Node)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="attributes">Atrybuty (odpowiedniki) jakimi mają się odznaczać</param>
		/// <param name="elements">Elementy spełniające wymienione kryteria</param>
		/// ===================================================
		[Obsolete("Uzywaj metody GetRecordsByAttributes")]
		[ObsoleteFrom("14.0.800.0")]
        public static IResult GetElementsByAttributes(IIdentifier clasificationId, Dictionary<IIdentifier, object> attributes, out List<IIdentifier> elements)
        {
            // This wrapper forwards unchanged to the overload without a required set.
            return GetRecordsByAttributes(clasificationId, attributes, out elements);
        }

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukania Grup - Node)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="attributes">Atrybuty (odpowiedniki) jakimi mają się odznaczać</param>
		/// <param name="records">Elementy spełniające wymienione kryteria</param>
		/// ===================================================
		public static IResult GetRecordsByAttributes(IIdentifier clasificationId, Dictionary<IIdentifier, object> attributes, out List<IIdentifier> records)
        {
            // The out list starts as null so that early returns hand back null.
            records = null;
			// No clasificationId check is made here. It reaches the lookup as given.
			CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements);
			// Initialize is called regardless of the validation outcome. Both outcomes are
			// collected in result.
			result.Check(Initialize());
			// Only a fully successful result lets the lookup run.
			if (!result.Success) {   return result;   }
            try
            {
                // The lock scope is the single lookup call and is released on any exit.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // null for the required records leaves the search over the whole
                    // classification.
                    result.Check(_GetRecordsIdsByDimsValues(clasificationId, null, attributes, out records));
                }
            }
            catch (Exception ex)
            {
				result.Add(ex);
            }
            return result;
		}


		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="attributes">One - atrybuty (odpowiedniki) jakimi mają się odznaczać zwrócone w tabeli wyniku</param>
		/// <param name="table">Tabela z elementami spełniającymi wymienione kryteria</param>
		/// ===================================================
		[Obsolete("Uzywaj metody GetRecordsByAttributes")]
		[ObsoleteFrom("14.0.800.0")]
        public static IResult GetElementsByAttributes(IIdentifier clasificationId, Dictionary<IIdentifier, IIdentifier> attributes, out DataTable table)
        {
            // This wrapper forwards. The identifier-valued attributes are converted in the target
            // method.
            return GetRecordsByAttributes(clasificationId, attributes, out table);
        }

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="attributes">One - atrybuty (odpowiedniki) jakimi mają się odznaczać zwrócone w tabeli wyniku</param>
		/// <param name="table">Tabela z elementami spełniającymi wymienione kryteria</param>
		/// ===================================================
		public static IResult GetRecordsByAttributes(IIdentifier clasificationId, Dictionary<IIdentifier, IIdentifier> attributes, out DataTable table)
        {
            table = null;
			// A null or empty clasificationId fails here, before attributes are touched.
			CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements, new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
            // The short-circuit keeps Initialize from running after a validation failure.
            if (!result || !result.Check(Initialize())) {   return result;   }
            try
            {
                // The conversion runs inside the lock, so the lock covers it as well as the
                // lookup.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // The lookup takes object values. Each identifier value is reduced to its
                    // GuidId before matching.
                    Dictionary<IIdentifier, object> _attributes = new Dictionary<IIdentifier, object>();
                    // A null attributes dictionary or a null value throws here. The exception is
                    // caught below and recorded in result. Keys cannot repeat, since they come
                    // from a dictionary. Two entries become two entries.
                    foreach (KeyValuePair<IIdentifier, IIdentifier> keyValue in attributes)
                        _attributes.Add(keyValue.Key, keyValue.Value.GuidId);

                    // No required set is given, so matching is over the whole classification.
                    result.Check(_GetRecordsByDimsValues(clasificationId, null, _attributes, out table));
                }
            }
            catch (Exception ex)
            {
				// Exceptions, including those from the attribute conversion, are recorded rather
				// than rethrown.
				result.Add(ex);
            }
            return result;
		}

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="attributes">Atrybuty (odpowiedniki) jakimi mają się odznaczać</param>
		/// <param name="elements">Elementy spełniające wymienione kryteria</param>
		/// ===================================================
		[Obsolete("Uzywaj metody GetRecordsByAttributes")]
		[ObsoleteFrom("14.0.800.0")]
        public static IResult GetElementsByAttributes(IIdentifier clasificationId, Dictionary<IIdentifier, IIdentifier> attributes, out List<IIdentifier> elements)
        {
            // This wrapper forwards to the identifier-valued overload returning ids.
            return GetRecordsByAttributes(clasificationId, attributes, out elements);
        }

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="attributes">Atrybuty (odpowiedniki) jakimi mają się odznaczać</param>
		/// <param name="records">Elementy spełniające wymienione kryteria</param>
		/// ===================================================
		public static IResult GetRecordsByAttributes(IIdentifier clasificationId, Dictionary<IIdentifier, IIdentifier> attributes, out List<IIdentifier> records)
        {
            records = null;
			// The clasificationId must be non-null and non-empty to pass validation.
			CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements, new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
            // Initialize runs only after validation passes.
            if (!result || !result.Check(Initialize())) {   return result;   }
            try
            {
                // The lock is held across both the conversion and the lookup.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Values are stored as their GuidId, so matching is by Guid, not by identifier
                    // object.
                    Dictionary<IIdentifier, object> _attributes = new Dictionary<IIdentifier, object>();
                    // A null dictionary or null value throws inside the try block. The caller sees
                    // it through result.
                    foreach (KeyValuePair<IIdentifier, IIdentifier> keyValue in attributes)
                        _attributes.Add(keyValue.Key, keyValue.Value.GuidId);

                    // null for the required records means no subset restriction.
                    result.Check(_GetRecordsIdsByDimsValues(clasificationId, null, _attributes, out records));
                }
            }
            catch (Exception ex)
            {
				// Failures surface only through the returned result.
				result.Add(ex);
            }
            return result;
		}

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukiwania Grup (Node) w tabeli)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="requiredElementsGuids">Spełnione elementy</param>
		/// <param name="attributes">One - atrybuty (odpowiedniki) jakimi mają się odznaczać zwrócone w tabeli wyniku</param>
		/// <param name="table">Tabela z elementami spełniającymi wymienione kryteria</param>
		/// ===================================================
		[Obsolete("Używać metody: IResult GetRecordsByAttributes(IIdentifier clasificationId, List<IIdentifier> requiredElements, Dictionary<IIdentifier, IIdentifier> attributes, out DataTable table)")]
		[ObsoleteFrom("14.0.800.0")]
        public static IResult GetElementsByAttributes(IIdentifier clasificationId, List<Guid> requiredElementsGuids, Dictionary<IIdentifier, IIdentifier> attributes, out DataTable table)
        {
            // Early returns leave table as null.
            table = null;
			// This Guid-list overload, unlike the object-valued one, does validate
			// clasificationId.
			CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements, new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
            // The short-circuit means Initialize is skipped after a validation failure.
            if (!result || !result.Check(Initialize())) {   return result;   }

            try
            {
                // Both conversions happen under the lock, which is released on every exit path.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Attributes are converted first. If that throws, the Guid list is never
                    // built.
                    Dictionary<IIdentifier, object> _attributes = new Dictionary<IIdentifier, object>();
                    // A null value or a null dictionary raises an exception, which is recorded in
                    // result below.
                    foreach (KeyValuePair<IIdentifier, IIdentifier> keyValue in attributes)
                        _attributes.Add(keyValue.Key, keyValue.Value.GuidId);

                    // null Guids stay null, meaning no restriction. An empty list stays an empty
                    // list.
                    List<IIdentifier> requiredElements = null;
					if (requiredElementsGuids != null) {
					    requiredElements = new List<IIdentifier>();

						// Each Guid becomes one CIdentifier, keeping order and duplicates.
						foreach (Guid guid in requiredElementsGuids)
							requiredElements.Add(new CIdentifier(guid));
					}

					// The converted attributes and required set go to the table-returning lookup.
					result.Check(_GetRecordsByDimsValues(clasificationId, requiredElements, _attributes, out table));
				}
			}
            catch (Exception ex)
            {
				// Exceptions from either conversion or from the lookup end up in result.
				result.Add(ex);
            }
            return result;
		}

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukiwania Grup (Node) w tabeli)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="requiredElementsGuids">Spełnione elementy</param>
		/// <param name="attributes">One - atrybuty (odpowiedniki) jakimi mają się odznaczać zwrócone w tabeli wyniku</param>
		/// <param name="elements">Elementy spełniające wymienione kryteria</param>
		/// ===================================================
		[Obsolete("Używać metody: IResult GetRecordsByAttributes(IIdentifier clasificationId, List<IIdentifier> requiredElements, Dictionary<IIdentifier, IIdentifier> attributes, out List<IIdentifier> elements)")]
		[ObsoleteFrom("14.0.800.0")]
        public static IResult GetElementsByAttributes(IIdentifier clasificationId, List<Guid> requiredElementsGuids, Dictionary<IIdentifier, IIdentifier> attributes, out List<IIdentifier> elements)
        {
            // Callers receive null when validation or initialization fails.
            elements = null;
			// clasificationId must be non-empty to pass.
			CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements, new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
            // Initialize is skipped if validation has already failed.
            if (!result || !result.Check(Initialize())) {   return result;   }
            try
            {
                // The lock covers the conversions and the lookup. Disposal releases it.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Identifier values become their GuidId, since the lookup compares object
                    // values.
                    Dictionary<IIdentifier, object> _attributes = new Dictionary<IIdentifier, object>();
                    // A null value or a null dictionary throws here and is caught below.
                    foreach (KeyValuePair<IIdentifier, IIdentifier> keyValue in attributes)
                        _attributes.Add(keyValue.Key, keyValue.Value.GuidId);

                    // null is kept as null. Any list is copied element by element, including an
                    // empty one.
                    List<IIdentifier> requiredElements = null;
					if (requiredElementsGuids != null) {
					    requiredElements = new List<IIdentifier>();

						foreach (Guid guid in requiredElementsGuids)
							requiredElements.Add(new CIdentifier(guid));
					}

					// The id-returning lookup receives the converted arguments.
					result.Check(_GetRecordsIdsByDimsValues(clasificationId, requiredElements, _attributes, out elements));
				}
			}
            catch (Exception ex)
            {
				// Failure is reported only through the returned result.
				result.Add(ex);
            }
            return result;
		}

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukiwania Grup (Node) w tabeli)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="requiredElements">Spełnione elementy</param>
		/// <param name="attributes">One - atrybuty (odpowiedniki) jakimi mają się odznaczać zwrócone w tabeli wyniku</param>
		/// <param name="table">Tabela z elementami spełniającymi wymienione kryteria</param>
		/// ===================================================
		[Obsolete("Uzywaj metody GetRecordsByAttributes")]
		[ObsoleteFrom("14.0.800.0")]
        public static IResult GetElementsByAttributes(IIdentifier clasificationId, List<IIdentifier> requiredElements, Dictionary<IIdentifier, IIdentifier> attributes, out DataTable table)
        {
            // This wrapper forwards. Conversion and checks happen in the target.
            return GetRecordsByAttributes(clasificationId, requiredElements, attributes, out table);
        }

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukiwania Grup (Node) w tabeli)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="requiredRecords">Spełnione elementy</param>
		/// <param name="attributes">One - atrybuty (odpowiedniki) jakimi mają się odznaczać zwrócone w tabeli wyniku</param>
		/// <param name="table">Tabela z elementami spełniającymi wymienione kryteria</param>
		/// ===================================================
		public static IResult GetRecordsByAttributes(IIdentifier clasificationId, List<IIdentifier> requiredRecords, Dictionary<IIdentifier, IIdentifier> attributes, out DataTable table)
        {
            // Early returns leave table as null.
            table = null;
			// A null or empty clasificationId stops the call here.
			CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements, new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
            // Initialize does not run after a failed validation.
            if (!result || !result.Check(Initialize())) {   return result;   }
            try
            {
                // The lock is held for the conversion and the lookup and released on any exit.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Each value is stored as its GuidId for comparison by the lookup.
                    Dictionary<IIdentifier, object> _attributes = new Dictionary<IIdentifier, object>();
					// A null dictionary or a null value throws, and the catch below records it.
					foreach (KeyValuePair<IIdentifier, IIdentifier> keyValue in attributes)
						_attributes.Add(keyValue.Key, keyValue.Value.GuidId);

					// requiredRecords is passed as given. null means no restriction.
					result.Check(_GetRecordsByDimsValues(clasificationId, requiredRecords, _attributes, out table));
				}
			}
            catch (Exception ex)
            {
				// Exceptions are collected in result, not propagated.
				result.Add(ex);
            }
            return result;
		}

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukiwania Grup (Node) w tabeli)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="requiredElements">Spełnione elementy</param>
		/// <param name="attributes">One - atrybuty (odpowiedniki) jakimi mają się odznaczać zwrócone w tabeli wyniku</param>
		/// <param name="elements">Elementy spełniające wymienione kryteria</param>
		/// ===================================================
		[Obsolete("Uzywaj metody GetRecordsByAttributes")]
		[ObsoleteFrom("14.0.800.0")]
        public static IResult GetElementsByAttributes(IIdentifier clasificationId, List<IIdentifier> requiredElements, Dictionary<IIdentifier, IIdentifier> attributes, out List<IIdentifier> elements)
        {
            // This wrapper forwards to the id-returning overload.
            return GetRecordsByAttributes(clasificationId, requiredElements, attributes, out elements);
        }

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzająca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości), stosuje funkcję porównania Like (właściwe do wyszukiwania Grup (Node) w tabeli)
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="requiredRecords">Spełnione elementy</param>
		/// <param name="attributes">One - atrybuty (odpowiedniki) jakimi mają się odznaczać zwrócone w tabeli wyniku</param>
		/// <param name="records">Elementy spełniające wymienione kryteria</param>
		/// ===================================================
		public static IResult GetRecordsByAttributes(IIdentifier clasificationId, List<IIdentifier> requiredRecords, Dictionary<IIdentifier, IIdentifier> attributes, out List<IIdentifier> records)
        {
            // Early returns leave records as null.
            records = null;
			// The clasificationId must be non-empty.
			CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements, new CParamValidator("clasificationId", clasificationId, !CIdentifier.IsNullOrEmpty(clasificationId)));
            // Initialize is skipped after a validation failure.
            if (!result || !result.Check(Initialize())) {   return result;   }
            try
            {
                // The lock spans the conversion and the lookup.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
                    // Values are reduced to GuidId before matching.
                    Dictionary<IIdentifier, object> _attributes = new Dictionary<IIdentifier, object>();
					// A null dictionary or a null value throws inside the try block and is
					// recorded below.
					foreach (KeyValuePair<IIdentifier, IIdentifier> keyValue in attributes)
						_attributes.Add(keyValue.Key, keyValue.Value.GuidId);

					// requiredRecords is forwarded unchanged, so null and empty stay distinct.
					result.Check(_GetRecordsIdsByDimsValues(clasificationId, requiredRecords, _attributes, out records));
				}
			}
            catch (Exception ex)
            {
				// Failure surfaces only through result.
				result.Add(ex);
            }
            return result;
		}

		/// <SUMMARY>
		/// Metoda zwracająca element klasyfikacji na podstawie identyfikatora
		/// elementu oraz identyfikatora klasyfikacji.
		/// </SUMMARY>
		/// <param name="clasificationId">Identyfikator klasyfikacji</param>
		/// <param name="elementId">Identyfikator elementu</param>
		/// <param name="values">Zwracane wartości elementu</param>
		[Obsolete("Uzywaj metody GetRecord")]
		[ObsoleteFrom("14.0.800.0")]
		public static IResult GetElement(IIdentifier clasificationId, IIdentifier elementId, out Dictionary<string, object> values)
        {
            // This wrapper forwards to GetRecord, which does all checking.
            return GetRecord(clasificationId, elementId, out values);
        }

		/// <SUMMARY>
		/// Metoda zwraca wszystkie węzły danej klasyfikacji.
		/// </SUMMARY>
		/// <param name="clasificationId">Identyfikator klasyfikacji</param>
		/// <param name="elements">Lista wszystkich węzłów w klasyfikacji</param>
		[Obsolete("Uzywaj metody GetAllRecords")]
		[ObsoleteFrom("14.0.800.0")]
		public static IResult GetAllElements(IIdentifier clasificationId, out List<IIdentifier> elements)
        {
            // This wrapper forwards to GetAllRecords.
            return GetAllRecords(clasificationId, out elements);
        }

		/// <SUMMARY>
		/// Metoda zwracająca element klasyfikacji na podstawie identyfikatora
		/// elementu oraz identyfikatora klasyfikacji.
		/// </SUMMARY>
		/// <param name="clasificationId">Identyfikator klasyfikacji</param>
		/// <param name="elementId">Identyfikator elementu</param>
		/// <param name="table">Tabela z danymi elementu</param>
		[Obsolete("Uzywaj metody GetRecord")]
		[ObsoleteFrom("14.0.800.0")]
		public static IResult GetElement(IIdentifier clasificationId, IIdentifier elementId, out DataTable table)
        {
            // This wrapper forwards to GetRecord, returning a table.
            return GetRecord(clasificationId, elementId, out table);
        }

		/// <SUMMARY>
		/// Metoda zwraca wszystkie węzły danej klasyfikacji.
		/// </SUMMARY>
		/// <param name="clasificationId">Identyfikator klasyfikacji</param>
		/// <param name="table">Tabela wszystkich węzłów w klasyfikacji</param>
		[Obsolete("Uzywaj metody GetAllRecords")]
		[ObsoleteFrom("14.0.800.0")]
        public static IResult GetAllElements(IIdentifier clasificationId, out DataTable table)
        {
            // This wrapper forwards to GetAllRecords, returning a table.
            return GetAllRecords(clasificationId, out table);
        }

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzajaca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości) - z uwzględnieniem tylko podzbioru elementów
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="requiredElementsGuids">Spełnione elementy</param>
		/// <param name="table">Tabela z elementami spełniającymi wymienione kryteria</param>
		/// ===================================================
		[Obsolete("Uzywac metody: IResult GetRecords(IIdentifier clasificationId, List<IIdentifier> requiredElements, out DataTable table)")]
		[ObsoleteFrom("14.0.800.0")]
        public static IResult GetElements(IIdentifier clasificationId, List<Guid> requiredElementsGuids, out DataTable table)
        {
            // Early returns leave table as null.
            table = null;
			// clasificationId is not validated in this overload.
			CResult result = EVRIVIKParamsValidator.Validate(ClasificationsResources.ClasificationGetElements);
			// Initialize runs even if validation failed, and its result is merged in.
			result.Check(Initialize());
			// Both the validation and Initialize must succeed before the lookup.
			if (!result.Success) {   return result;   }
            try
            {
                // The lock covers the conversion and the lookup and is released on any exit.
                using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                {
					// null Guids mean no restriction. An empty list is passed as empty.
					List<IIdentifier> requiredElements = null;
					if (requiredElementsGuids != null) {
						requiredElements = new List<IIdentifier>();

						// Order and duplicates of the Guids are kept.
						foreach (Guid guid in requiredElementsGuids)
							requiredElements.Add(new CIdentifier(guid));
					}

					// Passing null attributes means no attribute criteria, so only the required
					// set limits the rows.
					result.Check(_GetRecordsByDimsValues(clasificationId, requiredElements, null, out table));
				}
			}
            catch (Exception ex)
            {
				// Exceptions are recorded in result instead of being thrown.
				result.Add(ex);
            }
            return result;
		}

		/// ===================================================
		/// <SUMMARY>
		/// Metoda sprawdzajaca czy Dany element klasyfikacji spełnia podane wartości (odpowiedniki wartości) - z uwzględnieniem tylko podzbioru elementów
		/// </SUMMARY>
		/// <param name="clasificationId">Klasyfikacja</param>
		/// <param name="requiredElements">Spełnione elementy</param>
		/// <param name="table">Tabela z elementami spełniającymi wymienione kryteria</param>
		/// ===================================================
		[Obsolete("Uzywaj metody GetRecords")]
		[ObsoleteFrom("14.0.800.0")]
        public static IResult GetElements(IIdentifier clasificationId, List<IIdentifier> requiredElements, out DataTable table)
        {
            // This wrapper forwards to GetRecords, which does the checking and locking.
            return GetRecords(clasificationId, requiredElements, out table);
        }
    }
}
