using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Application;
using DAL = Lorvomex.Common.DAL;
using Lorvomex.Common.Conflicts;

namespace Lorvomex.Common.StructTree.Struct
{
	/// <summary>Element handling static class.</summary>
	public static partial class FElements
	{
		#region -= ELEMENTS STATIC PROPERTIES: =-
		#region -= Informowanie o zmianie elementu i jego rejestracja =-
		/// <summary>Informuje system o zmianie danego elementu i zajmuje się rozesłaniem powiadomień do odpowiednich obsługiwaczy.</summary>
		/// <param name="args">Argumenty zmiany elementu.</param>
		private static IResult InvokeElementChanged(ElementChangedEventArgs args)
		{
			CResult result = EVRIVIKParamsValidator.Validate("Informowanie o zmianie elementu", new CParamValidator("args", args));
			if (!result) return result;
			try
			{
				// While an import scope is active, a change to an object the import itself brought
				// in is not broadcast at all: no asynchronous, synchronous or remote handlers run.
				// A null Id skips this check and always notifies.
				if (ImportScope.IsActive && args.Id != null	  //// 2012-02-08 Przypadek szczególny gdy element zaraz będzie usunięty
					&& ImportScope.HasImportedObjGuid(args.Id.GuidId))
					return result;
				//// Asynchroniczne obsługiwacze:
				List<ResultEventHandler<ElementChangedEventArgs>> handlers = new List<ResultEventHandler<ElementChangedEventArgs>>();
				// Handlers for the element's own kind come first, then the Guid.Empty handlers,
				// which receive every kind. A handler registered under both keys is added only
				// once, so it runs once per change.
				if (m_SessionData.m_ElementChangedHandlers.ContainsKey(args.Element.ElementKind.GuidId))
					handlers.AddRange(m_SessionData.m_ElementChangedHandlers[args.Element.ElementKind.GuidId]);
				if (m_SessionData.m_ElementChangedHandlers.ContainsKey(Guid.Empty))
					foreach (var h in m_SessionData.m_ElementChangedHandlers[Guid.Empty])
						if (!handlers.Contains(h))
							handlers.Add(h);
				// The handler list is built fresh on every call, so a handler that registers or
				// unregisters during the asynchronous run does not change the snapshot being
				// invoked.
				result.Check(HandlersInvoker.BeginInvoke<ElementChangedEventArgs>(handlers, null, args));
				//// Synchroniczne obsługiwacze:
				result.Check(Invoke_Synchronous_ElementChangedHandlers(args));
				//// Powiadomienie zdalne WSDL:
				if (args.RemoteNotification == null
					&& !DAL.DatabaseCreatingScope.Creating && !DAL.DatabaseUpgradingScope.Upgrading)		//// Nie ma sensu powiadamiać usługi, jeżeli jesteśmy w trakcie inicjalizacji bazy danych
					result.Check(HandlersInvoker.BeginInvoke(new NotifyRemoteServiceOnChangedElementsDelegate[] { NotifyRemoteServiceOnChangedElement }, args));
			}
			catch (Exception ex)
			{ result.Add(ex); }
			return result;
		}

		/// <summary>Metoda umożliwiająca rejestrowanie obsługiwaczy zdarzenia zmiany elementu <see cref="Element_Changed"/>.</summary>
		/// <param name="guidElementKind">Guid rodzaju elementu przekazywanego w parametrze <see cref="ElementChangedEventArgs.Element"/>, lub <see cref="Guid.Empty"/>.</param>
		/// <param name="handler"><b>Asynchroniczny</b> obsługiwacz zmiany elementu.</param>
		/// <returns>Wynik operacji.</returns>
		/// <remarks><para>Obsługiwacze będą wywoływane asynchronicznie w oddzielnych wątkach.</para>
		/// <para>Odpowiedź na zmianę elementu powinna być wykonywana wyłącznie za pomocą obsługiwaczy zarejestrowanych tą metodą. Nie rejestrować bezpośrednio do zdarzenia <see cref="ElementChanged"/>.</para>
		/// <para>Wyrejestrowanie odbywa się poprzez <see cref="UnRegisterForElementChanged"/>.</para></remarks>
		/// <seealso cref="UnRegisterForElementChanged"/>
		[Obsolete("Używaj metody RegisterForElementChanged")]
		[ObsoleteFrom("10.2.7.0")]
		public static IResult RegisterForChangeElementByElementKinds(Guid guidElementKind, ResultEventHandler<ElementChangedEventArgs> handler)
		{
			CResult result = EVRIVIKParamsValidator.Validate("RegisterForChangeElementByElementKinds"
				, new CParamValidator("guidElementKind", guidElementKind), new CParamValidator("handler", handler));
			if (!result) return result;
			result.Add(RegisterForElementChanged(guidElementKind, handler));
			return result;
		}

		/// <summary>Metoda umożliwiająca rejestrowanie obsługiwaczy zdarzenia zmiany elementu <see cref="Element_Changed"/>.</summary>
		/// <param name="guidElementKind">Guid rodzaju elementu przekazywanego w parametrze <see cref="ElementChangedEventArgs.Element"/>, lub <see cref="Guid.Empty"/>.</param>
		/// <param name="handler"><b>Asynchroniczny</b> obsługiwacz zmiany elementu.</param>
		/// <returns>Wynik operacji.</returns>
		/// <remarks><para>Obsługiwacze będą wywoływane asynchronicznie w oddzielnych wątkach.</para>
		/// <para>Odpowiedź na zmianę elementu powinna być wykonywana wyłącznie za pomocą obsługiwaczy zarejestrowanych tą metodą. Nie rejestrować bezpośrednio do zdarzenia <see cref="ElementChanged"/>.</para>
		/// <para>Wyrejestrowanie odbywa się poprzez <see cref="UnRegisterForElementChanged"/>.</para></remarks>
		/// <seealso cref="UnRegisterForElementChanged"/>
		public static IResult RegisterForElementChanged(Guid guidElementKind, ResultEventHandler<ElementChangedEventArgs> handler)
		{
			CResult result = EVRIVIKParamsValidator.Validate("RegisterForElementChanged"
				, new CParamValidator("guidElementKind", guidElementKind), new CParamValidator("handler", handler));
			if (!result) return result;
			try
			{
				List<ResultEventHandler<ElementChangedEventArgs>> list;
				// The first registration for a kind creates that kind's list. Registering the same
				// handler twice under one key throws. The same handler under different keys is
				// allowed, and InvokeElementChanged removes that duplicate when it builds its
				// list.
				if (!m_SessionData.m_ElementChangedHandlers.TryGetValue(guidElementKind, out list))
				{
					list = new List<ResultEventHandler<ElementChangedEventArgs>>();
					m_SessionData.m_ElementChangedHandlers.Add(guidElementKind, list);
				}
				if (list.Contains(handler))
					throw new ElementHandlerAlreadyRegisteredException();
				list.Add(handler);
			}
			catch (Exception ex)
			{ result.Add(ex); }
			return result;
		}
		//-- RegisterForElementChanged

		/// <summary>Metoda umożliwiająca wyrejestrownia obsługiwaczy zdarzenia zmiany elementu <see cref="Element_Changed"/>.</summary>
		/// <param name="guidElementKind">Guid rodzaju elementu przekazywanego w parametrze <see cref="ElementChangedEventArgs.Element"/>, lub <see cref="Guid.Empty"/>.</param>
		/// <param name="handler">Obsługiwacz zmiany elementu.</param>
		/// <returns>Wynik operacji.</returns>
		/// <remarks>Obsługiwacze będą wywoływane asynchronicznie w oddzielnych wątkach.</remarks>
		/// <seealso cref="RegisterForElementChanged"/>
		[Obsolete("Używaj metody UnRegisterForElementChanged")]
		[ObsoleteFrom("10.2.7.0")]
		public static IResult UnRegisterForChangeElementByElementKinds(Guid guidElementKind, ResultEventHandler<ElementChangedEventArgs> handler)
		{
			CResult result = EVRIVIKParamsValidator.Validate("UnRegisterForChangeElementByElementKinds"
				, new CParamValidator("guidElementKind", guidElementKind), new CParamValidator("handler", handler));
			if (!result) return result;
			result.Add(UnRegisterForElementChanged(guidElementKind, handler));
			return result;
		}

		/// <summary>Metoda umożliwiająca wyrejestrownia obsługiwaczy zdarzenia zmiany elementu <see cref="Element_Changed"/>.</summary>
		/// <param name="guidElementKind">Guid rodzaju elementu przekazywanego w parametrze <see cref="ElementChangedEventArgs.Element"/>, lub <see cref="Guid.Empty"/>.</param>
		/// <param name="handler">Obsługiwacz zmiany elementu.</param>
		/// <returns>Wynik operacji.</returns>
		/// <remarks>Obsługiwacze będą wywoływane asynchronicznie w oddzielnych wątkach.</remarks>
		/// <seealso cref="RegisterForElementChanged"/>
		public static IResult UnRegisterForElementChanged(Guid guidElementKind, ResultEventHandler<ElementChangedEventArgs> handler)
		{
			CResult result = EVRIVIKParamsValidator.Validate("UnRegisterForElementChanged"
				, new CParamValidator("guidElementKind", guidElementKind), new CParamValidator("handler", handler));
			if (!result) return result;
			try
			{
				List<ResultEventHandler<ElementChangedEventArgs>> list;
				// Removing a handler that is not registered is reported as
				// ElementHandlerNotRegisteredWarning rather than being ignored.
				if (m_SessionData.m_ElementChangedHandlers.TryGetValue(guidElementKind, out list)	//// Jeżeli handler nie jest zarejestrowany spodziewajmy się ostrzeżenia
						&& list.Contains(handler))
				{
					list.Remove(handler);
					// When a kind's list becomes empty its key is dropped, so ContainsKey in
					// InvokeElementChanged reflects only kinds that still have handlers.
					if (list.Count == 0)
						m_SessionData.m_ElementChangedHandlers.Remove(guidElementKind);
				}
				else
					throw new ElementHandlerNotRegisteredWarning();
			}
			catch (Exception ex)
			{ result.Add(ex); }
			return result;
		}
		//-- UnRegisterForElementChanged
		#endregion

		#region -= ZDALNE POWIADOMIENIE O ZMIANIE ELEMENTU =-
		/// <summary>Metoda obiugująca zdarzenie <see cref="ContextExtensions.GlobalEvent_ValueSet"/> w zarejestrowanym obsługiwaczu <see cref="_RemoteNotificationAboutChangesToTheElement"/>.</summary>
		/// <param name="sender">Nadawca zdarzenia.</param>
		/// <param name="args">Argumenty zdarzenia.</param>
		private static void _RemoteNotificationAboutChangesToTheElement(object sender, ContextEventArgs args)
		{
			NotificationValue nv = args.Value as NotificationValue;
			if (nv != null)
			{
				// A notification produced in this session has already run the local handlers when
				// it was raised, so replaying it here would invoke them twice.
				if (nv.GeneratedInThisSession) return;		//// Powiadomienia, które został wygenerowane w tej sesji działają tylko tutaj
				var e = nv.Value as ElementChangedEventArgs;
				if (e != null)
				{
					// Setting RemoteNotification marks these arguments as having come from another
					// session. InvokeElementChanged then skips the remote broadcast, which keeps a
					// change from bouncing back and forth between sessions.
					e.RemoteNotification = RemoteNotificationInformation.FromNotificationValue(nv);
					#region -= INFORMOWANIE O ZMIANIE ELEMENTU , ZAREJESTROWANE OBSŁUGIWACZE =-
					CResult.Verify(InvokeElementChanged(e));
					#endregion
				}
			}
		}//-- _RemoteNotificationAboutChangesToTheElement

		/// <summary>Wysyła powiadomienie o zmianie elementu do wszystkich dostępnych docelowo klientów oświadczających nasłuchiwanie zdalnego powiadomienia.</summary>
		/// <param name="args">Argumenty zmiany elementu.</param>
		private static void NotifyRemoteServiceOnChangedElement(ElementChangedEventArgs args)
		{
			// A copy of the arguments is stored in the notification context, not the caller's
			// instance. A handler that mutates its arguments afterwards does not change what other
			// sessions receive.
			CResult.Verify(FContext.SetValue(GE_CHANGED_ELEMENT_KEY, new ElementChangedEventArgs(args)
				, "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}"));
		}
		#endregion
		#endregion

		#region -= ATTRIBUTES: =-
		#region -= AttributesChanging: =-
		/// <summary>Enlisted event handlers of AttributesChanging event.</summary>
		private static List<EventHandler<CancelExAttributesChangingEventArgs>> m_AttributeChangingHandlers { get => m_SessionData.m_AttributeChangingHandlers; }

		public static event EventHandler<CancelExAttributesChangingEventArgs> AttributeChanging
		{
			add
			{
				// Adding or removing null is silently ignored. Access to the list is locked
				// because handlers may be attached from several threads.
				if (value != null)
					lock (m_AttributeChangingHandlers)
						if (m_AttributeChangingHandlers.Contains(value))
							throw new ElementHandlerAlreadyRegisteredException();
						else
							m_AttributeChangingHandlers.Add(value);
			}

			remove
			{
				if (value != null)
					lock (m_AttributeChangingHandlers)
						if (!m_AttributeChangingHandlers.Contains(value))
							throw new ElementHandlerNotRegisteredWarning();
						else
							m_AttributeChangingHandlers.Remove(value);
			}
		}
		#endregion

		#region -= Invoke_Synchronous_ElementChangedHandlers =-
		/// <summary>Zarejestrowani obsługiwacze zdarzenia o synchronicznym wywołaniu <see cref="Synchronous_ElementChanged"/>.</summary>
		private static List<EventHandler<ElementChangedEventArgs>> m_Synchronous_ElementChangedHandlers { get => m_SessionData.m_Synchronous_ElementChangedHandlers; }

		/// <summary>Zdarzenie informuje o zmianie elementu.<para>Zdarzenie jest o charakterze synchronicznym.</para></summary>
		public static event EventHandler<ElementChangedEventArgs> Synchronous_ElementChanged
		{
			add
			{
				// Unlike AttributeChanging, this accessor takes no lock and does not ignore null,
				// so it relies on callers not attaching handlers concurrently.
				if (m_Synchronous_ElementChangedHandlers.Contains(value))
					throw new ElementHandlerAlreadyRegisteredException();
				m_Synchronous_ElementChangedHandlers.Add(value);
			}
			remove
			{
				// List.Remove returns false when the handler is absent, and that becomes the
				// not-registered warning.
				if (!m_Synchronous_ElementChangedHandlers.Remove(value))
					throw new ElementHandlerNotRegisteredWarning();
			}
		}

		/// <summary>Metoda wywołuje <see cref="Synchronous_ElementChanged"/> dla wszystkich obsługiwaczy zdarzeń.</summary>
		/// <param name="args">Argumenty zmiany elementu.</param>
		/// <returns>Wynik operacji.</returns>
		/// <remarks>Wywołanie obsługiwaczy jest synchroniczne.</remarks>
		private static IResult Invoke_Synchronous_ElementChangedHandlers(ElementChangedEventArgs args)
		{
			CResult result = EVRIVIKParamsValidator.Validate("Invoke_Synchronous_ElementChangedHandlers", new CParamValidator("args", args));
			if (!result) return result;
			try
			{
				// These handlers run on the calling thread and complete before
				// InvokeElementChanged continues. The asynchronous handlers started just before
				// may still be running.
				result.Check(HandlersInvoker.Invoke<ElementChangedEventArgs>(m_Synchronous_ElementChangedHandlers, null, args));
			}
			catch (Exception ex)
			{ result.Add(ex); }
			return result;
		}
		#endregion
		#endregion



		#region -= GetElement: =-
		/// <summary>Zwraca wiersz elementu z tablicy <see cref="DataSetStruct.ElementsDataTable"/>.</summary>
		/// <param name="elementId">Identyfikator elementu.</param>
		/// <param name="elemRow">Wiersz elementu lub ewentualnie <see langword="null"/>, gdy nie znaleziono.</param>
		/// <returns>Wynik operacji.</returns>
		[Obsolete("Używaj metody _GetElement(IIdentifier elementId, out IElement element)")]
		[ObsoleteFrom("10.2.8.0")]
		private static IResult _GetElement(IIdentifier elementId, out DataSetStruct.ElementsRow elemRow)
		{
			DataSetStruct.ElementsDataTable dataTable;

			elemRow = null;
			var result = new CResult(Resources.GettingElementById);
			//// Pobieranie tabeli:
			dataTable = new DataSetStruct.ElementsDataTable();
			//// Wykonanie zapytania:
			result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dataTable, new ICondition[]
					{ DALMaker.MakeIdentifierCondition(elementId, dataTable.ElementIdColumn, dataTable.GuidColumn) })));
			if (result.Success)
			{//// Pobranie wyniku:
				// Zero rows sets ElementNotFoundWarning and leaves elemRow null. Success stays
				// true, so callers must check for the warning.
				if (dataTable.Rows.Count > 0)
					elemRow = dataTable.Rows[0] as DataSetStruct.ElementsRow;
				else
					result.Add(new ElementNotFoundWarning(string.Format(Resources.ElementNotFoundWarning, elementId)));
			}
			return result;
		}//-- _GetElement [Elements]

		/// <summary>Interpretuje parametr <paramref name="elementId"/> i zwraca dostep do interfejsu elementu oraz wynik operacji.</summary>
		/// <param name="elementId">Identyfikator elementu.</param>
		/// <param name="element">Interfejs elementu.</param>
		/// <returns>Wynik operacji.</returns>
		private static IResult _GetElement(IIdentifier elementId, out IElement element)
		{
			element = null;
			var result = new CResult(Resources.GettingElementById);
			{
				//// Pobieranie tabeli:
				DataSetStruct.ElementsDataTable dataTable = new DataSetStruct.ElementsDataTable();
				//// Wykonanie zapytania:
				List<ICondition> conditions = new List<ICondition>();
				conditions.Add(DALMaker.MakeIdentifierCondition(elementId, dataTable.ElementIdColumn, dataTable.GuidColumn));
				DALDataReader reader;
				// An empty FilterItems set and no paging (0 and both flags false) are passed, so
				// only the identifier condition limits the reader.
				if (!result.Check(_GetElementsReader(null, out reader, null, null, conditions, null, null, null, 0, false, false, new FilterItems())))
					return result;
				using (reader)
				{//// Pobranie wyniku:
					// Only the first row is read. The identifier condition matches either the
					// integer id or the Guid, so at most one element is expected.
					if (!reader.Read())
					{
						result.Add(new ElementNotFoundWarning(string.Format(Resources.ElementNotFoundWarning, elementId)));
						return result;
					}
					element = new CElement();
					element.Read(reader, null);
				}
			}
			return result;
		}//-- _GetElement [Elements, Generic]

		/// <summary>Wyszukuje element o zadanym skrócie w obrębie rodzaju elementu i zwraca dostep do interfejsu elementu oraz wynik operacji.</summary>
		/// <param name="shortcut">Skrót elementu.</param>
		/// <param name="elementKindId">Identyfikator rodzaju elementu.</param>
		/// <param name="getExtInfo">Czy pobierać informacje dodatkowe.</param>
		/// <param name="element">Interfejs elementu.</param>
		/// <returns>Wynik operacji.</returns>
		public static IResult GetElementByShortcut(string shortcut, IIdentifier elementKindId, bool getExtInfo, out IElement element)
		{
			element = null;
			var result = EVRIVIKParamsValidator.Validate(Resources.GettingElementByShortcut
				, new CParamValidator("shortcut", shortcut, null, string.Empty)
				, new CParamValidator("elementKindId", elementKindId, null, CIdentifier.Empty));
			if (!result.Success)
			{
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.GettingElementByShortcut));
				return result;
			}
			result.Check(Initialize());
			if (result.Error)
			{
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.GettingElementByShortcut, Resources.FELEMENTS_INITIALIZE));
				return result;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					// The kind is looked up first only when the identifier carries a Guid but no
					// integer id, because the query filters on the integer ElementKindId column.
					// An identifier that has both is used as it is.
					if ((elementKindId.Kind & IdentifierKind.Local) != IdentifierKind.Local
							&& (elementKindId.Kind & IdentifierKind.Global) == IdentifierKind.Global)
					{
						IIdentifier ekid = null;
						result.Add(FElementKind.GetElementKindId(elementKindId, out ekid));
						if (!result.Success) return result;
						// A lookup that succeeds but finds nothing becomes
						// ElementKindNotFoundWarning. The catch below records it in the result,
						// and element stays null.
						if (CIdentifier.IsNullOrEmpty(ekid))
							throw new ElementKindNotFoundWarning(elementKindId);
						elementKindId = ekid;
					}
					DataSetStruct.ElementsDataTable dataTable = new DataSetStruct.ElementsDataTable();
					result.Check(DALFExec.ExecuteCmd(DALMaker.MakeReadRequest(dataTable, new List<ICondition>()
							{ { new CCondition(dataTable.ShortcutColumn, SSOperationType.Equal, shortcut) },
								{ new CCondition(dataTable.ElementKindIdColumn, SSOperationType.Equal, elementKindId.IntId) }}.ToArray())));
					if (!result.Success)
					{
						result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_DAL_ERROR, Resources.GettingElementByShortcut));
						return result;
					}
					// More than one row matching the shortcut and kind is not treated as an error;
					// the first row is taken. No rows leaves element null and adds no warning,
					// unlike the lookup by id.
					if (dataTable.Rows.Count > 0)
					{
						DataSetStruct.ElementsRow elemRow = dataTable.Rows[0] as DataSetStruct.ElementsRow;
						element = InstanceFromRow(elemRow);
						// Reading ExtendedInfo is done only for its side effect of loading the
						// extended data while the state lock is still held. The value is
						// discarded.
						if (getExtInfo && element != null)
							_ = element.ExtendedInfo;
					}
				}
			}
			catch (Exception ex)
			{
				element = null;
				result.Add(ex);
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.GettingElementByShortcut));
			}
			return result;
		}//-- GetElementByShortcut

		/// <summary>Interpretuje parametr <paramref name="elementId"/> i zwraca dostep do interfejsu elementu oraz wynik operacji.</summary>
		/// <param name="elementId">Identyfikator elementu.</param>
		/// <param name="element">Interfejs elementu.</param>
		/// <returns>Wynik operacji.</returns>
		/// <remarks>Uwzględniane są procedury <see cref="_GetElement(IIdentifier, out IElement)"/>.</remarks>
		public static IResult GetElement(IIdentifier elementId, out IElement element)
		{
			element = null;
			var result = EVRIVIKParamsValidator.Validate(Resources.GetElement
				, new CParamValidator("id", elementId, null, CIdentifier.Empty));
			if (!result.Success)
			{
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.GetElement));
				return result;
			}
			result.Check(Initialize());
			if (result.Error)
			{
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.GetElement, Resources.FELEMENTS_INITIALIZE));
				return result;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
					result.Append(_GetElement(elementId, out element));
			}
			catch (Exception ex)
			{
				element = null;
				result.Add(ex);
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.GetElement));
			}
			return result;
		}//-- GetElement

		/// <summary>Sprawdza, czy element o zadanym identyfikatorze istnieje.</summary>
		/// <param name="elementId">Idnetyfikator szukanego elementu.</param>
		/// <param name="exists">True, jeżeli element istnieje.</param>
		/// <returns>Wynik operacji.</returns>
		public static IResult ElementExists(IIdentifier elementId, out bool exists)
		{
			exists = false;
			CResult result = new CResult("Weryfikacja istnienia elementu o zadanym id");
			// A null or empty identifier is not a validation error here. It returns success with
			// exists left false, so callers cannot tell it apart from an element that is absent.
			if (CIdentifier.IsNullOrEmpty(elementId))
				return result;
			result.Check(FElements.Initialize());
			if (result.Error)
			{
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, "Weryfikacja istnienia elementu o zadanym id", Resources.FELEMENTS_INITIALIZE));
				return result;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					DataSetStruct.ElementsDataTable dataTable = new DataSetStruct.ElementsDataTable();
					// Only the Guid column is requested, because the query exists only to test
					// whether any row is returned.
					IDALResult dalRes = DALFExec.ExecuteCmd(new CDALRequest(dataTable
						, new IResultColumn[] { new CResultColumn(dataTable.GuidColumn) }
						, new ICondition[] { DALMaker.MakeIdentifierCondition(elementId, dataTable.ElementIdColumn, dataTable.GuidColumn), }
						, null, null, null, ResultSetModifiers.DataReader));
					DALDataReader reader = dalRes.DataReader;
					// A failed request leaves exists false and is reported in the returned result.
					if (result.Check(dalRes).Success && reader != null)
						using (reader)
							exists = reader.Read();
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, "Weryfikacja istnienia elementu o zadanym id"));
			}
			return result;
		}


		/// <summary>Interpretuje parametr <paramref name="elementId"/> i zwraca dostep do interfejsu elementu oraz wynik operacji.</summary>
		/// <param name="elementId">Identyfikator elementu.</param>
		/// <param name="getExtInfo">Zbiór informacji dodatkowych. <list type="bullet">
		/// 	<item><term><see langword="false"/></term><description>Nieokreślone, zachowanie zależne od źródła danych.</description></item>
		/// 	<item><term><see langword="true"/></term><description>Pobieranie informacji dodatkowych.</description></item>
		/// 	</list></param>
		/// <param name="element">Interfejs elementu.</param>
		/// <returns>Wynik operacji.</returns>
		/// <remarks>Uwzględniane są procedury <see cref="_GetElement(IIdentifier, out IElement)"/>.</remarks>
		[Obsolete("Używaj metody GetElement(IIdentifier elementId, out IElement element)")]
		[ObsoleteFrom("10.2.8.0")]
		public static IResult GetElement(IIdentifier elementId, bool getExtInfo, out IElement element)
		{
			element = null;
			var result = EVRIVIKParamsValidator.Validate(Resources.GetElement
				, new CParamValidator("id", elementId, null, CIdentifier.Empty));
			if (!result.Success)
			{
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.GetElement));
				return result;
			}
			result.Check(Initialize());
			if (result.Error)
			{
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.GetElement, Resources.FELEMENTS_INITIALIZE));
				return result;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					result.Append(_GetElement(elementId, out element));
					// There is no null check here, unlike GetElementByShortcut. When the element
					// is not found, element is null and this line throws; the catch turns that
					// into an error result.
					if (getExtInfo)
						_ = element.ExtendedInfo;
				}
			}
			catch (Exception ex)
			{
				element = null;
				result.Add(ex);
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.GetElement));
			}
			return result;
		}//-- GetElement

		/// <summary>Interpretuje parametr <paramref name="elementId"/> i zwraca wiersz elementu oraz wynik operacji.</summary>
		/// <param name="elementId">Identyfikator elementu.</param>
		/// <param name="elemRow">Wiersz elementu lub ewentualnie <see langword="null"/>, gdy nie znaleziono.</param>
		/// <returns>Wynik operacji.</returns>
		[Obsolete("Używaj metody GetElement(IIdentifier elementId, out IElement element)")]
		[ObsoleteFrom("10.2.8.0")]
		public static IResult GetElement(IIdentifier elementId, out DataSetStruct.ElementsRow elemRow)
		{
			elemRow = null;
			var result = EVRIVIKParamsValidator.Validate(Resources.GettingElementById
				, new CParamValidator("elementId", elementId, null, CIdentifier.Empty));
			if (!result.Success)
			{
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.GettingElementById));
				return result;
			}
			result.Check(Initialize());
			if (result.Error)
			{
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.GettingElementById, Resources.FELEMENTS_INITIALIZE));
				return result;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
					result.Append(_GetElement(elementId, out elemRow));
			}
			catch (Exception ex)
			{
				result.Add(ex);
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.GettingElementById));
			}
			return result;
		}//-- GetElement
		#endregion

		#region -= GetElementKindIdFromGuid: =-
		/// <summary>Interpretuje parametr <paramref name="guid"/> i zwraca identyfikator do rodzaju elementu oraz wynik operacji.</summary>
		/// <param name="guid">Identyfikator rodzaju elementu.</param>
		/// <param name="id">Identyfikator <see cref="ElementKind"/>.</param>
		/// <returns>Wynik operacji.</returns>
		[Obsolete()]
		[ObsoleteFrom("10.2.8.0")]
		public static IResult GetElementKindIdFromGuid(Guid guid, out int id)
		{
			// -1 is returned when the kind is not found or the lookup fails. There is no parameter
			// validation, so Guid.Empty goes straight to the lookup.
			id = -1;
			var result = new CResult(Resources.GettingElementKindIntIdByGuidId);

			result.Check(Initialize());
			if (result.Error)
			{
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.GettingElementKindIntIdByGuidId, Resources.FELEMENTS_INITIALIZE));
				return result;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IIdentifier ekid = CIdentifier.Empty;
					result.Add(FElementKind.GetElementKindId(new CIdentifier(guid), out ekid));
					// Only a non-null identifier is checked. An empty identifier still copies its
					// IntId into id.
					if (ekid != null)
						id = ekid.IntId;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.GettingElementKindIntIdByGuidId));
			}
			return result;
		}//-- GetElementKindIdFromGuid
		#endregion

		#region -= GetElementIdFromGuid: =-
		/// <summary>Interpretuje parametr <paramref name="elementGuid"/> i zwraca liczbowy identyfikator elementu oraz wynik operacji.</summary>
		/// <param name="elementGuid">Identyfikator elementu.</param>
		/// <param name="elementIntId">Liczbowy identyfikator elementu.</param>
		/// <returns>Wynik operacji.</returns>
		/// <remarks>Uwzględniane są procedury <see cref="_GetElement(IIdentifier, out IElement)"/>.</remarks>
		public static IResult GetElementIdFromGuid(Guid elementGuid, out int elementIntId)
		{
			elementIntId = -1;
			var result = EVRIVIKParamsValidator.Validate(Resources.GettingElementIntIdByGuidId
				, new CParamValidator("guid", elementGuid, null, Guid.Empty));
			if (!result.Success)
			{
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.GettingElementIntIdByGuidId));
				return result;
			}
			result.Check(Initialize());
			if (result.Error)
			{
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.GettingElementIntIdByGuidId, Resources.FELEMENTS_INITIALIZE));
				return result;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					IElement iElement;
					result.Append(_GetElement(new CIdentifier(elementGuid), out iElement));
					// A missing element is reported as a warning, not an error, so Success alone
					// is not enough. Without the warning check, iElement would be null and
					// dereferencing it would throw.
					if (result.Success && !result.HasWarnings(true, typeof(ElementNotFoundWarning)))
						elementIntId = iElement.Id.IntId;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.GettingElementIntIdByGuidId));
			}
			return result;
		}//-- GetElementIdFromGuid
		#endregion

		#region -= GetElementByGuid: =-
		/// <summary>Interpretuje parametr <paramref name="elementGuid"/> i zwraca interfejs elementu oraz wynik operacji.</summary>
		/// <param name="elementGuid">Identyfikator elementu.</param>
		/// <param name="iElement">Interfejs elementu.</param>
		/// <returns>Wynik operacji.</returns>
		/// <remarks>Uwzględniane są procedury <see cref="_GetElement(IIdentifier, out IElement)"/>.</remarks>
		public static IResult GetElementByGuid(Guid elementGuid, out IElement iElement)
		{
			iElement = null;
			var result = EVRIVIKParamsValidator.Validate(Resources.GetElement
				, new CParamValidator("guid", elementGuid, null, Guid.Empty));
			if (!result.Success)
			{
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_VALIDATE_ERROR, Resources.GetElement));
				return result;
			}
			result.Check(Initialize());
			if (result.Error)
			{
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_OPER_ERROR, Resources.GetElement, Resources.FELEMENTS_INITIALIZE));
				return result;
			}
			try
			{
				using (FApplication.AcquireStateLockIf(ApplicationState.FirmLoggedOn))
				{
					result.Append(_GetElement(new CIdentifier(elementGuid), out iElement));
					// As in GetElementIdFromGuid, the not-found warning leaves iElement null, so
					// ExtendedInfo is touched only when a row was actually read.
					if (result.Success && !result.HasWarnings(true, typeof(ElementNotFoundWarning)) && iElement != null)
						_ = iElement.ExtendedInfo;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
				result.AddInfo(EVRIVIKUtility.FormatString(Resources.RUI_EXC_ERROR, Resources.GetElement));
			}
			return result;
		}//-- GetElementByGuid
		#endregion
	}
}
