using System;
using System.Collections.Generic;

using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree;

namespace Lorvomex.Common.StructTree.Struct
{
	public static partial class FElementKind
		{

		/// <summary>
		/// <para>Implementuje udostępnienie predefiniowanych warunków, które można
		/// w prosty sposób złożyć w bardziej skomplikowane wyrażenia i zastosować
		/// jako warunek działania pozostałych metod.</para>
		/// 
		/// <para>Warunki referują do nazwy tabeli i jej kolumn</para>
		/// 
		/// </summary>
		public static class Filter
		{
			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie dopasowania wzorca maski do nazwy rodzaju elementu.</para>
			/// 
			/// </summary>
			/// <param name="likeMask">Wzorzec maski, do którego porównywane są wartości w kolumnie odpowiedzialnej za przechowywanie nazwy</param>
			public static IResult ByNameLike(string likeMask, out IList<IElementKind> elemKinds)
			{
				// The Like mask goes to the data layer as given; wildcards are not added here.
				return ByCustom(new CCondition[]
							{new CCondition(
								Structs.ElemKind.Name, 
								SSOperationType.Like,
								likeMask)},
							out elemKinds);
			}
			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie dopasowania wzorca maski do skrótu (identyfikatora) w rodzaju elementu.</para>
			/// 
			/// </summary>
			/// <param name="likeMask">Wzorzec maski, do którego porównywane są wartości w kolumnie odpowiedzialnej za przechowywanie skrótu</param>
			public static IResult ByShortcutLike(string likeMask, out IList<IElementKind> elemKinds)
			{
				return ByCustom(new CCondition[]
							{new CCondition(
								Structs.ElemKind.Shortcut, 
								SSOperationType.Like,
								likeMask)},
							out elemKinds);
			}
			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie numerycznego identyfikatora rodzaju elemenku.</para>
			/// 
			/// </summary>
			/// <param name="id">Poszukiwany identyfikator</param>
			/// <param name="bordersCounts">Wlicza granice, gdy równa sie 
			/// <c>true</c></param>
			public static IResult ByIdGreaterThan(IIdentifier id, bool bordersCounts, out IList<IElementKind> elemKinds)
			{
				// bordersCounts picks >= over >. For id 5 and true, kinds 5, 6 and on match.
				return ByCustom(new CCondition[]
							{new CCondition(
								Structs.ElemKind.Id,
								bordersCounts ? 
										SSOperationType.GreaterOrEqual : 
										SSOperationType.Greater,
								id.IntId)},
							out elemKinds);
			}
			/// <summary>
			///<para> Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie numerycznego identyfikatora rodzaju elemenku.</para>
			/// 
			/// </summary>
			/// <param name="id">Poszukiwany idfentyfikator</param>
			/// <param name="bordersCounts">Wlicza granice, gdy równa sie <c>true</c></param>
			public static IResult ByIdLessThan(IIdentifier id, bool bordersCounts, out IList<IElementKind> elemKinds)
			{
				return ByCustom(new CCondition[]
							{new CCondition(
								Structs.ElemKind.Id,
								bordersCounts ? 
										SSOperationType.LessOrEqual : 
										SSOperationType.Less,
								id.IntId)},
							out elemKinds);
			}
			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie maski spdofo identyfikującej wartość Guida.</para>
			/// 
			/// </summary>
			/// <param name="guidMask">Maska identyfikująca guida</param>
			public static IResult ByGuidMask(string guidMask, out IList<IElementKind> elemKinds)
			{
				// Like applied to the Guid column; how a guid is matched against text is left to
				// the data layer.
				return ByCustom(new CCondition[]
							{new CCondition(
								Structs.ElemKind.Guid,
								SSOperationType.Like,
								guidMask)},
							out elemKinds);
			}
			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie zakresu, w którym mogą się znajdować numeryczne id.</para>
			/// 
			/// </summary>
			/// <param name="idFrom">Lewa krawędź zakresu</param>
			/// <param name="idTo">Prawa krawędź zakresu</param>
			/// <param name="bordersCounts">Gdy równa się <c>true</c> to wlicza końce zakresu</param>
			public static IResult ByIdInRange(IIdentifier idFrom,
											  IIdentifier idTo, 
											  bool bordersCounts,
											  out IList<IElementKind> elemKinds)
			{
				// The two bounds are ANDed, so idFrom above idTo gives an empty list.
				return ByCustom(new CCondition[]
							{new CCondition(
								Structs.ElemKind.Id,
								bordersCounts ? 
										SSOperationType.GreaterOrEqual : 
										SSOperationType.Greater,
								idFrom.IntId),
							 new CCondition(
								Structs.ElemKind.Id,
								bordersCounts ? 
										SSOperationType.LessOrEqual : 
										SSOperationType.Less,
								idTo.IntId)},
							out elemKinds);
			}
			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie wyrażenia alternatywnego: wartość id jest poza zakresem</para>
			/// 
			/// </summary>
			/// <param name="idFrom">Lewa krawędź zakresu</param>
			/// <param name="idTo">Prawa krawędź zakresu</param>
			/// <param name="bordersCounts">Gdy równa się <c>true</c> to wlicza końce zakresu</param>		
			public static IResult ByIdNotInRange(IIdentifier idFrom,
											  IIdentifier idTo, 
											  bool bordersCounts,
											  out IList<IElementKind> elemKinds)
			{
				// The second condition carries SSLogic.Or, so the filter is id below the lower
				// bound or above the upper. For 3 and 7 with true: id <= 3 or id >= 7, which also
				// takes in the endpoints themselves.
				return ByCustom(new CCondition[]
							{new CCondition(
								Structs.ElemKind.Id,
								bordersCounts ? 
										SSOperationType.LessOrEqual : 
										SSOperationType.Less,
								idFrom.IntId),
							 new CCondition(
								SSLogic.Or,
								Structs.ElemKind.Id,
								bordersCounts ? 
										SSOperationType.GreaterOrEqual : 
										SSOperationType.Greater,
								idTo.IntId)},
							out elemKinds);
			}
			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie wartości typu. </para>
			/// 
			/// </summary>
			/// <param name="type">Wartość typu typu rodzaju elementu</param>
			public static IResult ByElementKindType(ElementKindType type, out IList<IElementKind> elemKinds)
			{
				// RePinElementKindsChangesNotifications uses this with BO to pick the kinds whose
				// change contexts get subscribed.
				return ByCustom(
					 new CCondition[]
					 { new CCondition(Structs.srcDS.ElementKinds.ElementTypeColumn, 
						 SSOperationType.Equal, (int)type) },
					 out elemKinds);
			}
			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie wyrażenia alternatywnego: wartość typu nie równa się konkretnej wartości typu. </para>
			/// 
			/// </summary>
			/// <param name="type">Wartość typu typu rodzaju elementu</param>
			public static IResult ByElementKindNotType(ElementKindType type, out IList<IElementKind> elemKinds)
			{
				return ByCustom(
					 new CCondition[]
					 { new CCondition(Structs.srcDS.ElementKinds.ElementTypeColumn, 
						 SSOperationType.NotEqual, (int)type) },
					 out elemKinds);
			}
			/// <summary>
			/// <para>Podstawowa usługa, pozwalająca na filtrowanie danych na bazie
			/// warunków (Lorvomex.Common.DAL.ICondition) z użyciem operatorów
			/// agregujących (Lorvomex.Common.DAL.IAggregate).</para>
			/// 
			/// </summary>
			/// <param name="conditions">Warunki poszukiwania</param>
			/// <param name="aggregates">Operatory agregujące do warunków poszukiwania</param>
			internal static IResult ByCustom(IEnumerable<ICondition> conditions, 
												IEnumerable<IAggregate> aggregates,
												out IList<IElementKind> elemKinds)
			{
				elemKinds = null;
				IResult res = Initialize();
				if (res.Error)
					return res;
                DataSetStruct.ElementKindsDataTable dt;
			    CResult ourRes = new CResult(ByCustom(conditions, aggregates, out dt));
                try
                {
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                    {
                        if (ourRes.Success)
                        {
                            // When the table read fails, elemKinds stays null and the error is
                            // passed on in the result.
                            elemKinds = new List<IElementKind>(dt.Count);
                            foreach (DataSetStruct.ElementKindsRow row in dt)
                            {
                                CElementKind r = InstanceFromRow(row);
                                elemKinds.Add(r);
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    ourRes.Add(exc);
                }
                return ourRes;
			}
			/// <summary>
			/// <para>Podstawowa usługa, pozwalająca na filtrowanie danych na bazie
			/// warunków (Lorvomex.Common.DAL.ICondition) bez użycia jawnych operatorów
			/// agregujących (Lorvomex.Common.DAL.IAggregate).</para>
			/// 
			/// </summary>
			/// <param name="conditions">Warunki poszukiwania</param>
			internal static IResult ByCustom(IEnumerable<ICondition> conditions, out IList<IElementKind> elemKinds)
			{
				return ByCustom(conditions, new IAggregate[0], out elemKinds);
			}

			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie dopasowania wzorca maski do nazwy rodzaju elementu.</para>
			/// 
			/// </summary>
			/// <param name="likeMask">Wzorzec maski, do którego porównywane są wartości w kolumnie odpowiedzialnej za przechowywanie nazwy</param>
			public static IResult ByNameLike(string likeMask, out DataSetStruct.ElementKindsDataTable elemKinds)
			{
				return ByCustom(new CCondition[]
							{new CCondition(
								Structs.ElemKind.Name, 
								SSOperationType.Like,
								likeMask)},
							out elemKinds);
			}
			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie dopasowania wzorca maski do skrótu (identyfikatora) w rodzaju elementu.</para>
			/// 
			/// </summary>
			/// <param name="likeMask">Wzorzec maski, do którego porównywane są wartości w kolumnie odpowiedzialnej za przechowywanie skrótu</param>
			public static IResult ByShortcutLike(string likeMask, out DataSetStruct.ElementKindsDataTable elemKinds)
			{
				return ByCustom(new CCondition[]
							{new CCondition(
								Structs.ElemKind.Shortcut, 
								SSOperationType.Like,
								likeMask)},
							out elemKinds);
			}
			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie numerycznego identyfikatora rodzaju elemenku.</para>
			/// 
			/// </summary>
			/// <param name="id">Poszukiwany identyfikator</param>
			/// <param name="bordersCounts">Wlicza granice, gdy równa sie 
			/// <c>true</c></param>
			public static IResult ByIdGreaterThan(IIdentifier id, bool bordersCounts, out DataSetStruct.ElementKindsDataTable elemKinds)
			{
				return ByCustom(new CCondition[]
							{new CCondition(
								Structs.ElemKind.Id,
								bordersCounts ? 
										SSOperationType.GreaterOrEqual : 
										SSOperationType.Greater,
								id.IntId)},
							out elemKinds);
			}
			/// <summary>
			///<para> Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie numerycznego identyfikatora rodzaju elemenku.</para>
			/// 
			/// </summary>
			/// <param name="id">Poszukiwany idfentyfikator</param>
			/// <param name="bordersCounts">Wlicza granice, gdy równa sie <c>true</c></param>
			public static IResult ByIdLessThan(IIdentifier id, bool bordersCounts, out DataSetStruct.ElementKindsDataTable elemKinds)
			{
				return ByCustom(new CCondition[]
							{new CCondition(
								Structs.ElemKind.Id,
								bordersCounts ? 
										SSOperationType.LessOrEqual : 
										SSOperationType.Less,
								id.IntId)},
							out elemKinds);
			}
			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie maski spdofo identyfikującej wartość Guida.</para>
			/// 
			/// </summary>
			/// <param name="guidMask">Maska identyfikująca guida</param>
			public static IResult ByGuidMask(string guidMask, out DataSetStruct.ElementKindsDataTable elemKinds)
			{
				return ByCustom(new CCondition[]
							{new CCondition(
								Structs.ElemKind.Guid,
								SSOperationType.Like,
								guidMask)},
							out elemKinds);
			}
			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie zakresu, w którym mogą się znajdować numeryczne id.</para>
			/// 
			/// </summary>
			/// <param name="idFrom">Lewa krawędź zakresu</param>
			/// <param name="idTo">Prawa krawędź zakresu</param>
			/// <param name="bordersCounts">Gdy równa się <c>true</c> to wlicza końce zakresu</param>
			public static IResult ByIdInRange(IIdentifier idFrom,
											  IIdentifier idTo, 
											  bool bordersCounts,
											  out DataSetStruct.ElementKindsDataTable elemKinds)
			{
				return ByCustom(new CCondition[]
							{new CCondition(
								Structs.ElemKind.Id,
								bordersCounts ? 
										SSOperationType.GreaterOrEqual : 
										SSOperationType.Greater,
								idFrom.IntId),
							 new CCondition(
								Structs.ElemKind.Id,
								bordersCounts ? 
										SSOperationType.LessOrEqual : 
										SSOperationType.Less,
								idTo.IntId)},
							out elemKinds);
			}
			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie wyrażenia alternatywnego: wartość id jest poza zakresem</para>
			/// 
			/// </summary>
			/// <param name="idFrom">Lewa krawędź zakresu</param>
			/// <param name="idTo">Prawa krawędź zakresu</param>
			/// <param name="bordersCounts">Gdy równa się <c>true</c> to wlicza końce zakresu</param>		
			public static IResult ByIdNotInRange(IIdentifier idFrom,
											  IIdentifier idTo, 
											  bool bordersCounts,
											  out DataSetStruct.ElementKindsDataTable elemKinds)
			{
				return ByCustom(new CCondition[]
							{new CCondition(
								Structs.ElemKind.Id,
								bordersCounts ? 
										SSOperationType.LessOrEqual : 
										SSOperationType.Less,
								idFrom.IntId),
							 new CCondition(
								SSLogic.Or,
								Structs.ElemKind.Id,
								bordersCounts ? 
										SSOperationType.GreaterOrEqual : 
										SSOperationType.Greater,
								idTo.IntId)},
							out elemKinds);
			}
			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie wartości typu. </para>
			/// 
			/// </summary>
			/// <param name="type">Wartość typu typu rodzaju elementu</param>
			public static IResult ByElementKindType(ElementKindType type, out DataSetStruct.ElementKindsDataTable elemKinds)
			{
				return ByCustom(
					 new CCondition[]
					 { new CCondition(Structs.srcDS.ElementKinds.ElementTypeColumn, 
						 SSOperationType.Equal, (int)type) },
					 out elemKinds);
			}
			/// <summary>
			/// <para>Implementuje usługę filtrowania rodzajów elementów (Structs.ElemKind) na 
			/// bazie wyrażenia alternatywnego: wartość typu nie równa się konkretnej wartości typu. </para>
			/// 
			/// </summary>
			/// <param name="type">Wartość typu typu rodzaju elementu</param>
			public static IResult ByElementKindNotType(ElementKindType type, out DataSetStruct.ElementKindsDataTable elemKinds)
			{
				return ByCustom(
					 new CCondition[]
					 { new CCondition(Structs.srcDS.ElementKinds.ElementTypeColumn, 
						 SSOperationType.NotEqual, (int)type) },
					 out elemKinds);
			}
			/// <summary>
			/// <para>Podstawowa usługa, pozwalająca na filtrowanie danych na bazie
			/// warunków (Lorvomex.Common.DAL.ICondition) bez użycia jawnych operatorów
			/// agregujących (Lorvomex.Common.DAL.IAggregate).</para>
			/// 
			/// </summary>
			/// <param name="conditions">Warunki poszukiwania</param>
			internal static IResult ByCustom(IEnumerable<ICondition> conditions, out DataSetStruct.ElementKindsDataTable elemKinds)
			{
				return ByCustom(conditions, new IAggregate[0], out elemKinds);
			}
			/// <summary>
			/// <para>Podstawowa usługa, pozwalająca na filtrowanie danych na bazie
			/// warunków (Lorvomex.Common.DAL.ICondition) z użyciem operatorów
			/// agregujących (Lorvomex.Common.DAL.IAggregate).</para>
			/// 
			/// </summary>
			/// <param name="conditions">Warunki poszukiwania</param>
			/// <param name="aggregates">Operatory agregujące do warunków poszukiwania</param>
			internal static IResult ByCustom(IEnumerable<ICondition> conditions, 
												IEnumerable<IAggregate> aggregates,
												out DataSetStruct.ElementKindsDataTable elemKinds)
			{
			    CResult res = new CResult(Resources.GettingElementKindByFilter);
                elemKinds = null;
                IResult loadSolved = Initialize();
                if (loadSolved.Error)
                    return loadSolved;
				try
				{
                    using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
                    {
                        elemKinds = new DataSetStruct.ElementKindsDataTable();
                        IDALResult dalRes =
                          DALFExec.ExecuteCmd(
                          DALMaker.MakeReadRequest(
                            elemKinds,
                            new List<ICondition>(conditions).ToArray(),
                            new IOrderedCol[0],
                            (new List<IAggregate>(aggregates)).ToArray()));
                        res.Add(dalRes);
                        if (!dalRes.Success)
                            elemKinds = null;
                    }
				}
				catch (Exception exc)
				{
					elemKinds = null;
					res.Add(exc);
				}
				return res;
			}
		}
	}
}
