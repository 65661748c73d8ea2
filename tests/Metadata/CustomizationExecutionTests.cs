/*
 * Checks that a customization defined in code is compiled and its operation executed against order
 * XML. The test registers small in-test implementations of each service it puts in a Unity
 * container, resolves CustomizationExecutionService, and asks for the operations of the order
 * path, which starts the compilation. It then polls CanExecuteOperation until that reports true,
 * failing early on any logged error or after two minutes. ExecuteOperation then runs the
 * function's code, and the test checks the values the code returned, the changed amount, and that
 * the caller's document is left as it was.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Lorvomex.Common.Resources;
using Microsoft.Extensions.Logging;
using PrilaDex.App.Interfaces;
using PrilaDex.App.Interfaces.Enums;
using PrilaDex.Common.Metadata.API.DTO;
using PrilaDex.Common.Metadata.API.DTO.Company;
using PrilaDex.Common.Metadata.API.Extensions;
using PrilaDex.Common.Metadata.API.Repositories;
using PrilaDex.Common.Metadata.API.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Repositories;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Services;
using PrilaDex.Common.Metadata.ApplicationLayer.Server.Tools;
using PrilaDex.Common.Metadata.Module;
using PrilaDex.Database.Interfaces;
using Unity;
using Xunit;

namespace Backend.Tests.Metadata
{
	/// <summary>
	/// A customization of a small data model the test writes (an order with its number, amount and lines): its
	/// wrapper and light classes are generated from the data metadata, compiled with the customization function by
	/// CompilerHelper, and the new operation runs through CustomizationExecutionService against the order's data.
	/// </summary>
	public class CustomizationExecutionTests
	{
		/// <summary>
		/// The order has a string Number, an int Amount and an unbounded Lines collection whose
		/// items use the inner OrderLine type with one int Quantity. The customization code reads
		/// these as Number, Amount and Lines, and reads the lines as OrderLineLight rows with a
		/// Quantity.
		/// </summary>
		private const string OrderMetadata =
			"<ComplexDataMetadata>" +
			"<Name>Order</Name>" +
			"<InnerTypes>" +
			"<ComplexDataMetadata DataType=\"OrderLine\"><Name>Line</Name><InnerElements>" +
			"<SimpleDataMetadata DataType=\"System.Int32\"><Name>Quantity</Name></SimpleDataMetadata>" +
			"</InnerElements></ComplexDataMetadata>" +
			"</InnerTypes>" +
			"<InnerElements>" +
			"<SimpleDataMetadata DataType=\"System.String\"><Name>Number</Name></SimpleDataMetadata>" +
			"<SimpleDataMetadata DataType=\"System.Int32\"><Name>Amount</Name></SimpleDataMetadata>" +
			"<ComplexDataMetadata MaxOccurs=\"unbounded\"><Name>Lines</Name><TargetType>OrderLine</TargetType></ComplexDataMetadata>" +
			"</InnerElements>" +
			"</ComplexDataMetadata>";

		/// <summary>
		/// The same root-joined path keys the definition, the operation lookup and both execute
		/// calls, and the Definitions repository matches only this exact string.
		/// </summary>
		private static readonly string OrderXPath = XPathExtensions.JoinWithRoot("Order");

		/// <summary>
		/// The body acts only when args.IsExecute is true. With Amount 21 it writes 42, returns
		/// Number unchanged, and sums Quantity over the two lines, 2 + 3 = 5.
		/// </summary>
		private static CustomizationDefinition DoublingDefinition()
		{
			// The prefix is put before the function name, which gives the operation name
			// D1_DoubleAmount that the test asserts and executes.
			var definition = new CustomizationDefinition { Name = "Doubling", Prefix = "D1_", DataXPath = OrderXPath };
			// Code is source text compiled into the customization. It casts MetadataService to
			// DataAndUIMetadataWrapper so that it can read Lines as light rows holding only the
			// Quantity field.
			definition.Functions.Add(new CustomizationFunction
			{
				Name = "DoubleAmount",
				Type = "nowa",
				Operation = new UIDataOperation(OrderXPath, "DoubleAmount") { DisplayName = "Double the amount" },
				Code =
					"        if (args.IsExecute)\n" +
					"        {\n" +
					"            Amount.Value = Amount.Value * 2;\n" +
					"            res.ResultValues[\"Number\"] = Number.Value;\n" +
					"            var rows = ((DataAndUIMetadataWrapper)MetadataService).GetItems<OrderLineLight>(Lines, new[] { \"Quantity\" });\n" +
					"            res.ResultValues[\"Quantity\"] = rows.Sum(x => x.Quantity);\n" +
					"        }\n"
			});
			return definition;
		}

		[Fact]
		public void ACompiledCustomizationRunsItsOperationOnTheData()
		{
			// Entries logged at Error or above are collected here, so the polling loop can fail
			// with their text instead of waiting out the time limit.
			var logger = new RecordingLogger();
			var container = new UnityContainer();
			// The factory is given the container it is then registered in, and the same instance
			// is passed to MetadataDTOFactory below.
			var serviceFactory = new ServiceFactory(container);
			container.RegisterInstance<IServiceFactory>(serviceFactory);
			container.RegisterInstance<IDataMetadataService>(new OrderMetadataService());
			container.RegisterInstance<ICustomizationDefinitionsRepository>(new Definitions(DoublingDefinition()));
			container.RegisterInstance<ICustomizationParamsRepository>(new Params());
			container.RegisterInstance<IDataValidationService>(new NoValidation());
			container.RegisterInstance<IDataToValuesService>(new DataToValuesService());
			container.RegisterInstance<IMetadataDTOFactory>(new MetadataDTOFactory(serviceFactory, null));
			container.RegisterInstance<ICompanyDataService>(new Company());
			container.RegisterInstance<ILoginService>(new Login());
			// One ApplicationInfo instance answers for both IApplicationInfo and IProductLineInfo.
			var applicationInfo = new ApplicationInfo();
			container.RegisterInstance<IApplicationInfo>(applicationInfo);
			container.RegisterInstance<IProductLineInfo>(applicationInfo);
			container.RegisterInstance<IDatabaseManager>(new Databases());
			container.RegisterInstance<ILogger>(logger);
			container.RegisterInstance<ICustomizationTypesProvider>(new AllTypes());

			// Unity builds the concrete service from the instances registered above through its
			// constructor.
			var service = container.Resolve<CustomizationExecutionService>();

			// Asking for the operations builds the customization; it compiles in the background.
			var operation = service.GetOperations(OrderXPath).Single();
			// Single fails if the path yields zero or several operations.
			Assert.Equal("D1_DoubleAmount", operation.OperationName);

			// Amount 21 and two lines with quantities 2 and 3 give the expected 42 and 5.
			var data = XDocument.Parse("<Order><Number>ZAM/7</Number><Amount>21</Amount>" +
				"<Lines><Line><Quantity>2</Quantity></Line><Line><Quantity>3</Quantity></Line></Lines></Order>");
			var watch = Stopwatch.StartNew();
			// ResultData is compared to a boxed true with Equals, so a null or false result both
			// keep the loop waiting for the background compilation.
			while (!true.Equals(service.CanExecuteOperation(new ExecuteOperationArgs(OrderXPath, "D1_DoubleAmount", data)).ResultData))
			{
				// A compile or runtime error logged while waiting fails the test at once with the
				// joined messages.
				Assert.True(logger.Errors.Count == 0, string.Join(Environment.NewLine, logger.Errors));
				// Polling in 200 ms steps is bounded to two minutes in total.
				Assert.True(watch.Elapsed < TimeSpan.FromMinutes(2), "the customization did not compile in time");
				Thread.Sleep(200);
			}

			var result = service.ExecuteOperation(new ExecuteOperationArgs(OrderXPath, "D1_DoubleAmount", data));

			Assert.Equal("ZAM/7", result.ResultValues["Number"]);
			// The lines read as the light rows generated for the collection's items.
			Assert.Equal(5, result.ResultValues["Quantity"]);
			// ChangedData is keyed by the root-joined path of the changed field: 21 doubled gives
			// 42.
			Assert.Equal(42, result.ChangedData[XPathExtensions.JoinWithRoot("Order", "Amount")]);
			// The operation worked on a copy: the caller's data stays as it was.
			Assert.Equal("21", data.Root.Element("Amount").Value);
		}

		/// <summary>
		/// Only the data named Order is known, and any other name gives null. The overload taking a
		/// provider parses whatever XML the provider returns.
		/// </summary>
		private sealed class OrderMetadataService : IDataMetadataService
		{
			public string GetDataMetadataXml(string dataName) => dataName == "Order" ? OrderMetadata : null;

			public XDocument GetDataMetadataXDoc(string dataName) => dataName == "Order" ? XDocument.Parse(OrderMetadata) : null;

			public XDocument GetDataMetadataXDoc(Func<string> dataMetadataProvider) => XDocument.Parse(dataMetadataProvider());
		}

		/// <summary>
		/// The single definition is returned only for its own DataXPath, whatever activeOnly says.
		/// Any other path gets an empty array.
		/// </summary>
		private sealed class Definitions : ICustomizationDefinitionsRepository
		{
			private readonly CustomizationDefinition definition;

			public Definitions(CustomizationDefinition definition)
			{
				this.definition = definition;
			}

			public IEnumerable<CustomizationDefinition> GetCustomizationDefinitions(string dataXPath, bool activeOnly) =>
				dataXPath == definition.DataXPath ? new[] { definition } : new CustomizationDefinition[0];
		}

		private sealed class Params : ICustomizationParamsRepository
		{
			/// <summary>
			/// Turns on ReportCompileAndRuntimeErrors and sets no other parameters.
			/// </summary>
			public CustomizationParams GetCustomizationParams() => new CustomizationParams { ReportCompileAndRuntimeErrors = true };
		}

		private sealed class NoValidation : IDataValidationService
		{
			/// <summary>
			/// Validation returns an empty message list for any path and data.
			/// </summary>
			public DataFieldMessagesList Validate(string xPath, object xmlData) => new DataFieldMessagesList();
		}

		private sealed class Company : ICompanyDataService
		{
			public CompanyData GetCompanyData() => new CompanyData { Name = "Firma", Nip = "1234563218" };
		}

		/// <summary>
		/// The events drop their subscribers, and each read of CurrentUser makes a new User.
		/// </summary>
		private sealed class Login : ILoginService
		{
			public event EventHandler<EventArgs> UserLoggedOn { add { } remove { } }

			public event EventHandler<EventArgs> UserLoggedOff { add { } remove { } }

			public User CurrentUser => new User { Login = "admin" };
		}

		private sealed class Database : IDatabaseIndicator
		{
			public string UniqueName { get; set; } = "db1";

			public string DatabaseName { get; set; } = "Firma";

			public string Location { get; set; } = "(local)";
		}

		/// <summary>
		/// Reports an open database with fixed values. The calls that would open, close, check or
		/// register throw NotSupportedException.
		/// </summary>
		private sealed class Databases : IDatabaseManager
		{
			public event EventHandler<CancelDatabaseEventArgs> DatabaseOpening { add { } remove { } }

			public event EventHandler<DatabaseEventArgs> DatabaseOpened { add { } remove { } }

			public event EventHandler<CancelDatabaseEventArgs> DatabaseClosing { add { } remove { } }

			public event EventHandler<DatabaseEventArgs> DatabaseClosed { add { } remove { } }

			public bool IsDatabaseOpened => true;

			public IDatabaseIndicator CurrentDatabase { get; } = new Database();

			public bool DatabaseProcessing => false;

			public bool CanInstallOrUpgradeModules { get; set; }

			public void OpenDatabase(IDatabaseIndicator database) => throw new NotSupportedException();

			public void CloseDatabase() => throw new NotSupportedException();

			public void CheckCanJoinDatabase(IDatabaseIndicator database, IDatabaseConnectionParameters connectionParams) => throw new NotSupportedException();

			public void RegisterModuleDatabase(ModuleDatabaseRegistration moduleDatabaseRegistration) => throw new NotSupportedException();
		}

		/// <summary>
		/// Every root path is accepted.
		/// </summary>
		private sealed class AllTypes : ICustomizationTypesProvider
		{
			public bool IsDataXPathSupported(string rootXPath) => true;
		}

		/// <summary>
		/// BeginScope returns null and every level counts as enabled. Only entries at Error or
		/// above are kept.
		/// </summary>
		private sealed class RecordingLogger : ILogger
		{
			public List<string> Errors { get; } = new List<string>();

			public IDisposable BeginScope<TState>(TState state) => null;

			public bool IsEnabled(LogLevel logLevel) => true;

			public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
			{
				if (logLevel >= LogLevel.Error)
				{
					// The lock guards the list because logging can come from the background
					// compilation while the test thread reads its count.
					lock (Errors)
					{
						Errors.Add(formatter(state, exception));
					}
				}
			}
		}

		/// <summary>
		/// Fixed product values; the enum properties take their default value.
		/// </summary>
		internal sealed class ApplicationInfo : IApplicationInfo
		{
			public string ProductName => "HM";
			public string ProductNameWithLine => "HM";
			public string ProductNameWithLineAndCompany => "HM";
			public string ProductNameWithLineAndCompanyAndVersion => "HM";
			public Version ProductVersion => new Version(1, 0);
			public string ModuleCode => "HM";
			public string Copyright => "";
			public List<string> OuterCopyrights => new List<string>();
			public AppDistribution Distribution => default(AppDistribution);
			public SageProductLine ProductLine => default(SageProductLine);
			public string ProductLineName => "";
		}
	}
}
