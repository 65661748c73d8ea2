using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Kontenery obiektów klient-serwer oraz statyczne dane klienta
	/// </summary>
	public static class FContext
	{
		#region Czlonki publiczne

		public const string defaultContext = "EVRIVIKReservedDefaultContextName";
		public const string NOTIFICATION_CONTEXT_NAME = "NotifCtx_{DE6E730D-27D6-4705-A0BA-6E898780CEB2}";

		#endregion //Czlonki publiczne

		#region Czlonki prywatne

		#region Session state

		private class CSessionData
		{
			public static readonly object SyncRoot = new object();
			public Dictionary<string, List<MergeConflictResolverHandler>> MergeResolvers;
			public Contexts TheContexts;
			public BoolLock Initialized = new BoolLock(false);
			public INotificationHandler NotificationHandler;
		}

		private static CSessionData SessionData
		{
			get
			{
				lock (CSessionData.SyncRoot)
				{
					string key = typeof(FContext).Name;
					CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>(key);
					if (data == null)
					{
						data = new CSessionData();
						FCommonServer.CurrentSession[key] = data;
					}
					return data;
				}
			}
		}

		private static Dictionary<string, List<MergeConflictResolverHandler>> MergeResolvers
		{
			get
			{
				if (!FCommonServer.CurrentSessionOpened)
					throw new EVRIVIKSessionClosedException();
				return SessionData.MergeResolvers;
			}
			set
			{
				if (!FCommonServer.CurrentSessionOpened)
					throw new EVRIVIKSessionClosedException();
				SessionData.MergeResolvers = value;
			}
		}

		#endregion //Session state

		#region Merge

		/// <summary>
		/// Zarejestrowanie funkcji obsługi konfiktów mergowania dla wskazanego klucza
		/// </summary>
		/// <param name="key">Klucz</param>
		/// <param name="resolver">Metoda stanowiąca funkcję obsługi konfliktów mergowania</param>
		/// <returns>Wynik operacji</returns>
		public static IResult RegisterMergeConflictResolver(string key, MergeConflictResolverHandler resolver)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxRegisterMergeResolver,
				new CParamValidator("key", key, new object[] { string.Empty, null }),
				new CParamValidator("resolver", resolver));
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				lock (MergeResolvers)
				{
					if (!MergeResolvers.ContainsKey(key))
						MergeResolvers.Add(key, new List<MergeConflictResolverHandler>());
					if (!MergeResolvers[key].Contains(resolver))
						MergeResolvers[key].Add(resolver);
					else
						result.Add(new ContextMergeResolverAlreadyRegisteredException(resolver, key));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Anulowanie rejestracji funkcji obsługi konfliktów mergowania dla wskazanego klucza
		/// </summary>
		/// <param name="key">Klucz</param>
		/// <param name="resolver">Metoda stanowiąca funkcję obsługi konfliktów mergowania</param>
		/// <returns>Wynik operacji</returns>
		public static IResult UnregisterMergeConflictResolver(string key, MergeConflictResolverHandler resolver)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxUnregisterMergeResolver,
				new CParamValidator("key", key, new object[] { string.Empty, null }),
				new CParamValidator("resolver", resolver));
			if (result.Error)
				return result;
			bool initState;
			lock (initialized)
			{
				initState = initialized;
			}
			if (!initState)
				return result;
			try
			{
				if (FCommonServer.CurrentSessionOpened)
				{
					lock (MergeResolvers)
					{
						if (!MergeResolvers.ContainsKey(key))
							throw new ContextMergeResolverNotRegisteredWarning(resolver, key);
						if (MergeResolvers[key].Contains(resolver))
							MergeResolvers[key].Remove(resolver);
						else
							throw new ContextMergeResolverNotRegisteredWarning(resolver, key);
					}
				}
				else
					result.Add(new EVRIVIKSessionClosedWarning());
			}
			catch (Exception exc)
			{
				result.Add(exc);
			}
			return result;
		}

		/// <summary>
		/// Mergowanie dwóch kontekstów
		/// </summary>
		/// <param name="srcContext">Źródłowy kontekst</param>
		/// <param name="dstContext">Docelowy kontekst</param>
		/// <param name="mergeType">Typ mergowania</param>
		/// <param name="mergeSubscribers">Czy mergować subsrybentów</param>
		/// <returns>Wynik operacji</returns>
		private static IResult MergeContexts(IContext srcContext, IContext dstContext, ContextMergeType mergeType, bool mergeSubscribers)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxMerge,
				new CParamValidator("srcContext", srcContext),
				new CParamValidator("dstContext", dstContext));
			if (result.Error)
				return result;
			try
			{
				IContextElement tmpDstElement;
				foreach (string key in srcContext.Keys)
				{
					IContextElement srcElement = srcContext[key];
					if (dstContext.TryGetValue(key, out tmpDstElement))
					{
						switch (mergeType)
						{
							case ContextMergeType.UseSourceContextValues:
								// Szybkie mergowanie metody UseSourceContextValues
								// W tym przypadku zmieniany element w kontekście docelowym zmieni wartość wg. zasad z elementu źródłowego kontekstu
								tmpDstElement.SetValue(srcElement.Value);
								// Jeminak jeszcze musimy sprawdzić, czy element w kontenerze źródłowym nie próbuje ustawić, że element kontekstu
								// jest oznaczony jako usunięty
								if (srcElement.Deleted)
									tmpDstElement.Delete();
								// Teraz mergowanie subscriberów jeżeli mergowanie subscriberów jest włączone
								if (mergeSubscribers)
									foreach (Subscriber s in srcElement.Subscribers)
									{
										// Klonówka konieczana żeby subscriber miał inną referencję. W innym przypadku działo by się to:
										// W tym samym czasie kontekst X miał by referencję do subscribera a kontekst Y po mergowaniu miał te same referencje subscribera
										Subscriber newSubscriber = s.Clone() as Subscriber;
										tmpDstElement.AddSubscriber(newSubscriber);
									}
								break;
							case ContextMergeType.UseMergeResolvers:
								// Mergowanie z rozstrzyganiem konfliktów
								List<MergeConflictResolverHandler> mhs = new List<MergeConflictResolverHandler>(); // Sztuczka, aby zawsze mieć coś do 'foreach' !
								if (MergeResolvers.ContainsKey(key))
									mhs = MergeResolvers[key];
								if (mhs.Count > 0) // Mamy MergeResolvery!
								{
									foreach (MergeConflictResolverHandler resolver in mhs)
									{
										object mergedValue = tmpDstElement.Value;
										bool changesAccepted = false;
										try
										{
											resolver(key, srcElement.Value, ref mergedValue, srcElement.SetTime, tmpDstElement.SetTime);
											changesAccepted = true;
										}
										catch
										{
											FTrace.TraceEvent(EVRIVIKTraceEventType.Warning, "Context.Merge", "MergeResolver call failed for entity '{0}': resolver: '{1}'", key, resolver.Method.Name);
										}
										if (changesAccepted)
										{
											tmpDstElement.SetValue(mergedValue);
											if (srcElement.Deleted)
												tmpDstElement.Delete();
										}
									}
								}
								else // Nie mamy merge handlerów, rozstrzygająca jest więc data modyfikacji elementu kontekstu
								{
									if (tmpDstElement.SetTime < srcElement.SetTime)
									{
										tmpDstElement.SetValue(srcElement.Value);
										if (srcElement.Deleted)
											tmpDstElement.Delete();
									}
								}
								break;
							default:
								// Rozstrzygająca jest data modyfikacji elementu kontekstu
								if (tmpDstElement.SetTime < srcElement.SetTime)
								{
									tmpDstElement.SetValue(srcElement.Value);
									if (srcElement.Deleted)
										tmpDstElement.Delete();
								}
								break;
						}
					}
					else if (!srcElement.Deleted)
					{
						// Dodajemy nowy obiekt tylko w przypadku gdy ten nie jest zaznaczony jako usunięty
						tmpDstElement = new ContextElementEx(key, srcElement.Value, dstContext);
						dstContext.Add(key, tmpDstElement);
					}
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Sprawdza wewnętrzną (standard) integralność kontekstu
		/// </summary>
		/// <param name="ctx">Kontekst do sprawdzenia</param>
		internal static bool IntegrityCheck(IContext ctx)
		{
			return ctx.IntegrityCheck;
		}

		/// <summary>
		/// Sprawdzenie integralności wskazanych kontekstów
		/// </summary>
		/// <param name="contexts">Konteksty do sprawdzenia</param>
		/// <returns>Wynik operacji</returns>
		public static IResult IntegrityCheck(params string[] contexts)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxIntegrityCheck);
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				lock (((ICollection)TheContexts.Keys).SyncRoot)
				{
					foreach (string ctxName in contexts)
						if (TheContexts.ContainsKey(ctxName) && !IntegrityCheck(TheContexts[ctxName]))
							result.Add(new ContextIntegrityDamagedException(ctxName));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Sprawdzenie integralności wszystkich kontekstów
		/// </summary>
		/// <returns>Wynik operacji</returns>
		public static IResult IntegrityCheck()
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxIntegrityCheck);
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				lock (((ICollection)TheContexts.Values).SyncRoot)
				{
					foreach (ContextEx ctx in TheContexts.Values)
						if (!ctx.IntegrityCheck)
							result.Add(new ContextIntegrityDamagedException(ctx.Name));
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Mergowanie wskazanych kontekstów
		/// </summary>
		/// <param name="srcContext">Źródłowy kontekst</param>
		/// <param name="dstContext">Docelowy kontekst</param>
		/// <param name="mergeType">Typ mergowania</param>
		/// <returns>Wynik operacji</returns>
		public static IResult MergeContexts(string srcContext, string dstContext, ContextMergeType mergeType)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxMerge,
				new CParamValidator("srcContext", srcContext),
				new CParamValidator("dstContext", dstContext));
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				lock (TheContexts)
					result = result.Add(MergeContexts(TheContexts[srcContext], TheContexts[dstContext], mergeType, true));
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		#endregion // Merge

		#region Subscribers

		/// <summary>
		/// Zwraca liczbę Subscriberów dla wskazanego elementu kontener
		/// </summary>
		/// <param name="key">Klucz</param>
		/// <param name="context">Nazwa kontekstu</param>
		/// <returns>Liczba Subscriberów</returns>
		/// <exception cref="ContextEntityDoesNotExistException">Encja która miala być dostępna nie istnieje w kontekście </exception>
		private static int _GetSubscribersCount(string key, string context)
		{
			IContextElement dstElement = FindContextElement(key, ContextElementSearchMode.SearchListOnly, context);
			if (dstElement == null)
				throw new ContextEntityDoesNotExistException(key, context);

			return dstElement.SubscribersCount;
		}

		/// <summary>
		/// Zwraca liczbę Subscriberów dla wskazanego elementu kontener
		/// </summary>
		/// <returns>Liczba Subscriberów</returns>
		public static IResult GetSubscribersCount(IContextKey key, out int subscribersCount)
		{
			subscribersCount = 0;	
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxGetSubscribersCount,
				new CParamValidator("key", key));
			if (result.Error)
				return result;

			return GetSubscribersCount(key.ContextKey, key.ContextName, out subscribersCount);
		}

		/// <summary>
		/// Zwraca liczbę Subscriberów dla wskazanego elementu kontener
		/// </summary>
		/// <param name="key">Klucz</param>
		/// <returns>Liczba Subscriberów</returns>
		public static IResult GetSubscribersCount(string key, out int subscribersCount)
		{
			return GetSubscribersCount(key, defaultContext, out subscribersCount);
		}
		/// <summary>
		/// Zwraca liczbę Subscriberów dla wskazanego elementu kontener
		/// </summary>
		/// <param name="key">Klucz</param>
		/// <param name="context">Nazwa kontekstu</param>
		/// <returns>Liczba Subscriberów</returns>
		public static IResult GetSubscribersCount(string key, string context, out int subscribersCount)
		{
			subscribersCount = 0;
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxGetSubscribersCount,
				new CParamValidator("key", key, !string.IsNullOrEmpty(key)),
				new CParamValidator("context", context, !string.IsNullOrEmpty(context)));
			if (result.Success == false)
				return result;

			try
			{
				subscribersCount = _GetSubscribersCount(key, context);
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		#endregion //Subscribers 

		#region Context

		public static IResult IsContextDefined(string contextName, out bool isDefined)
		{
			isDefined = false;
			CResult result = EVRIVIKParamsValidator.Validate("IsContextDefined",
				new CParamValidator("contextName", contextName, null, string.Empty));
			if (result.Error)
				return result;
			try
			{
				lock (TheContexts)
				{
					isDefined = TheContexts.ContainsKey(contextName);
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Pobiera referencję do wskazanego obiektu kontekstu kontener (tworzy go, gdy obiekt
		/// nie istnieje)
		/// </summary>
		/// <param name="contextName">Nazwa obiektu kontekst kontener</param>
		/// <param name="context">Wskazany obiekt</param>
		/// <returns>Wynik operacji</returns>
		private static IResult _GetContext(string contextName, out IContext context)
		{
			context = null;
			CResult result = EVRIVIKParamsValidator.Validate("_GetContext",
				new CParamValidator("contextName", contextName, null, string.Empty));
			if (result.Error)
				return result;

			if (!TheContexts.TryGetValue(contextName, out context))
				result.Add(_DefineContext(contextName, out context));
			return result;
		}

		/// <summary>
		/// Definiowanie kontekstu kontener
		/// </summary>
		/// <param name="contextName">Nazwa kontekstu kontener</param>
		/// <returns>Wynik operacji</returns>
		public static IResult DefineContext(string contextName)
		{
			string tmp;
			return DefineContext(contextName, out tmp);
		}

		/// <summary>
		/// Definiowanie kontekstu kontener
		/// </summary>
		/// <param name="contextName">Nazwa kontekstu kontener</param>
		/// <param name="openTag">Otwierający tag do kontekstu</param>
		/// <returns>Wynik operacji</returns>
		public static IResult DefineContext(string contextName, out string openTag)
		{
			IContext __ctx;
			return _DefineContext(contextName, 1, out __ctx, out openTag);
		}

		/// <summary>
		/// Definiowanie kontekstu kontener
		/// </summary>
		/// <param name="contextName">Nazwa kontekstu kontener</param>
		/// <param name="context">Zwracany kontekst</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult DefineContext(string contextName, int dispatchPoolFactor, out IContext context)
		{
			string tmp;
			return _DefineContext(contextName, dispatchPoolFactor, out context, out tmp);
		}

		/// <summary>
		/// Definiowanie kontekstu kontener
		/// </summary>
		/// <param name="contextName">Nazwa kontekstu kontener</param>
		/// <param name="context">Zwracany kontekst</param>
		/// <returns>Wynik operacji</returns>
		private static IResult _DefineContext(string contextName, out IContext context)
		{
			string tmp;
			return _DefineContext(contextName, 1, out context, out tmp);
		}

		/// <summary>
		/// Definiowanie kontekstu kontener
		/// </summary>
		/// <param name="contextName">Nazwa kontekstu kontener</param>
		/// <param name="dispatchPoolFactor">Liczba wątków zwiększająca pulę do wysyłania powiadomień asynchronicznych</param>
		/// <param name="context">Zwracany kontekst</param>
		/// <param name="openTag">Otwierający tag do kontekstu</param>
		/// <returns>Wynik operacji</returns>
		/// <remarks>Zdefiniowanie nazwy specjalnej <see cref="NOTIFICATION_CONTEXT_NAME"/> 
		/// powoduje instancjonowanie specjalnego typu kontekstu
		/// </remarks>
		private static IResult _DefineContext(string contextName, int dispatchPoolFactor, 
			out IContext context, out string openTag)
		{
			openTag = string.Empty;
			context = null;
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxCreateContext,
				new CParamValidator("contextName", contextName, null, string.Empty));
			if (result.Error)
				return result;
			
			if (contextName == FContext.NOTIFICATION_CONTEXT_NAME)
				result.Check(_DefineContext(contextName, 2, out context, out openTag, ContextType.Notification));
			else
				result.Check(_DefineContext(contextName, dispatchPoolFactor, out context, 
					out openTag, ContextType.Memory));

			return result;
		}

		/// <summary>
		/// Definiowanie kontekstu kontener z jawnym określeniem typu kontekstu i opcjonalnymi parametrami konstruktora
		/// </summary>
		/// <param name="contextName">Nazwa kontekstu kontener</param>
		/// <param name="dispatchPoolFactor">Liczba wątków zwiększająca pulę do wysyłania powiadomień asynchronicznych</param>
		/// <param name="context">Zwracany kontekst</param>
		/// <param name="openTag">Otwierający tag do kontekstu</param>
		/// <param name="contextType">Typ kontekstu</param>
		/// <param name="optionalParametersForConstructor">Parametry konstruktora kontekstu</param>
		/// <returns>Wynik operacji</returns>
		/// <remarks>Przemodelowana wersja tego wywołania, z definiowaniem typu kontekstu przez wyliczenie</remarks>
		private static IResult _DefineContext(string contextName, int dispatchPoolFactor, out IContext context, 
			out string openTag, ContextType contextType, params object[] optionalParametersForConstructor)
		{
			openTag = string.Empty;
			context = null;
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxCreateContext,
				new CParamValidator("contextName", contextName, null, string.Empty),
				new CParamValidator("dispatchPoolFactor", dispatchPoolFactor, 
				dispatchPoolFactor > 0 && dispatchPoolFactor < 8));
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				lock (TheContexts)
				{
					TheContexts.Add(contextName, context = _CreateContextInstance(contextType, 
						contextName, dispatchPoolFactor, optionalParametersForConstructor));
					openTag = context.OpenTag;
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}

			return result;
		}

		/// <summary>
		/// Tworzenie instancji kontekstu na bazie wyliczenia i nazwy kontekstu
		/// </summary>
		/// <param name="contextType">Typ kontekstu</param>
		/// <param name="contextName">Nazwa kontekstu</param>
		/// <param name="dispatchPoolFactor">Liczba wątków przydzielonych do obsługi kontekstu</param>
		/// <param name="optionalParametersForConstructor">Opcjonalne parametry konstruktora kontekstu</param>
		/// <returns>Instancja kontekstu</returns>
		private static IContext _CreateContextInstance(ContextType contextType, string contextName, int dispatchPoolFactor,
			object[] optionalParametersForConstructor)
		{
			Type classType;
			switch (contextType)
			{
				case ContextType.Memory:
					classType = typeof(ContextEx);
					break;
				case ContextType.Notification:
					classType = typeof(NotificationContext);
					break;
				default:
					throw new EVRIVIKInternalCommonDefsException("Nieznany typ kontekstu do zinstancjonowania");
			}

			List<object> objectsForConstructor = new List<object>();
			objectsForConstructor.Add(contextName);
			objectsForConstructor.Add(dispatchPoolFactor);
			if (optionalParametersForConstructor != null)
				objectsForConstructor.AddRange(optionalParametersForConstructor);

			IContext createdInstance = classType.InvokeMember(string.Empty, BindingFlags.CreateInstance, null, 
				null, objectsForConstructor.ToArray()) as IContext;

			return createdInstance;
		}

		public static IResult UnDefineContext(string contextName, string openTag)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxDeleteContext,
				new CParamValidator("contextName", contextName, null, string.Empty));
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				lock (TheContexts)
				{
					if (TheContexts.ContainsKey(contextName))
					{
						IContext ctx = TheContexts[contextName];
						lock (ctx)
						{
							if (ctx.OpenTag == openTag)
							{
								TheContexts.Remove(contextName);
								ctx.Dispose();
							}
							else
							{
								result.Add(new ContextUndefiningNotAllowedException(contextName));
								return result;
							}
						}
						ctx = null;
					}
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		internal static IResult UnDefineContext(string contextName)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxDeleteContext,
				new CParamValidator("contextName", contextName, null, string.Empty));
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				lock (TheContexts)
				{
					if (TheContexts.ContainsKey(contextName))
					{
						result.Check(UnDefineContext(contextName, TheContexts[contextName].OpenTag));
					}
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		#endregion //Context

		#region ContextElement

		/// <summary>
		/// Sprawdzenie czy dla wskazanego klucza w kontekście istnieje już wartość
		/// </summary>
		/// <param name="key">Klucz</param>
		/// <param name="context">Nazwa kontekstu</param>
		/// <param name="existState">True jeżeli wartość istnieje, false w przeciwnym wypadku</param>
		/// <returns>Wynik operacji</returns>
		public static IResult ValueExists(string key, string context, out bool existState)
		{
			return ValueExists(true, key, context, out existState);
		}

		/// <summary>
		/// Sprawdzenie czy dla wskazanego klucza w kontekście istnieje już wartość
		/// </summary>
		/// <param name="shared">Czy klucz jest globalny (wszyscy klienci mają widzieć te same wartości)</param>
		/// <param name="key">Klucz</param>
		/// <param name="context">Nazwa kontekstu</param>
		/// <param name="existState">True jeżeli wartość istnieje, false w przeciwnym wypadku</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult ValueExists(bool shared, string key, string context, out bool existState)
		{
			existState = false;
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxValueExists,
				new CParamValidator("key", key, null, string.Empty),
				new CParamValidator("context", context, null, string.Empty));
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				lock (TheContexts)
				{
					IContextElement tmpDstElement = FindContextElement(key, ContextElementSearchMode.SearchListOnly, context);
					if (tmpDstElement != null)
					{
						object __dummyObj;
						existState = tmpDstElement.TryGetValue(shared, out __dummyObj);
					}
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Sprawdzenie czy dla wskazanego klucza w kontekście domyślnym istnieje już wartość
		/// </summary>
		/// <param name="key">Klucz</param>
		/// <param name="existState">True jeżeli wartość istnieje, false w przeciwnym wypadku</param>
		/// <returns>Wynik operacji</returns>
		public static IResult ValueExists(string key, out bool existState)
		{
			return ValueExists(true, key, out existState);
		}

		/// <summary>
		/// Sprawdzenie czy dla wskazanego klucza w kontekście domyślnym istnieje już wartość
		/// </summary>
		/// <param name="shared">Czy klucz jest globalny (wszyscy klienci mają widzieć te same wartości)</param>
		/// <param name="key">Klucz</param>
		/// <param name="existState">True jeżeli wartość istnieje, false w przeciwnym wypadku</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult ValueExists(bool shared, string key, out bool existState)
		{
			existState = false;
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxValueExists,
				new CParamValidator("key", key, null, string.Empty));
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				lock (TheContexts)
				{
					IContextElement tmpDstElement = FindContextElement(key, ContextElementSearchMode.SearchListAndOthers);
					if (tmpDstElement == null)
						result.Add(new ContextEntityDoesNotExistException(key));
					else
					{
						object __dummyObj;
						existState = tmpDstElement.TryGetValue(shared, out __dummyObj);
					}
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Usunięcie wartości dla wskazanego klucza i kontekstu
		/// </summary>
		/// <param name="key">Klucz kontekstu</param>
		/// <returns>Wynik operacji</returns>
		public static IResult DeleteKey(IContextKey key)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxDeleteKey,
				new CParamValidator("key", key));
			if (result.Error)
				return result;
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				result.Append(DeleteKey(key.ContextKey, key.ContextName));
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Usunięcie wartości dla wskazanego klucza i kontekstu domyślnego
		/// </summary>
		/// <param name="key">Klucz kontekstu</param>
		/// <returns>Wynik operacji</returns>
		public static IResult DeleteKey(string key)
		{
			return DeleteKey(key, defaultContext);
		}

		/// <summary>
		/// Usunięcie wartości dla wskazanego klucza
		/// </summary>
		/// <param name="key">Klucz kontekstu</param>
		/// <param name="context">Nazwa kontekstu</param>
		/// <returns>Wynik operacji</returns>
		public static IResult DeleteKey(string key, string context)
		{
		  return DeleteKey(key, context, false);
		}

		/// <summary>
		/// Usunięcie wartości dla wskazanego klucza
		/// </summary>
		/// <param name="key">Klucz kontekstu</param>
		/// <param name="context">Nazwa kontekstu</param>
		/// <param name="markAsDeleted">Flaga powoduje, że element zostanie usunięty tylko 'w pamięci' tzn oznaczony jako skasowany, ale nie usunięty z kolekcji</param>
		/// <returns>Wynik operacji</returns>
		public static IResult DeleteKey(string key, string context, bool markAsDeleted)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxDeleteKey,
				new CParamValidator("key", key, null, string.Empty),
				new CParamValidator("context", context, null, string.Empty));
			if (result.Error)
				return result;
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				lock (TheContexts)
				{
					if (TheContexts.ContainsKey(context))
					{
						IContext ctx = TheContexts[context];
						if (ctx.ContainsKey(key))
						{
						  if (markAsDeleted)
						    ctx.Delete(key);
						  else
						    ctx.Remove(key);
						}
						else
							result.Add(new ContextEntityDoesNotExistException(key, context));
					}
					else
						result.Add(new ContextEntityDoesNotExistException(key, context));
				}
			}
			catch (Exception e)
			{
			  result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Ustawienie wartości dla wskazanego klucza i kontekstu
		/// </summary>
		/// <param name="key">Klucz kontekstu</param>
		/// <param name="value">Wartość</param>
		/// <param name="context">Nazwa kontekstu</param>
		/// <returns>Wynik operacji</returns>
		public static IResult SetValue(string key, object value, string context, params KeyValuePair<string, object>[] parameters)
		{
			return SetValue(true, key, value, context, parameters);
		}

		/// <summary>
		/// Ładuje kontekst 'w locie' bez wykorzystania jakichkolwiek subscriberów
		/// </summary>
		/// <param name="context">Nazwa kontekstu</param>
		/// <param name="openTag">Otwarty tag</param>
		/// <param name="stream">Strumień z danymi</param>
		/// <returns>Wynik operacji</returns>
		public static IResult LoadFromStream(string context, string openTag, ref Stream stream)
		{
			CResult result = EVRIVIKParamsValidator.Validate("FContext.LoadFromStream",
				new CParamValidator("context", context, !string.IsNullOrEmpty(context)),
				new CParamValidator("openTag", openTag, !string.IsNullOrEmpty(openTag)),
				new CParamValidator("stream", stream, stream != null && stream.CanRead));
			if (result.Error)
				return result;
			try
			{
				_LoadFromStream(context, openTag, ref stream);
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		private static void _LoadFromStream(string context, string openTag, ref Stream stream)
		{
			if (Contexts.ContainsKey(context))
			{
				IContext tmpContext = Contexts[context];
				if (tmpContext.OpenTag != openTag)
					throw new ContextException("Brak dostępu do kontekstu");
				lock (Contexts)
				lock (tmpContext)
				{
					IContext newContext = _DeserializeFromStream(stream);
					if (newContext != null)
						EVRIVIKUtility.Verify(ReplaceContext(context, newContext));
					else
						throw new ContextWarning("Kontekst po deserializacji == null");
				}
			}
			else
				throw new ContextEntityDoesNotExistException(string.Empty, context);
		}

		private static ContextEx _DeserializeFromArray(byte[] configuration)
		{
			using (MemoryStream ms = new MemoryStream(configuration))
			{
				ms.Seek(0, SeekOrigin.Begin); // Na wszelki wypadek, aby zapisać bez problemu.
				return _DeserializeFromStream(ms);
			}
		}

		private static ContextEx _DeserializeFromStream(Stream stream)
		{
			IFormatter formatter;
			EVRIVIKUtility.Verify(FFormatter.GetBinaryFormatter(out formatter, true, false));
			object o2 = formatter.Deserialize(stream);
			ContextEx newContext = null;
			if (o2 is Context)
			{
				Context oldClassContext = (Context)o2;
				newContext = new ContextEx(oldClassContext.Name);
				newContext.InitFromObsoleteContext(oldClassContext);
				oldClassContext.Dispose();
				oldClassContext = null;
			}
			else
				newContext = o2 as ContextEx;
			return newContext;
		}

		private static void _SerializeContextToStream(ContextEx context, Stream stream)
		{
			IFormatter formatter;
			EVRIVIKUtility.Verify(FFormatter.GetBinaryFormatter(out formatter));
			formatter.Serialize(stream, context);
		}

		private static Stream _SerializeContextToStream(ContextEx context)
		{
			MemoryStream memoryStream = new MemoryStream(); // To moze wyjatek wyrzucic :-?
			_SerializeContextToStream(context, memoryStream);
			return memoryStream;
		}

		private static byte[] _SerializeContextToArray(ContextEx context)
		{
			using (Stream ms = _SerializeContextToStream(context))
			{
				ms.Seek(0, SeekOrigin.Begin); // Jakby co to, żeby zapisało wszystko
				return EVRIVIKUtility.StreamToArray(ms);
			}
		}

		public static IResult DumpToStream(string context, string openTag, ref Stream stream)
		{
			CResult result = EVRIVIKParamsValidator.Validate("FContext.DumpToStream",
				new CParamValidator("context", context, !string.IsNullOrEmpty(context)),
				new CParamValidator("openTag", openTag, !string.IsNullOrEmpty(openTag)),
				new CParamValidator("stream", stream, stream != null && stream.CanWrite));
			if (result.Error)
				return result;
			try
			{
				_DumpToStream(context, openTag, ref stream);
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		private static void _DumpToStream(string context, string openTag, ref Stream stream)
		{
			if (Contexts.ContainsKey(context))
			{
				IContext srcContext = Contexts[context];
				if (srcContext.OpenTag != openTag)
					throw new ContextException("Brak dostępu do kontekstu");
				lock (srcContext)
				{
					IFormatter formatter;
					EVRIVIKUtility.Verify(FFormatter.GetBinaryFormatter(out formatter));
					formatter.Serialize(stream, srcContext);
				}
			}
			else
				throw new ContextEntityDoesNotExistException(string.Empty, context);
		}

		public static IResult BulkSetValue(string context, Dictionary<string, object> keysAndValues)
		{
			CResult result = EVRIVIKParamsValidator.Validate("FContext.BulkSetValue",
				new CParamValidator("context", context, !string.IsNullOrEmpty(context)),
				new CParamValidator("keysAndValues", keysAndValues));
			if (result.Error)
				return result;
			try
			{
				_BulkSetValue(context, keysAndValues);
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		private static void _BulkSetValue(string context, Dictionary<string, object> keysAndValues)
		{
			if (Contexts.ContainsKey(context))
			{
				IContext dstContext = Contexts[context];
				lock (Contexts)
				lock (dstContext)
				{
					foreach (KeyValuePair<string, object> item in keysAndValues)
						EVRIVIKUtility.Verify(SetValue(item.Key, item.Value, context));
				}
			}
			else
				throw new ContextEntityDoesNotExistException(string.Empty, context);
		}

		public static IResult BulkGetValue(string context, out Dictionary<string, object> keysAndValues)
		{
			keysAndValues = new Dictionary<string, object>();
			CResult result = EVRIVIKParamsValidator.Validate("FContext.BulkGetValue",
				new CParamValidator("context", context, !string.IsNullOrEmpty(context)));
			if (result.Error)
				return result;
			try
			{
				_BulkGetValue(context, out keysAndValues);
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		private static void _BulkGetValue(string context, out Dictionary<string, object> keysAndValues)
		{
			keysAndValues = new Dictionary<string, object>();
			if (Contexts.ContainsKey(context))
			{
				IContext dstContext = Contexts[context];
				lock (dstContext)
				{
					foreach (string key in dstContext.Keys)
						keysAndValues.Add(key, dstContext[key].GetValue(true));
				}
			}
			else
				throw new ContextEntityDoesNotExistException(string.Empty, context);
		}

		/// <summary>
		/// Ustawienie wartości dla wskazanego klucza i kontekstu
		/// </summary>
		/// <param name="shared">Czy klucz jest globalny (wszyscy klienci mają widzieć te same wartości)</param>
		/// <param name="key">Klucz kontekstu</param>
		/// <param name="value">Wartość</param>
		/// <param name="context">Nazwa kontekstu</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult SetValue(bool shared, string key, object value, string context,
			params KeyValuePair<string, object>[] parameters)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxSetValue,
				new CParamValidator("key", key, null, string.Empty),
				new CParamValidator("context", context, null, string.Empty));
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				IContext newContext = null;
				lock (TheContexts)
				{
				  newContext = FindContextWithElement(true, key, ContextElementSearchMode.SearchListOnly, context);
				  if (newContext == null)
				  {
				    if (!TheContexts.ContainsKey(context))
				    {
				      if (context == NOTIFICATION_CONTEXT_NAME)
				        TheContexts.Add(context, newContext = _CreateContextInstance(ContextType.Notification,
				          context, 2, null));
				      else
				        TheContexts.Add(context, newContext = new ContextEx(context));
				    }
				    else
				      newContext = TheContexts[context];
				  }
				}

        var newContextNotificationContext = newContext as NotificationContext;
        IContextElement destinationElement = FindContextElement(true, key, ContextElementSearchMode.SearchListOnly, context);

				lock (newContext)
				{
					if (destinationElement == null)
						newContext.Add(key, destinationElement = new ContextElementEx(key, value, newContext, shared));
					else
          {
            Dictionary<string, object> args = new Dictionary<string, object>();
            foreach (var item in parameters)
              args.Add(item.Key, item.Value);

            if (destinationElement.Deleted)
              destinationElement.Reuse(value, shared, args);
            else
						  destinationElement.SetValue(value, shared, args);

            if (newContextNotificationContext != null)
              newContextNotificationContext[key] = destinationElement;
          }
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		public static IResult SetValue(IContextKey ctxKey, object value, params KeyValuePair<string, object>[] parameters)
		{
			return SetValue(true, ctxKey, value, parameters);
		}

		internal static IResult SetValue(bool shared, IContextKey ctxKey, object value, params KeyValuePair<string, object>[] parameters)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxSetValue, new CParamValidator("ctxKey", ctxKey));
			if (result.Error)
				return result;
			return SetValue(shared, ctxKey.ContextKey, value, ctxKey.ContextName, parameters);
		}

		/// <summary>
		/// Sprawdza czy encja ma wykonaną pełną obsługę dla wszystkich Wysyłaczy(RemoteHandlerów)
		/// </summary>
		/// <param name="ctxKey">Klucz kontekstu</param>
		/// <returns>Wynik operacji</returns>
		public static IResult HasPendingEvents(IContextKey ctxKey, out bool hasPendingEvents)
		{
			hasPendingEvents = false;
			CResult result = EVRIVIKParamsValidator.Validate("KeyProcessing", new CParamValidator("ctxKey", ctxKey));
			result.Check(Initialize());
			if (!result.Success)
				return result;
			try
			{
				IContextElement ce = FindContextElement(
					ctxKey.ContextKey, ContextElementSearchMode.SearchListOnly, ctxKey.ContextName);
				if (ce != null)
					hasPendingEvents = HasPendingDispatchElements(ce);
				else
					result.Add(new ContextEntityDoesNotExistException(ctxKey));
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Czeka na obsłużenie wszystkich subscriberów encji o wskazanym kluczu kontekstu
		/// </summary>
		/// <param name="ctxKeys">Klucze</param>
		/// <returns>Wynik operacji</returns>
		public static IResult WaitForKey(params IContextKey[] ctxKeys)
		{
			return WaitForKey(System.Threading.Timeout.Infinite, ctxKeys);
		}

		/// <summary>
		/// Czeka na obsłużenie wszystkich subscriberów encji o wskazanym kluczu kontekstu. 
		/// Uwaga: używać tylko poza synchronizowaną metodą (sprawdzać 
		/// <see cref="FCommonServer.ThreadHasLock"/>), gdyż istnieje niebezpieczeństwo 
		/// deadlocka.
		/// </summary>
		/// <param name="maxMillisecToWait">Maksymalny czas oczekiwania w milisekundach.
		/// <see cref="System.Threading.Timeout.Infinite"/> w przypadku nieskończonego czasu
		/// </param>
		/// <param name="ctxKeys">Klucze, na które odblokować oczekiwanie</param>
		/// <returns>Wynik operacji</returns>
		public static IResult WaitForKey(int maxMillisecToWait, params IContextKey[] ctxKeys)
		{
			return WaitForKey(maxMillisecToWait == System.Threading.Timeout.Infinite ?
			  TimeSpan.MaxValue : new TimeSpan(0, 0, 0, 0, maxMillisecToWait), ctxKeys);
		}

    public static IResult WaitForKey(TimeSpan timeSpan, params IContextKey[] ctxKeys)
    {
      CResult result = EVRIVIKParamsValidator.Validate("Synchronizacja z kluczem kontekstu",
				new CParamValidator("ctxKeys", ctxKeys));
      result.Check(Initialize());
      if (!result.Success)
        return result;

      try
      {
        if (ctxKeys.Length == 0)
          return result;

        List<WaitHandle> waitHandles = new List<WaitHandle>();
        bool tryAgain = false;
        do
        {
          lock (Contexts)
          {
            waitHandles.Clear();
            foreach (var ctxKey in ctxKeys)
            {
              IContext ctx = Contexts[ctxKey.ContextName];
              waitHandles.AddRange(ctx.ReturnWaitHandles(ctxKey.ContextKey));
            }
          }

          if (waitHandles.Count > 0)
          {
            if (EVRIVIKUtility.WaitAll(waitHandles, timeSpan))
            {
              tryAgain = true;
            }
            else
              throw new TimeoutException();
          }
          else
            tryAgain = false;
        } while (tryAgain);
      }
      catch (Exception e)
      {
        result.Add(e);
      }
      return result;
    }

		/// <summary>
		/// Czeka na obsłużenie wszystkich subscriberów encji o wskazanym kluczu kontekstu
		/// </summary>
		/// <param name="ctxKey">Klucz</param>
		/// <param name="maxMillisecToWait">Maksymalny czas oczekiwania w milisekundach. <see cref="System.Threading.Timeout.Infinite"/> w przypadku nieskończonego czasu</param>
		/// <returns>Wynik operacji</returns>
		public static IResult WaitForKey(IContextKey ctxKey, int maxMillisecToWait)
		{
			return WaitForKey(maxMillisecToWait, ctxKey);
		}

		/// <summary>
		/// Sprawdza czy encja ma wykonaną pełną obsługę dla wszystkich Wysyłaczy(RemoteHandlerów)
		/// </summary>
		/// <param name="ce">Encja</param>
		/// <returns>Czy są elementy w Dispatch-u</returns>
		private static bool HasPendingDispatchElements(IContextElement ce)
		{
			lock (TheContexts)
			{
				foreach (ContextEx contextEx in TheContexts.Values)
				{
					foreach (Subscriber subscriber in ce.Subscribers)
					{
						if (contextEx.HasClientPending(subscriber.ClientHandler))
							return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Ustawienie wartości dla wskazanego klucza i kontekstu domyślnego
		/// </summary>
		/// <param name="key">Klucz kontekstu</param>
		/// <param name="value">Wartość</param>
		/// <returns>Wynik operacji</returns>
		public static IResult SetValue(string key, object value, params KeyValuePair<string, object>[] parameters)
		{
			return SetValue(true, key, value, defaultContext, parameters);
		}

		/// <summary>
		/// Ustawienie wartości dla wskazanego klucza i kontekstu domyślnego
		/// </summary>
		/// <param name="shared">Czy klucz jest globalny (wszyscy klienci mają widzieć te same wartości)</param>
		/// <param name="key">Klucz kontekstu</param>
		/// <param name="value">Wartość</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult SetValue(bool shared, string key, object value, params KeyValuePair<string, object>[] parameters)
		{
			return SetValue(shared, key, value, defaultContext, parameters);
		}

		/// <summary>
		/// Pobranie wartości dla wskazanego klucza z kontekstu domyślnego
		/// </summary>
		/// <param name="key">Klucz kontekstu</param>
		/// <param name="value">Wartość</param>
		/// <returns>Wynik operacji</returns>
		public static IResult GetValue(string key, out object value)
		{
			return GetValue(true, key, out value);
		}

		/// <summary>
		/// Pobranie wartości dla wskazanego klucza z kontekstu domyślnego
		/// </summary>
		/// <param name="shared">Czy klucz jest globalny (wszyscy klienci mają widzieć te same wartości)</param>
		/// <param name="key">Klucz kontekstu</param>
		/// <param name="value">Wartość</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult GetValue(bool shared, string key, out object value)
		{
			value = null;
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxGetValue,
				new CParamValidator("key", key, null, string.Empty));
			result.Check(Initialize());
			if (result.Error)
				return result;

			try
			{
				lock (TheContexts)
				{
					IContextElement tmpDstElement = FindContextElement(key, ContextElementSearchMode.SearchListAndOthers);
					if (tmpDstElement != null)
						value = tmpDstElement.GetValue(shared);
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Pobranie wartości dla wskazanego klucza i kontekstu
		/// </summary>
		/// <param name="key">Klucz kontekstu</param>
		/// <param name="context">Nazwa kontekstu</param>
		/// <param name="value">Wartość</param>
		/// <returns>Wynik operacji</returns>
		public static IResult GetValue(string key, string context, out object value)
		{
			return GetValue(true, key, context, out value);
		}

		/// <summary>
		/// Pobranie wartości dla wskazanego klucza i kontekstu
		/// </summary>
		/// <param name="shared">Czy klucz jest globalny (wszyscy klienci mają widzieć te same wartości)</param>
		/// <param name="key">Klucz kontekstu</param>
		/// <param name="context">Nazwa kontekstu</param>
		/// <param name="value">Wartość</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult GetValue(bool shared, string key, string context, out object value)
		{
			value = null;
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxGetValue,
				new CParamValidator("key", key, null, string.Empty),
				new CParamValidator("context", context, null, string.Empty));
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				lock (TheContexts)
				{
					IContext dstContext;
					if (TheContexts.TryGetValue(context, out dstContext))
					{
						lock (dstContext)
						{
							IContextElement tmpDstElement;
							if (dstContext.TryGetValue(key, out tmpDstElement))
							{
								lock (tmpDstElement)
								{
									value = tmpDstElement.GetValue(shared);
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Pobranie wartości dla wskazanego klucza z kontekstu domyślnego
		/// </summary>
		/// <param name="key">Klucz kontekstu</param>
		/// <param name="value">Wartość</param>
		/// <returns>Wynik operacji</returns>
		public static IResult GetValue(IContextKey key, out object value)
		{
			return GetValue(true, key, out value);
		}

		/// <summary>
		/// Pobranie wartości dla wskazanego klucza z kontekstu domyślnego
		/// </summary>
		/// <param name="shared">Czy klucz jest globalny (wszyscy klienci mają widzieć te same wartości)</param>
		/// <param name="key">Klucz kontekstu</param>
		/// <param name="value">Wartość</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult GetValue(bool shared, IContextKey key, out object value)
		{
			value = null;
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxGetValue,
				new CParamValidator("key", key));
			if (result.Error)
				return result;
			return GetValue(shared, key.ContextKey, key.ContextName, out value);
		}

		/// <summary>
		/// Subskrybowanie powiadomień odnośnie zmiany wskazanego klucza w kontekście domyślnym
		/// </summary>
		/// <param name="handler">Obsługa eventu</param>
		/// <param name="key">Klucz kontekstu</param>
		/// <returns>Wynik operacji</returns>
		public static IResult SubscribeForValueChanges(ContextChangedEvHandler handler, string key)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxSubscribe,
				new CParamValidator("handler", handler));
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				lock (TheContexts)
				{
					IContextElement tmpDstElement = FindContextElement(key, ContextElementSearchMode.SearchListAndOthers);
					if (tmpDstElement == null)
						result.Add(SubscribeForValueChanges(handler, key, defaultContext));
					else
						tmpDstElement.AddSubscriber(handler);
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Anulowanie subskrypcji powiadomień odnośnie zmiany wskazanego klucza w kontekście domyślnym
		/// </summary>
		/// <param name="handler">Obsługa eventu</param>
		/// <param name="contextKey">Klucz kontekstu</param>
		/// <returns>Wynik operacji</returns>
		public static IResult UnSubscribeFromValueChanges(ContextChangedEvHandler handler, IContextKey contextKey)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxUnSubscribe,
				new CParamValidator("contextKey", contextKey),
				new CParamValidator("handler", handler));
			if (result.Error)
				return result;
			return result.Error ? result : UnSubscribeFromValueChanges(handler, contextKey.ContextName, contextKey.ContextKey);
		}

		/// <summary>
		/// Anulowanie subskrypcji powiadomień odnośnie zmiany wskazanego klucza w kontekście domyślnym
		/// </summary>
		/// <param name="handler">Obsługa eventu</param>
		/// <param name="key">Klucz kontekstu</param>
		/// <returns>Wynik operacji</returns>
		public static IResult UnSubscribeFromValueChanges(ContextChangedEvHandler handler, string key)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxUnSubscribe,
				new CParamValidator("key", key, new object[] { string.Empty, null }),
				new CParamValidator("handler", handler));
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				if (FCommonServer.CurrentSessionOpened)
				{
					lock (TheContexts)
					{
						IContextElement tmpDstElement = FindContextElement(key, ContextElementSearchMode.SearchListAndOthers);
						if (tmpDstElement != null)
						{
							result.Add(UnSubscribeFromValueChanges(handler, defaultContext, key));
							tmpDstElement.RemoveSubscriber(handler);
						}
						else
							result.Add(new ContextEntityDoesNotExistException(key));
					}
				}
				else
					result.Add(new EVRIVIKSessionClosedWarning());
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		private static IContextElement FindContextElement(string key, ContextElementSearchMode mode, params string[] customSearchOrder)
		{
			return FindContextElement(false, key, mode, customSearchOrder);
		}

		private static IContextElement FindContextElement(bool searchDeletedElements, string key, ContextElementSearchMode mode, params string[] customSearchOrder)
		{
			IContext ctx = null;
			lock (TheContexts)
			{
				ctx = FindContextWithElement(searchDeletedElements, key, mode, customSearchOrder);
			}
			if (ctx != null)
			{
				lock (ctx)
				{
					return ctx[key, searchDeletedElements];
				}
			}
			else
				return null;
		}

		private static IContext FindContextWithElement(bool searchDeletedElements, string key, ContextElementSearchMode mode, params string[] customSearchOrder)
		{
			lock (TheContexts)
			{
				Queue<string> ctxQueue = new Queue<string>(TheContexts.Count);
				if (customSearchOrder.Length > 0)
				{
					foreach (string ctxName in customSearchOrder)
					{
						if (TheContexts.ContainsKey(ctxName))
							ctxQueue.Enqueue(ctxName);
					}
				}
				if (mode == ContextElementSearchMode.SearchListAndOthers)
				{
					foreach (string ctxName in TheContexts.Keys)
					{
						if (!ctxQueue.Contains(ctxName))
							ctxQueue.Enqueue(ctxName);
					}
				}
				if (ctxQueue.Count > 0)
				{
					do
					{
						string curCtx = ctxQueue.Dequeue();
						IContext rq = TheContexts[curCtx];
						if (searchDeletedElements)
						{
							if (rq.ContainsKey(key, true))
								return rq;
						}
						else
							if (rq.ContainsKey(key))
							return rq;
					}
					while (ctxQueue.Count > 0);
				}
			}
			return null;
		}

		private static IContextElement GetContextElementForSubscription(IContext c, string key)
		{
			IContextElement ce = null;
			if (c is NotificationContext)
			{
				NotificationContext nc = c as NotificationContext;
				if (nc.ContainsKey(key))
					ce = nc.GetContextElement(key);
			}
			else
				ce = c[key];

			if (ce == null)
			{
				ce = new ContextElementEx(key, c);
				if (c.InMemoryContext)
					c.Add(key, ce);
			}

			return ce;
		}

		/// <summary>
		/// Subskrybowanie powiadomień odnośnie zmiany wskazanego klucza w kontekście domyślnym
		/// </summary>
		/// <param name="handler">Obsługa eventu</param>
		/// <param name="key">Klucz</param>
		/// <param name="context">Nazwa kontekstu</param>
    /// <param name="dispatchDelay">Opóźnienie przed powiadomieniem użytkownika od momentu wykonania czynności</param>
    /// <param name="subscriberPriority">Priorytet subscribera</param>    
		/// <returns>Wynik operacji</returns>
    /// <param name="floodControl">Parametry uspokajania pierwszej wywołań subscribera</param>
    public static IResult SubscribeForValueChanges(ContextChangedEvHandler handler, string key, string context, int dispatchDelay,
      SubscriberPriority subscriberPriority, SubscribersFloodControl floodControl)
    {
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxSubscribe,
				new CParamValidator("handler", handler),
				new CParamValidator("key", key, new object[] { string.Empty, null }),
				new CParamValidator("context", context, new object[] { string.Empty, null }),
				new CParamValidator("dispatchDelay", dispatchDelay, dispatchDelay >= 0));
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				IContext c;
				result.CheckAndVerify(_GetContext(context, out c));
				IContextElement tmpDstElement = GetContextElementForSubscription(c, key);
        tmpDstElement.AddSubscriber(handler, dispatchDelay, subscriberPriority, floodControl);
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
    }

    public static IResult SubscribeForValueChanges(ContextChangedEvHandler handler, string key, string context, int dispatchDelay,
      SubscriberPriority subscriberPriority)
    {
      return SubscribeForValueChanges(handler, key, context, dispatchDelay, subscriberPriority, SubscribersFloodControl.SingleEvent);
    }

		/// <summary>
		/// Subskrybowanie powiadomień odnośnie zmiany wskazanego klucza w kontekście domyślnym
		/// </summary>
		/// <param name="handler">Obsługa eventu</param>
		/// <param name="key">Klucz</param>
		/// <param name="context">Nazwa kontekstu</param>
		/// <param name="dispatchDelay">Opóźnienie przed powiadomieniem użytkownika od momentu wykonania czynności</param>
		/// <returns>Wynik operacji</returns>
		public static IResult SubscribeForValueChanges(ContextChangedEvHandler handler, string key, string context, int dispatchDelay)
		{
      return SubscribeForValueChanges(handler, key, context, dispatchDelay, SubscriberPriority.Normal,
        SubscribersFloodControl.SingleEvent);
		}

		/// <summary>
		/// Subskrybowanie powiadomień odnośnie zmiany wskazanego klucza w kontekście domyślnym
		/// </summary>
		/// <param name="handler">Obsługa eventu</param>
		/// <param name="key">Klucz</param>
		/// <param name="context">Nazwa kontekstu</param>
		/// <returns>Wynik operacji</returns>
		public static IResult SubscribeForValueChanges(ContextChangedEvHandler handler, string key, string context)
		{
		  return SubscribeForValueChanges(handler, key, context, 0, SubscriberPriority.Normal,
		    SubscribersFloodControl.SingleEvent);
		}

		/// <summary>
		/// Subskrybowanie powiadomień odnośnie zmiany wskazanego klucza w kontekście domyślnym
		/// </summary>
		/// <param name="handler">Obsługa eventu</param>
		/// <param name="key">Klucz kontekstu</param>
		/// <returns>Wynik operacji</returns>
		public static IResult SubscribeForValueChanges(ContextChangedEvHandler handler, IContextKey key)
		{
      return SubscribeForValueChanges(handler, key.ContextKey, key.ContextName, 0, SubscriberPriority.Normal,
        SubscribersFloodControl.SingleEvent);
		}

		/// <summary>
		/// Subskrybowanie powiadomień odnośnie zmiany wskazanego klucza w kontekście domyślnym
		/// </summary>
		/// <param name="handler">Obsługa eventu</param>
		/// <param name="key">Klucz</param>
		/// <param name="dispatchDelay">Opóźnienie przed powiadomieniem użytkownika od momentu wykonania czynności</param>
    /// <param name="subscriberPriority">Priorytet subscribera</param>
		/// <param name="floodControl">Uspokajanie pierwszych wywołań subscribera</param>    
		/// <returns>Wynik operacji</returns>
		public static IResult SubscribeForValueChanges(ContextChangedEvHandler handler, string key, int dispatchDelay, 
      SubscriberPriority subscriberPriority, SubscribersFloodControl floodControl)
		{
      return SubscribeForValueChanges(handler, key, defaultContext, dispatchDelay, subscriberPriority, floodControl);
		}

    /// <summary>
    /// Subskrybowanie powiadomień odnośnie zmiany wskazanego klucza w kontekście domyślnym
    /// </summary>
    /// <param name="handler">Obsługa eventu</param>
    /// <param name="key">Klucz</param>
    /// <param name="dispatchDelay">Opóźnienie przed powiadomieniem użytkownika od momentu wykonania czynności</param>
    /// <param name="subscriberPriority">Priorytet subscribera</param>
    /// <returns>Wynik operacji</returns>
    public static IResult SubscribeForValueChanges(ContextChangedEvHandler handler, string key, int dispatchDelay,
      SubscriberPriority subscriberPriority)
    {
      return SubscribeForValueChanges(handler, key, defaultContext, dispatchDelay, subscriberPriority,
        SubscribersFloodControl.SingleEvent);
    }

    /// <summary>
    /// Subskrybowanie powiadomień odnośnie zmiany wskazanego klucza w kontekście domyślnym
    /// </summary>
    /// <param name="handler">Obsługa eventu</param>
    /// <param name="key">Klucz</param>
    /// <param name="dispatchDelay">Opóźnienie przed powiadomieniem użytkownika od momentu wykonania czynności</param>
    /// <returns>Wynik operacji</returns>
    public static IResult SubscribeForValueChanges(ContextChangedEvHandler handler, string key, int dispatchDelay)
    {
      return SubscribeForValueChanges(handler, key, defaultContext, dispatchDelay, SubscriberPriority.Normal,
        SubscribersFloodControl.SingleEvent);
    }

		/// <summary>
		/// Anulowanie subskrypcji powiadomień odnośnie zmiany wskazanego klucza w kontekście domyślnym
		/// </summary>
		/// <param name="handler">Obsługa eventu</param>
		/// <param name="context">Nazwa kontekstu</param>
		/// <param name="key">Klucz kontekstu</param>
		/// <returns>Wynik operacji</returns>
		public static IResult UnSubscribeFromValueChanges(ContextChangedEvHandler handler, string context, string key)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxUnSubscribe,
				new CParamValidator("handler", handler),
				new CParamValidator("context", context, new object[] { string.Empty, null }),
				new CParamValidator("key", key, new object[] { string.Empty, null }));
			result.Check(Initialize());
			if (result.Error)
				return result;
			try
			{
				if (FCommonServer.CurrentSessionOpened)
				{
					lock (TheContexts)
					{
						IContext c;
						if (!TheContexts.TryGetValue(context, out c))
						{
							result.Add(new ContextEntityDoesNotExistException(context, key));
							return result;
						}
						IContextElement tmpDstElement = GetContextElementForSubscription(c, key);
						if (tmpDstElement != null)
							tmpDstElement.RemoveSubscriber(handler);
					}
				}
				else
					result.Add(new EVRIVIKSessionClosedWarning());
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		internal static Contexts Contexts
		{
			get
			{
				return TheContexts;
			}
		}

		#endregion //Subscriber

		#region Functions

		/// <summary>
		/// Shutdown engine
		/// </summary>
		/// <returns>Wynik operacji</returns>
		public static IResult Shutdown()
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxShutdown);
			lock (initialized)
			{
				if (initialized == false)
					return result;
				try
				{
          using(new PrilaDex.Tools.PerformanceMeterScope($"{nameof(FContext)}.{nameof(Shutdown)}()"))
          {
            if(TheContexts != null)
            {
              lock(TheContexts)
              {
                TheContexts.Dispose();
              }
            }
            MergeResolvers = null;
            initialized.State = false;
          }
        }
				catch (Exception e)
				{
					result.Add(e);
				}
			}
			return result;
		}

		private static Contexts TheContexts
		{
			get
			{
				if (!FCommonServer.CurrentSessionOpened)
					throw new EVRIVIKSessionClosedException();
				return SessionData.TheContexts;
			}
			set
			{
				if (!FCommonServer.CurrentSessionOpened)
					throw new EVRIVIKSessionClosedException();
				SessionData.TheContexts = value;
			}
		}

		/// <summary>
		/// Blokada reentrantna wykorzystywana podczas inicjalizacji (obsługa nestowanych wywołań inicjalizacji)
		/// </summary>
		internal static BoolLock initialized
		{
			get
			{
				if (!FCommonServer.CurrentSessionOpened)
					throw new EVRIVIKSessionClosedException();
				return SessionData.Initialized;
			}
			private set
			{
				if (!FCommonServer.CurrentSessionOpened)
					throw new EVRIVIKSessionClosedException();
				SessionData.Initialized = value;
			}
		}

		/// <summary>
		/// Obsługa notyfikacji
		/// </summary>
		private static INotificationHandler NotificationHandler
		{
			get
			{
				return SessionData.NotificationHandler;
			}
			set
			{
				var __handler = NotificationHandler;
				if (value != null && __handler != null)
					throw new InvalidOperationException("Metoda obsługi notyfikacji jest już zarejestrowana");
				else
					SessionData.NotificationHandler = value;
			}
		}

		/// <summary>
		/// Rejestrowanie obsługi notyfikacji
		/// </summary>
		/// <param name="handler">Mechanizm obsługi notyfikacji</param>
		/// <returns>Wynik operacji</returns>
		/// <exception cref="InvalidOperationException">Metoda obsługi notyfikacji jest już zarejestrowana</exception>
		public static IResult RegisterNotificationHandler(INotificationHandler handler)
		{
			CResult result = EVRIVIKParamsValidator.Validate("FContext.RegisterNotificationHandler",
				new CParamValidator("handler", handler, handler != null));
			try
			{
				NotificationHandler = handler;
				IContext ctx;
				result.CheckAndVerify(_GetContext(NOTIFICATION_CONTEXT_NAME, out ctx));
				NotificationContext newCtx = (NotificationContext)ctx;
				newCtx.NotificationHandler = handler;
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Resetowanie obsługi notyfikacji
		/// </summary>
		/// <returns>Wynik operacji</returns>
		public static IResult ResetNotificationHandler()
		{
			CResult result = EVRIVIKParamsValidator.Validate("FContext.ResetNotificationHandler");
			try
			{
				NotificationHandler = null;
				IContext ctx;
				result.CheckAndVerify(_GetContext(NOTIFICATION_CONTEXT_NAME, out ctx));
				if (ctx != null)
				{
					NotificationContext newCtx = (NotificationContext)ctx;
					newCtx.NotificationHandler = null;
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Zamiana istniejącego kontekstu ze starym
		/// </summary>
		/// <param name="oldContextName">Nazwa starego kontekstu</param>
		/// <param name="newContext">Nowy kontekst</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult ReplaceContext(string oldContextName, IContext newContext)
		{
			return ReplaceContext(oldContextName, newContext, false);
		}

		/// <summary>
		/// Zamiana istniejącego kontekstu ze starym
		/// </summary>
		/// <param name="oldContextName">Nazwa starego kontekstu</param>
		/// <param name="newContext">Nowy kontekst</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult ReplaceContext(string oldContextName, IContext newContext, bool repinSubscribersToNewContext)
		{
			CResult result = new CResult(FContextResources.CtxReplaceContext);
			try
			{
				foreach (IContextElement newContextElement in newContext.Values)
				{
					if (newContextElement.Owner != newContext)
						newContextElement.Owner = newContext;
				}

				lock (TheContexts)
				{
					if (TheContexts.ContainsKey(oldContextName))
					{
						IContext oldContext = TheContexts[oldContextName];
						TheContexts.Remove(oldContextName);
						newContext.OpenTag = oldContext.OpenTag; //przejmuję tag otwarcia instancji kontekstu

						if (repinSubscribersToNewContext)
						{
							foreach (var oitem in oldContext)
							{
								if (newContext.ContainsKey(oitem.Key))
								{
									var newItem = newContext[oitem.Key];
									foreach (var subs in oitem.Value.Subscribers)
									{
										newItem.AddSubscriber(subs);
									}
								}
							}
						}

						oldContext.Dispose();
					}
					newContext.Name = oldContextName;
					TheContexts.Add(newContext.Name, newContext);
				}
			}
			catch (Exception exc)
			{
				result.Add(exc);
				result.AddInfo("Błąd 'FContext.ReplaceContext'");
			}
			return result;
		}

		/// <summary>
		/// Zamiana istniejącego kontekstu ze starym
		/// </summary>
		/// <param name="context">Nowy kontekst</param>
		/// <param name="repinSubscribers">Czy przepiąć subscriberów do nowego kontekstu</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult ReplaceContext(IContext context, bool repinSubscribers)
		{
			return ReplaceContext(context.Name, context, repinSubscribers);
		}

		/// <summary>
		/// Zamiana istniejącego kontekstu ze starym
		/// </summary>
		/// <param name="context">Nowy kontekst</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult ReplaceContext(IContext context)
		{
			return ReplaceContext(context.Name, context);
		}

		/// <summary>
		/// Inicjalizacja silnika kontekstów
		/// </summary>
		/// <returns>Wynik operacji</returns>
		public static IResult Initialize()
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxInit);
			lock (initialized)
			{
				if (initialized)
					return result;
				using (new PrilaDex.Tools.PerformanceMeterScope($"{nameof(FContext)}.{nameof(Initialize)}()"))
				{
					try
					{
						MergeResolvers = new Dictionary<string, List<MergeConflictResolverHandler>>();
						TheContexts = new Contexts(new string[] { defaultContext });
					}
					catch (Exception e)
					{
						result.Add(e);
					}
					finally
					{
						initialized.State = result.Success;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Czyści wnętrze kontekstu
		/// </summary>
		/// <param name="contextName">Nazwa kontekstu</param>
		internal static void ClearValues(string contextName)
		{
			lock (Contexts)
			{
				if (Contexts.ContainsKey(contextName))
				{
					IContext ctx = Contexts[contextName];
					ctx.Clear();
				}
				else
					throw new ContextNotFoundException(contextName);
			}
		}
		/// <summary>
		/// Usuwa obiekt z kontekstu
		/// </summary>
		/// <param name="key"></param>
		private static void _RemoveValue(IContextKey key)
		{
			lock (TheContexts)
			{
				if (!TheContexts.ContainsKey(key.ContextName))
					throw new ContextNotFoundException(key.ContextName);
				IContext ctx = TheContexts[key.ContextName];
				if (ctx.ContainsKey(key.ContextKey))
				{
					IContextElement ce = ctx[key.ContextKey];
					lock (ce)
					{
						List<Subscriber> obsoleteSubscribers = new List<Subscriber>(ce.Subscribers);
						foreach (Subscriber oldSubscriber in obsoleteSubscribers)
						{
							ce.RemoveSubscriber(oldSubscriber.ClientHandler);
						}
						ce.SetValue(null); //to na wypadek niezdjętej że zwalnianiem
						ce.Dispose();
						ctx.Remove(key.ContextKey);
					}
				}
			}
		}

		/// <summary>
		/// Remove key from context completely
		/// </summary>
		/// <param name="key">Context Key</param>
		/// <returns>Wynik operacji</returns>
		public static IResult RemoveValue(IContextKey key)
		{
			CResult result = EVRIVIKParamsValidator.Validate(FContextResources.CtxRemoveKey,
				new CParamValidator("key", key, key != null));
			if (result.Error)
				return result;
			try
			{
				_RemoveValue(key);
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Remove key from context completely
		/// </summary>
		/// <param name="contextName">Context name</param>
		/// <param name="contextKey">Context key</param>
		/// <returns>Wynik operacji</returns>
		public static IResult RemoveValue(string contextName, string contextKey)
		{
			return RemoveValue(new CContextKey(contextName, contextKey));
		}

		internal static IResult GetValuesOfType<T>(string contextName, bool exactTypeNotOnlyIs, out ICollection<T> list)
		{
			CResult result = EVRIVIKParamsValidator.Validate("Pobieranie elementów kontekstu o wskazanym typie");
			list = new T[0];
			List<T> tmpList = new List<T>();

			Type myType = typeof(T);

			IContext ctx = Contexts[contextName];
			lock (ctx)
			{
				foreach (ContextElementEx element in ctx.Values)
				{
					if (element.Deleted)
						continue; // Element usunięty
					if (exactTypeNotOnlyIs)
					{
						if (element.Value != null && element.Value.GetType() == myType)
							tmpList.Add((T)element.Value);
					}
					else
					{
						if (element.Value is T)
							tmpList.Add((T)element.Value);
					}
				}
			}
			list = tmpList;
			return result;
		}

		/// <summary>
		/// Czyści elementy usunięte metodą TryRemove
		/// </summary>
		/// <param name="contextName"></param>
		/// <returns></returns>
		internal static IResult ClearDeletedEntries(string contextName)
		{
			CResult result = EVRIVIKParamsValidator.Validate("Wyczyszczenie usuniętych encji kontekstu");
			try
			{
				_ClearDeletedEntries(contextName);
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		private static void _ClearDeletedEntries(string contextName)
		{
			IContext ctx = Contexts[contextName];
			if (ctx == null)
				throw new ContextNotFoundException(contextName);
			lock (ctx)
			{
				ctx.ClearDeleted();
			}
		}

		/// <summary>
		/// Rozpakowuje wartości ze skonfigurowanego kontekstu
		/// </summary>
		/// <param name="configuration">Strumień ze skonfigurowanym kontekstem</param>
		/// <param name="configurationValues">out - Lista wartości</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult UnPrepareData(Stream configuration, out Dictionary<string, object> configurationValues)
		{
			configurationValues = null;
			CResult result = EVRIVIKParamsValidator.Validate("UnPrepareData", new CParamValidator("configuration", configuration, configuration != null));
			if (result.Error)
				return result;
			try
			{
				configurationValues = _MakeDataDictionary(_DeserializeFromStream(configuration));
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		private static Dictionary<string, object> _MakeDataDictionary(ContextEx ctx)
		{
			Dictionary<string, object> retVal = new Dictionary<string, object>(ctx.Count);
			foreach (KeyValuePair<string, IContextElement> item in ctx)
			{
				try
				{
					if (item.Value.IntegrityCheck)
						retVal.Add(item.Value.Key, item.Value.Value);
				}
				catch
				{
				}
			}
			ctx.Dispose();
			return retVal;
		}

		/// <summary>
		/// Rozpakowuje wartości ze skonfigurowanego kontekstu
		/// </summary>
		/// <param name="configuration">Tablica bajtów ze skonfigurowanym kontekstem</param>
		/// <param name="configurationValues">out - Lista wartości</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult UnPrepareData(byte[] configuration, out Dictionary<string, object> configurationValues)
		{
			configurationValues = null;
			CResult result = EVRIVIKParamsValidator.Validate("UnPrepareData", new CParamValidator("configuration", configuration, configuration != null));
			if (result.Error)
				return result;
			try
			{
				configurationValues = _MakeDataDictionary(_DeserializeFromArray(configuration));
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Pakuje słownik do strumienia bajtów
		/// </summary>
		/// <param name="configurationValues">Słownik</param>
		/// <param name="configuration">Wyjściowe bajty</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult PrepareData(Dictionary<string, object> configurationValues, out byte[] configuration)
		{
			configuration = null;
			CResult result = EVRIVIKParamsValidator.Validate("UnPrepareData", new CParamValidator("configurationValues", configurationValues, configurationValues != null));
			if (result.Error)
				return result;
			try
			{
				using (ContextEx ctx = new ContextEx(EVRIVIKUtility.UniqueStringId))
				{
					foreach (KeyValuePair<string, object> kvp in configurationValues)
					{
						ctx.Add(kvp.Key, new ContextElementEx(kvp.Key, kvp.Value, ctx));
					}
					configuration = _SerializeContextToArray(ctx);
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Pakuje słownik do strumienia bajtów
		/// </summary>
		/// <param name="configurationValues">Słownik</param>
		/// <param name="configuration">Wyjściowy strumień</param>
		/// <returns>Wynik operacji</returns>
		internal static IResult PrepareData(Dictionary<string, object> configurationValues, Stream configuration)
		{
			CResult result = EVRIVIKParamsValidator.Validate("UnPrepareData",
				new CParamValidator("configurationValues", configurationValues, configurationValues != null),
				new CParamValidator("configuration", configuration, configuration != null && configuration.CanWrite));
			if (result.Error)
				return result;
			try
			{
				using (ContextEx ctx = new ContextEx(EVRIVIKUtility.UniqueStringId))
				{
					foreach (KeyValuePair<string, object> kvp in configurationValues)
					{
						ctx.Add(kvp.Key, new ContextElementEx(kvp.Key, kvp.Value, ctx));
					}
					_SerializeContextToStream(ctx, configuration);
				}
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}
		/// <summary>
		/// Eliminuje wpisy które nie przeszły integrity check
		/// </summary>
		/// <param name="deleted">Lista wpisów i ilość usuniętych elementów w kontenerach</param>
		/// <param name="contexts">Nazwy kontekstów do sprawdzenia</param>
		/// <returns></returns>
		public static IResult DeleteInvalidValues(out IDictionary<string, int> deleted, params string[] contexts)
		{
			deleted = new Dictionary<string, int>();
			CResult result = EVRIVIKParamsValidator.Validate("DeleteInvalidValues");
			try
			{
				deleted = _DeleteInvalidValues(contexts);
			}
			catch (Exception e)
			{
				result.Add(e);
			}
			return result;
		}

		/// <summary>
		/// Usuwa niewłaściwe wpisy
		/// </summary>
		/// <param name="contexts">Lista kontekstów do sprawdzenia</param>
		/// <returns>Lista statystyk (ctxName + liczba usuniętych wpisów)</returns>
		private static IDictionary<string, int> _DeleteInvalidValues(string[] contexts)
		{
			if (contexts == null)
				contexts = new string[0];
			if (contexts.Length == 0)
				contexts = new List<string>(Contexts.Keys).ToArray();
			Dictionary<string, int> result = new Dictionary<string, int>(contexts.Length);
			foreach (var ctxName in contexts)
			{
				int wpisow = 0;
				IContext ctx = Contexts[ctxName];
				foreach (var item in ctx)
				{
					if (!item.Value.IntegrityCheck)
					{
						item.Value.Delete();
						wpisow++;
					}
				}
				if (!result.ContainsKey(ctxName))
					result.Add(ctxName, wpisow);
				else
					result[ctxName] += wpisow;
			}
			return result;
		}

		/// <summary>
		/// Usuwa niewłaściwe wpisy
		/// </summary>
		/// <param name="contexts">Lista kontekstów do sprawdzenia</param>
		/// <returns>Wynik operacji</returns>
		public static IResult DeleteInvalidValues(params string[] contexts)
		{
			IDictionary<string, int> deleted;
			return DeleteInvalidValues(out deleted, contexts);
		}
		#endregion //Functions

		private enum ContextElementSearchMode
		{
			SearchListAndOthers,
			SearchListOnly
		}

		#endregion //Czlonki prywatne
	}
}
