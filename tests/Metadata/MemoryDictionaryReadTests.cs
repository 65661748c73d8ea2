/*
 * Wires MainDataOperationsService and the dictionary services into a Unity container as
 * container-controlled singletons and fills the in-memory repository with an enum dictionary. It
 * then registers DictionaryDataOperationsService for the paths it lists and executes a Read on the
 * MemoryDictionaryElement path. The read carries two filters: one selects the dictionary by
 * shortcut and one applies IsActive. The result is checked as DictionaryElement values in enum
 * order, whose ids are the enum numbers, whose shortcuts are the member names, and whose titles
 * are the Description text or, without one, the member name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Metadata;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Server;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.Infrastructure.Repositories;
using PrilaDex.Common.Metadata.Infrastructure.Services;
using PrilaDex.Common.Metadata.Module;
using PrilaDex.Database.Interfaces;
using Unity;
using Unity.Lifetime;
using Xunit;

namespace Backend.Tests.Metadata
{
	/// <summary>
	/// A "Read" of the in-memory dictionary elements dispatched through MainDataOperationsService, the services built
	/// by PrilaDex.Common.Metadata.Module's ServiceFactory from the container as MetadataModule registers them: the elements of an enum dictionary
	/// come back, filtered by the dictionary's shortcut and by IsActive.
	/// </summary>
	public class MemoryDictionaryReadTests
	{
		/// <summary>
		/// Values 1, 2 and 5 become the element ids. Card has no Description, so its title is its
		/// name.
		/// </summary>
		private enum PaymentKind
		{
			[Description("Gotówka")]
			Cash = 1,
			[Description("Przelew")]
			Transfer = 2,
			Card = 5,
		}

		[Fact]
		public void ReadOfAnEnumDictionaryGoesThroughTheDictionaryService()
		{
			var container = new UnityContainer();
			// A container-controlled lifetime keeps one instance per container, so the repository
			// filled below is the instance that every later resolve returns.
			container.RegisterType<IServiceFactory, ServiceFactory>(new ContainerControlledLifetimeManager());
			container.RegisterType<IMainDataOperationsService, MainDataOperationsService>(new ContainerControlledLifetimeManager());
			container.RegisterType<IDataNotificationsService, DataNotificationsService>(new ContainerControlledLifetimeManager());
			container.RegisterType<IMemoryElementsRepository, MemoryElementsRepository>(new ContainerControlledLifetimeManager());
			container.RegisterType<ITradeDictionaryElementsService, TradeDictionaryElementsService>(new ContainerControlledLifetimeManager());
			// The entity types of dictionaries with extended attributes are made from the data metadata kept in the
			// database; the enum dictionary has none, so no type is made and no metadata is read.
			container.RegisterInstance(new EntityFromDataMetadataCreator(null));
			container.RegisterInstance<IDictionaryElementsRepository>(new NoDatabaseDictionaries());
			container.RegisterInstance<IDatabaseManager>(new NoDatabase());
			container.RegisterInstance<ILogger>(NullLogger.Instance);
			// An open generic registration lets any ILogger<T> a service asks for resolve to the
			// matching NullLogger<T>.
			container.RegisterType(typeof(ILogger<>), typeof(NullLogger<>));

			// Creates the dictionary under the shortcut PaymentKind, the same value the
			// RelatedDataFilter names.
			container.Resolve<IMemoryElementsRepository>().CreateOrUpdateEnumDictionary<PaymentKind>("PaymentKind");

			var operations = container.Resolve<IMainDataOperationsService>();
			// Registers the dictionary operations service by type for the paths it declares
			// itself; the Read below is sent on one of those paths.
			operations.RegisterDataOperationsService<DictionaryDataOperationsService>(DictionaryDataOperationsService.DataXPaths);

			var dataXPath = XPathExtensions.JoinWithRoot("MemoryDictionaryElement");
			// The read carries no data, so the Filters parameter alone chooses what comes back.
			var args = new ExecuteOperationArgs(dataXPath, CrudOperationName.Read, null);
			// The related filter's DataType names the dictionary type whose Shortcut condition
			// picks the dictionary; the plain filter applies to the elements.
			args.AddParam("Filters", new Filter[]
			{
				new RelatedDataFilter { DataType = "MemoryDictionary", Value = "Shortcut eq 'PaymentKind'" },
				new Filter { Value = "IsActive eq true" },
			});

			var result = operations.ExecuteOperation(args);

			Assert.NotNull(result);
			Assert.False(result.IsError);
			// All three enum members pass the IsActive filter and come back in enum order.
			var elements = ((IEnumerable<DictionaryElement>)result.ResultData).ToList();
			Assert.Equal(new[] { 1, 2, 5 }, elements.Select(e => e.Id));
			Assert.Equal(new[] { "Cash", "Transfer", "Card" }, elements.Select(e => e.Shortcut));
			Assert.Equal(new[] { "Gotówka", "Przelew", "Card" }, elements.Select(e => e.Title));
		}

		/// <summary>No database dictionaries here: the read above asks for the in-memory ones only.</summary>
		private class NoDatabaseDictionaries : IDictionaryElementsRepository
		{
			public event EventHandler<ElementChangedEventArgs> ElementChanged { add { } remove { } }
			/// <summary>
			/// Each lookup throws, so the passing read shows that only the in-memory elements were
			/// used.
			/// </summary>
			public IEnumerable<DictionaryElement> GetElements(int dictionaryId, bool readExtendedAttributes = true) => throw new NotSupportedException();
			public IEnumerable<DictionaryElement> GetElements(string dictionaryShortcut, bool readExtendedAttributes = true) => throw new NotSupportedException();
			public IEnumerable<DictionaryElement> GetElements(Guid dictionaryGuid, bool readExtendedAttributes = true) => throw new NotSupportedException();
		}

		/// <summary>No database is opened in this test.</summary>
		private class NoDatabase : IDatabaseManager
		{
			public void OpenDatabase(IDatabaseIndicator database) => throw new NotSupportedException();
			public void CloseDatabase() { }
			public event EventHandler<CancelDatabaseEventArgs> DatabaseOpening { add { } remove { } }
			public event EventHandler<DatabaseEventArgs> DatabaseOpened { add { } remove { } }
			public event EventHandler<CancelDatabaseEventArgs> DatabaseClosing { add { } remove { } }
			public event EventHandler<DatabaseEventArgs> DatabaseClosed { add { } remove { } }
			/// <summary>
			/// Reports no open database and a null current database.
			/// </summary>
			public bool IsDatabaseOpened => false;
			public IDatabaseIndicator CurrentDatabase => null;
			public bool DatabaseProcessing => false;
			public void CheckCanJoinDatabase(IDatabaseIndicator database, IDatabaseConnectionParameters connectionParams) => throw new NotSupportedException();
			public void RegisterModuleDatabase(ModuleDatabaseRegistration moduleDatabaseRegistration) { }
			public bool CanInstallOrUpgradeModules { get; set; }
		}
	}
}
