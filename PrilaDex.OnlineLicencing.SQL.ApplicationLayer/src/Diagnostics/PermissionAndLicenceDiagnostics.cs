/*
 * Collects licensing and permission diagnostics and writes them into a per-module, per-day folder
 * under the company application-data folder. WriteAllReportsToFiles is the entry point: it runs
 * the text log sections in a fixed order, copies the stored licence and registration data, checks
 * licence decoding, then builds three row lists and serializes each one to an XML file. Every
 * section writes through WriteToReportsLog or WriteTextToFile, which resolve the folder again on
 * each call and swallow their own I/O errors. Most steps catch and log their own exceptions so
 * that later steps still run. The report builders return null when no user is logged in, and then
 * no XML file is written for that report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PrilaDex.App.Interfaces;
using PrilaDex.Company.Interfaces.Services;
using PrilaDex.Database.Interfaces;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.Users.Interfaces.Services;
using PrilaDex.Common.Interfaces;
using System.Xml.Serialization;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Enums;
using PrilaDex.OnlineLicencing.Interfaces.Exceptions;
using PrilaDex.Users.Interfaces.Repositories;

namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.Diagnostics
{
	/// <summary>
	/// Class for permissions and licencing diagnosting. Use it when we have problem with customer environment.
	/// </summary>
	public class PermissionAndLicenceDiagnostics
	{
		/// <summary>
		/// Injected services, each set once in the constructor and only read afterwards.
		/// </summary>
		private ILicencingManager licencingManager;
		private IFunctionalitiesService functionalitiesService;
		private IFunctionalitiesUseManager functionalitiesUseManager;
		private IPermissionsManager permissionsManager;
		private IOperationsRepository operationsRepository;		
		private IShowMessage showMessage;
		private IFunctionalityPermissionsProvider functionalityPermissionsProvider;
		private IApplicationFolders applicationFolders;
		private ILoginService loginService;
		private ILicenceRepository licenceRepository;
		private IRegistrationDataRepository registrationDataRepository;
		private IApplicationInfo applicationInfo;
		private IDatabaseManager databaseManager;
		private ITargetInfoProvider targetInfoProvider;
		private ILicenceDateLogService licenceDateLogService;
		private IConnectionStringProvider connectionStringProvider;
		private ILicenceActivationService licenceActivationService;
		private ICompanyDataService companyDataService;
		private IConfigurationService configurationService;
		private ILicencesEmergencyModeService licencesEmergencyModeService;

		/// <summary>
		/// Stores each dependency as given, without null checks.
		/// </summary>
		public PermissionAndLicenceDiagnostics(
			ILicencingManager licencingManager, 
			IFunctionalitiesService functionalitiesService, 
			IFunctionalitiesUseManager functionalitiesUseManager, 
			IPermissionsManager permissionsManager,
			IOperationsRepository operationsRepository, 
			IFunctionalityPermissionsProvider functionalityPermissionsProvider, 
			IShowMessage showMessage,
			IApplicationFolders applicationFolders,
			ILoginService loginService,
			ILicenceRepository licenceRepository,
			IRegistrationDataRepository registrationDataRepository,
			IApplicationInfo applicationInfo,
			IDatabaseManager databaseManager,
			ITargetInfoProvider targetInfoProvider,
			ILicenceDateLogService licenceDateLogService,
			IConnectionStringProvider connectionStringProvider,
			ILicenceActivationService licenceActivationService,
			ICompanyDataService companyDataService,
			IConfigurationService configurationService,
			ILicencesEmergencyModeService licencesEmergencyModeService)
		{
			this.licencingManager = licencingManager;
			this.functionalitiesService = functionalitiesService;
			this.functionalitiesUseManager = functionalitiesUseManager;
			this.permissionsManager = permissionsManager;
			this.operationsRepository = operationsRepository;
			this.functionalityPermissionsProvider = functionalityPermissionsProvider;			
			this.showMessage = showMessage;
			this.applicationFolders = applicationFolders;
			this.loginService = loginService;
			this.licenceRepository = licenceRepository;
			this.registrationDataRepository = registrationDataRepository;
			this.applicationInfo = applicationInfo;
			this.databaseManager = databaseManager;
			this.targetInfoProvider = targetInfoProvider;
			this.licenceDateLogService = licenceDateLogService;
			this.connectionStringProvider = connectionStringProvider;
			this.licenceActivationService = licenceActivationService;
			this.companyDataService = companyDataService;
			this.configurationService = configurationService;
			this.licencesEmergencyModeService = licencesEmergencyModeService;
		}

		public string ReportsDirectoryPath
		{
			// Every read recomputes the path and creates the folder if it is missing, so callers
			// never need to create it themselves. The last folder segment is the module code
			// followed by today's date in year_month_day form. All runs on the same day share one
			// folder: the log file is appended to, while the other report files are overwritten.
			get
			{
				var appCode = applicationInfo.ModuleCode;
				var dir = Path.Combine(applicationFolders.GetCompanySpecialFolder(Environment.SpecialFolder.ApplicationData), "Licences", "Diagnostics", appCode + $"_{DateTime.Now:yyyy_MM_dd}");
				if(!Directory.Exists(dir)) { Directory.CreateDirectory(dir); }
				return dir;
			}
		}

		/// <summary>
		/// Each access goes through ReportsDirectoryPath, so reading this property also creates the
		/// day folder.
		/// </summary>
		public string ReportsLogFilePath => Path.Combine(ReportsDirectoryPath, "ReportsLog.txt");

		/// <summary>
		/// Appends one line to the day's log file. The file is opened and closed on every call, and
		/// any I/O or format error is swallowed, so logging never breaks a diagnostic step.
		/// </summary>
		public void WriteToReportsLog(string line, params string[] args)
		{
			try
			{
				using(var sw = new StreamWriter(ReportsLogFilePath, true))
				{
					// string.Format runs only when arguments are passed. Callers that pass
					// interpolated text or exception dumps with no args therefore get braces
					// written verbatim rather than a FormatException.
					if(args != null && args.Length > 0)
					{
						sw.WriteLine(string.Format(line, args));
					}
					else
					{
						sw.WriteLine(line);
					}
				}
			}
			catch
			{
				//ignored
			}
		}

		/// <summary>
		/// Writes the text to a file in the day folder, replacing any earlier content because
		/// append is false. Errors are swallowed.
		/// </summary>
		public void WriteTextToFile(string fileName, string txt)
		{
			try
			{
				using(var sw = new StreamWriter(Path.Combine(ReportsDirectoryPath, fileName), false))
				{
					sw.Write(txt);
				}
			}
			catch
			{
				//ignored
			}
		}
		
		/// <summary>
		/// Write xml serialized object to physical file.
		/// </summary>
		public bool WriteObjectToXMLFile(object obj, string fileName)
		{
			try
			{
				// The report builders return null when no user is logged in, so this early exit
				// means no XML file is produced for that report and nothing is logged.
				if(obj == null) { return false; }

				WriteToReportsLog($"Writting file '{fileName}'");
				
				var path = Path.Combine(ReportsDirectoryPath, fileName);

				try
				{
					// The serializer is built for the runtime type, so a List of row objects
					// serializes as that concrete list type.
					XmlSerializer xml = new XmlSerializer(obj.GetType());
					// FileMode.Create truncates an existing file, so a second run on the same day
					// replaces the earlier report.
					using(var file = File.Open(path, FileMode.Create))
					{
						xml.Serialize(file, obj);
					}
				}
				catch(Exception e)
				{
					WriteToReportsLog(e.ToString());
					return false;				
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Returns false only if an exception escapes the steps below. The section writers catch
		/// their own errors, except the one rethrown from WriteReportsLogPrimaryInfo, so that case
		/// ends the run early and skips every later step.
		/// </summary>
		public bool WriteAllReportsToFiles()
		{
			try
			{
				// Order matters for readability of the log: the header block comes first, then
				// dates, emergency mode, configuration, the table dump and the server checks.
				WriteReportsLogPrimaryInfo();
				WriteLicencesDateLogInfo();
				WriteLicencesEmergencyModeInfo();
				WriteMultiCompanyLicenceSettingsInfo();
				WriteLicencingEntitiesTableRows();
				WriteReportFromCheckingCommunicationWithLicencesServer();
				
				try
				{
					WriteToReportsLog("Reading licence xml...");
					// The raw licence text is copied unchanged into LicenceData.xml; no parsing
					// happens here.
					var licenceXml = licenceRepository.GetLicence();

					WriteToReportsLog("Writting licence xml...");
					WriteTextToFile("LicenceData.xml", licenceXml);
					WriteToReportsLog("Done writting LicenceData.xml.");
				}
				catch(Exception e)
				{
					WriteToReportsLog($"Errror writting LicenceData.xml: {e}");
				}

				try
				{
					WriteToReportsLog("Reading registration data xml...");
					var data = registrationDataRepository.GetRegistrationData();
					// A missing registration record is only logged, and no RegistrationData.xml
					// file is written in that case.
					if(data == null)
					{
						WriteToReportsLog("No RegistrationData.");
					}
					else
					{
						WriteToReportsLog("Writting registration data xml...");
						// Serializes to a string first and then writes it through WriteTextToFile,
						// so file errors are swallowed there rather than caught here.
						var xsSettings = new XmlSerializer(data.GetType());
						using(var sr = new StringWriter())
						{
							xsSettings.Serialize(sr, data);
							WriteTextToFile("RegistrationData.xml", sr.ToString());
						}

						WriteToReportsLog("Done writting RegistrationData.xml.");
					}
				}
				catch(Exception e)
				{
					WriteToReportsLog($"Errror writting LicenceData.xml: {e}");
				}

				try
				{
					WriteToReportsLog("Decoding licence...");
					// Only the Local licence source is checked here;
					// PrepareLicenceStatusReportData may also cover other sources.
					if(licencingManager.GetLicenceData(LicenceSource.Local) != null)
					{
						WriteToReportsLog("Licence decoded ok.");
					}
					else
					{
						WriteToReportsLog("licencingManager.CurrentLicence is null!");
					}
					
					var validationError = licencingManager.LicenceValidationResult;
					// The null-conditional comparison with true treats both a null result and an
					// empty result as "validated ok".
					if(validationError?.Any() == true)
					{
						WriteToReportsLog("Licence validation errors:");
						
						foreach(var error in validationError)
						{
							WriteToReportsLog($"{error.Code}: {error.Desctiption}");
						}						
					}
					else
					{
						WriteToReportsLog("Licence validated ok.");
					}
				}
				catch(Exception e)
				{
					WriteToReportsLog($"Licence decoding error: {e}");
				}
				

				// Each builder either returns rows or null, and WriteObjectToXMLFile skips null. A
				// failure in one report therefore does not stop the next one from being written.
				WriteObjectToXMLFile(PrepareLicenceStatusReportData(), "LicenceStatus_Report.xml");
				WriteObjectToXMLFile(PrepareLicenceFunctionalityStatusReportData(), "LicenceFunctionalityStatus_Report.xml");
				WriteObjectToXMLFile(PreparePermissionsWithFunctionalityStatusReportData(), "PermissionsStatus_Report.xml");

				WriteToReportsLog("Done writting all reports.");
				WriteToReportsLog(Environment.NewLine);
			}
			catch(Exception e)
			{
				// Logging is wrapped again so that a failure while logging cannot replace the
				// false result.
				try
				{
					WriteToReportsLog($"Errror in WriteAllReportsToFiles: {e}");
					WriteToReportsLog(Environment.NewLine);
				}
				catch
				{
					//ignored
				}
				
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Writes the header block of the log: time, product, database, company, user and target
		/// id. Each missing piece is recorded as a "Missing" line instead of failing the section.
		/// </summary>
		protected void WriteReportsLogPrimaryInfo()
		{
			try
			{
				var sb = new System.Text.StringBuilder();
				// The finally block writes whatever lines were built so far, so a failure part way
				// through still leaves the gathered data in the log, ahead of the error entry.
				try
				{
					sb.AppendLine("----------------------------------------------------------------------------");
					sb.AppendLine("Diagnostics of permissions and online licencing system");
					// DateTime.ToString with no format uses the current culture, so the timestamp
					// format depends on the machine.
					sb.AppendLine("Date and time:" + DateTime.Now.ToString());
					sb.AppendLine($"Application name:" + applicationInfo.ProductNameWithLineAndCompanyAndVersion);

					IDatabaseIndicator db = databaseManager.CurrentDatabase;
					if(db != null)
					{
						sb.AppendLine($"Database name:{db.DatabaseName}, Server:{db.Location}, UniqueName:{db.UniqueName}");
					}
					else
					{
						sb.AppendLine($"Missing database info!");
					}

					var companyData = companyDataService.GetCompanyData();
					if(companyData != null)
					{
						sb.AppendLine($"Company Name:{companyData.Name}, ShortName:{companyData.ShortName}, NIP:{companyData.Nip}");
					}
					else
					{
						sb.AppendLine($"Missing Company Data!");
					}

					if(loginService.CurrentUser != null)
					{
						sb.AppendLine($"Application user login:{loginService.CurrentUser.Login}, Firstname:{loginService.CurrentUser.FirstName}, Surename:{loginService.CurrentUser.Surname}");
					}
					else
					{
						sb.AppendLine($"Application user not logged in!");
					}

					var targetInfo = targetInfoProvider.GetTargetInfo();
					if(targetInfo != null)
					{
						sb.AppendLine($"TargetId:{targetInfo.TargetId}");
					}
					else
					{
						sb.AppendLine($"Missing TargetId!");
					}
				}
				finally
				{
					WriteToReportsLog(sb.ToString());
				}
			}
			catch(LicencingException e)
			{
				// A LicencingException with this error code is rethrown instead of logged. It
				// reaches WriteAllReportsToFiles, which logs it, returns false and skips all
				// remaining reports.
				if(string.Equals(e.ErrorCode, "TARGET_INFO_MISMATCH"))
				{
					throw;
				}
				WriteToReportsLog($"Errror in WriteReportsLogPrimaryInfo: {e}");
			}
			catch(Exception e)
			{
				WriteToReportsLog($"Errror in WriteReportsLogPrimaryInfo: {e}");
			}
		}

		/// <summary>
		/// Logs the date-log check result followed by each stored date. If any getter throws, the
		/// lines built so far are written first and the error is logged after them.
		/// </summary>
		protected void WriteLicencesDateLogInfo()
		{
			try
			{
				var sb = new System.Text.StringBuilder();
				try
				{
					sb.AppendLine(DateTime.Now.ToString());
					sb.AppendLine($"Checking DateLog...");
					bool state = licenceDateLogService.CheckDateLog();
					// The boolean result of CheckDateLog is shown as OK or ERROR; the individual
					// dates are listed afterwards whatever the result.
					sb.AppendLine("DateLog state:" + (state ? "OK" : "ERROR"));
					sb.AppendLine("DateLog data:");
					sb.AppendLine("CompanyDataChangedDate:" + licenceDateLogService.GetCompanyDataChangedDate().ToString());
					sb.AppendLine("InstallDate:" + licenceDateLogService.GetInstallDate().ToString());
					sb.AppendLine("RefreshDate:" + licenceDateLogService.GetRefreshDate().ToString());
					sb.AppendLine("TrialStartDate:" + licenceDateLogService.GetTrialStartDate().ToString());
					sb.AppendLine("UseDate:" + licenceDateLogService.GetUseDate().ToString());
				}
				finally 
				{ 
					WriteToReportsLog(sb.ToString());
				}
			}
			catch(Exception e)
			{
				WriteToReportsLog($"Errror in WriteLicencesDateLogInfo: {e}");
			}
		}

		/// <summary>
		/// Logs the two configuration values that control external licensing, printing "null" when
		/// a value is absent.
		/// </summary>
		protected void WriteMultiCompanyLicenceSettingsInfo()
		{
			try
			{
				var sb = new System.Text.StringBuilder();
				try
				{
					sb.AppendLine($"MultiCompany licence settings:");
					// The configuration service is cast to IConfigurationReader. An
					// InvalidCastException from that cast is caught below and logged like any
					// other error.
					var extLic = ((IConfigurationReader)configurationService).GetConfigurationValue<bool?>("ExternalLicence");
					sb.AppendLine("IsExternalLicence:" + (extLic.HasValue ? extLic.ToString() : "null"));
					var extLicDb = ((IConfigurationReader)configurationService).GetConfigurationValue<string>("ExternalLicenceDatabase");
					sb.AppendLine("ExternalLicenceDatabase:" + (extLicDb != null ? extLicDb : "null"));
				}
				finally 
				{ 
					WriteToReportsLog(sb.ToString());
				}
			}
			catch(Exception e)
			{
				WriteToReportsLog($"Errror in WriteMultiCompanyLicenceSettingsInfo: {e}");
			}
		}

		/// <summary>
		/// Logs whether emergency mode is on, the licences enabled under it, any read errors, and
		/// all emergency-mode licence records, with one line per licence.
		/// </summary>
		protected void WriteLicencesEmergencyModeInfo()
		{
			try
			{
				var sb = new System.Text.StringBuilder();
				try
				{
					sb.AppendLine("--- Licences emergency mode info --->");
					sb.AppendLine("Licences emergency mode is " + (licencesEmergencyModeService.IsEmergencyModeEnabled() ? "enabled" : "disabled"));
					sb.AppendLine("Emergency mode enabled licences:");
					foreach (var licenceInfo in licencesEmergencyModeService.GetEmergencyModeEnabledLicencesInfos())
					{

						// LicenceSource is written as External or Local from the boolean External
						// flag, not from the LicenceSource enum.
						sb.AppendFormat("Licence code={0}, ModuleVersion={1}, StartDate={2}, DaysLeft={3}, LicenceSource={4}",
							licenceInfo.LicenceCode,
							licenceInfo.ModuleVersion,
							licenceInfo.StartDate,
							licenceInfo.DaysLeft,
							licenceInfo.External ? "External" : "Local").AppendLine();
					}
					// Read exceptions are listed only when the collection exists; a null
					// collection skips the heading too.
					if (licencesEmergencyModeService.ReadExceptions != null)
					{
						sb.AppendLine("Licences emergency mode read exceptions:");
						foreach (var ex in licencesEmergencyModeService.ReadExceptions)
						{

							sb.AppendFormat("{0}, {1}, {2}",
								ex.Message,
								ex.ErrorCode,
								ex.Data["LicenceSource"]).AppendLine();
						}
					}


					sb.AppendLine("All Licences Emergency mode data:");
					foreach (var licenceInfo in licencesEmergencyModeService.GetEmergencyModeLicencesInfos())
					{

						sb.AppendFormat("Licence code={0}, ModuleVersion={1}, StartDate={2}, DaysLeft={3}, LicenceSource={4}",
							licenceInfo.LicenceCode,
							licenceInfo.ModuleVersion,
							licenceInfo.StartDate,
							licenceInfo.DaysLeft,
							licenceInfo.External ? "External" : "Local").AppendLine();
					}

				}
				finally
				{
					// Appended in finally so the closing marker is always written, even when a
					// service call above fails.
					sb.AppendLine("<--- End of licences emergency mode info ---");
					WriteToReportsLog(sb.ToString());
				}
			}
			catch (Exception e)
			{
				WriteToReportsLog($"Errror in WriteLicencesEmergencyModeInfo: {e}");
			}
		}

		/// <summary>
		/// Dumps every key/value row of the licensing entities table into its own text file instead
		/// of the log, opening a new database context from the configured connection string.
		/// </summary>
		protected void WriteLicencingEntitiesTableRows()
		{
			try
			{
				var sb = new System.Text.StringBuilder();
				try
				{
					WriteToReportsLog("Writting rows from table [Common].[LicencingEntities]...");

					sb.AppendLine("Rows from table [Common].[LicencingEntities]:");
					using(OnlineLicencing.SQL.Infrastructure.DAL.LicencingDbContext context = new OnlineLicencing.SQL.Infrastructure.DAL.LicencingDbContext(connectionStringProvider.ConnectionString))
					{
						foreach(var le in context.LicencingEntities)
						{
							sb.AppendLine($"LicencingEntity row: Key:{le.Key}, Value:{le.Value}");
						}
					}
					sb.AppendLine();
				}
				finally
				{
					// Written in finally, so a failure while reading still leaves the heading and
					// any rows already read in the file, which replaces the previous one.
					WriteTextToFile("LicencingEntitiesTableRows.txt", sb.ToString());
				}
			}
			catch(Exception e)
			{
				WriteToReportsLog($"Errror in WriteLicencingEntitiesTableRows: {e}");
			}
		}

		/// <summary>
		/// Runs three independent checks against the licences server. Each check has its own try so
		/// that one failure is logged and the next check still runs.
		/// </summary>
		protected void WriteReportFromCheckingCommunicationWithLicencesServer()
		{
			try
			{
				var sb = new System.Text.StringBuilder();
				try
				{
					WriteToReportsLog("Checking communication with licences server:");

					try
					{
						WriteToReportsLog("Licences server info:" + licenceActivationService.GetServerInfo());
					}
					catch(Exception e)
					{
						WriteToReportsLog("Licences server info:" + e.ToString());
					}

					try
					{
						WriteToReportsLog("Checking Trial licence download...");
						// Requests a licence for a fixed identifier string, which the log labels
						// as the trial licence. An empty or null response is logged as EMPTY
						// rather than treated as an error.
						var trialLicenceXml = licenceActivationService.GetLicenceXml("00000000-0000-0000-0000-000000000001");
						WriteToReportsLog("Trial licence download:" + (!string.IsNullOrEmpty(trialLicenceXml) ? "OK" : "EMPTY"));
					}
					catch(Exception e)
					{
						WriteToReportsLog("Trial licence download:" + e.ToString());
					}

					try
					{
						WriteToReportsLog("Checking licence by TargetId download...");
						var targetInfo = targetInfoProvider.GetTargetInfo();
						// If GetTargetInfo returns null, the resulting exception is caught just
						// below and logged as the result of this check.
						var licenceXml = licenceActivationService.GetLicenceXml(targetInfo.TargetId);
						WriteToReportsLog("Licence by TargetId download:" + (!string.IsNullOrEmpty(licenceXml) ? "OK" : "EMPTY"));
					}
					catch(Exception e)
					{
						WriteToReportsLog("Licence by TargetId download:" + e.ToString());
					}
				}
				finally
				{
					WriteToReportsLog(sb.ToString());
				}
			}
			catch(Exception e)
			{
				WriteToReportsLog($"Errror in CheckingCommunicationWithLicencesServer: {e}");
			}
		}

		/// <summary>
		/// Builds one row per licence item for each licence source covered. A failure on one item
		/// or one source is logged and skipped, so the returned list may be partial.
		/// </summary>
		protected List<LicenceStatusRow> PrepareLicenceStatusReportData()
		{
			if(loginService.CurrentUser == null) { return null; }
			WriteToReportsLog("Preparing report LicenceStatus...");

			try
			{
				List<LicenceStatusRow> data = new List<LicenceStatusRow>();
				var extLic = ((IConfigurationReader)configurationService).GetConfigurationValue<bool?>("ExternalLicence");
				// External is chosen only when the setting is exactly true; both null and false
				// select Local.
				var licenceSource = extLic == true ? LicenceSource.External : LicenceSource.Local;
				var availableLicences = licencingManager.GetAvailableLicences();
				// Iterates the enum values numerically from 0 up to and including the chosen
				// source, so the sources covered depend on the numeric values of LicenceSource.
				for(LicenceSource source = 0; source<= licenceSource; source++)
				{
					try
					{
						var currLicence = licencingManager.GetLicenceData(source);
						// These checks raise exceptions with specific messages. The catch below
						// logs the message for this source and the loop moves on to the next
						// source.
						if(currLicence == null) { throw new Exception("Property 'licencingManager.CurrentLicence' is null"); }
						if(currLicence.Licences is null) { throw new Exception("Property 'currLicence.Licences' is null"); }
						if(currLicence.Licences.Items is null) { throw new Exception("Property 'currLicence.Licences.Items' is null"); }
						foreach(var lic in currLicence.Licences.Items)
						{
							try
							{
								// A licence counts as available only when exactly one available
								// licence has its number; zero matches or duplicate matches both
								// give false.
								bool licAvailable = availableLicences.Where(l => l.LicenceNumber == lic.LicenceNumber).Count() == 1;
								var row = new LicenceStatusRow()
								{
									LicenceNumber = lic.LicenceNumber,
									LicenceKind = lic.Kind,
									LicenceSource = source.ToString(),
									LicenceAvailable = licAvailable,
									LicenceExpirationDate = licencingManager.GetCalculatedLicenceFunctionalityValidToDate(lic.Module, "Main"),									
									LicenceUseStatus = licAvailable ? functionalitiesUseManager.GetFunctionalityUseState(lic.Module, "Main").ToString() : "Unused",
									LicenceUseInfo = licAvailable ? functionalitiesUseManager.GetModuleFunctionalityUseStatusMessage(lic.Module, "Main") : string.Empty
								};
								data.Add(row);
							}
							catch(Exception e)
							{
								WriteToReportsLog($"Error preparing LicenceStatusRow for licence {lic.LicenceNumber}: {e}");
							}
						}
					}
					catch(Exception e)
					{
						WriteToReportsLog($"Errror preparing LicenceStatusRows for {source.ToString()} : {e.ToString()}");
					}
				}
				
				WriteToReportsLog("Done preparing report LicenceStatus.");
				return data;
			}
			catch(Exception e)
			{
				WriteToReportsLog($"Errror preparing report LicenceStatus: {e.ToString()}");
			}

			return null;
		}

		/// <summary>
		/// Builds one row per module/functionality pair from the available functionalities, then
		/// fills in the use-status fields in a second pass. Returns null on any failure in that
		/// second pass.
		/// </summary>
		protected List<LicenceFunctionalityStatusRow> PrepareLicenceFunctionalityStatusReportData()
		{
			if(loginService.CurrentUser == null) { return null; }
			WriteToReportsLog("Preparing report LicenceFunctionalityStatus...");

			try
			{
				var func = functionalitiesService.GetAvailableFunctionalitiesDict();
				// Throwing on a null or empty dictionary sends control to the outer catch, which
				// logs the message and makes the method return null.
				if(func == null) { throw new Exception("Method 'functionalitiesService.GetAvailableFunctionalitiesDict()' returns null"); }
				if(func.Count == 0) { throw new Exception("Method 'functionalitiesService.GetAvailableFunctionalitiesDict()' returns empty dict"); }

				// Flattens the module-to-functionalities dictionary into pairs. For example,
				// {A:[f1,f2], B:[f3]} yields three pairs: (A,f1), (A,f2) and (B,f3).
				var availableFunc = from dict in func
						from f in dict.Value
						select new { ModuleCode = dict.Key, Functionality = f };

				var resultData = new List<LicenceFunctionalityStatusRow>();
				foreach(var af in availableFunc)
				{
					try
					{
						resultData.Add(new LicenceFunctionalityStatusRow()
						{
							LicenceCode = af.ModuleCode,
							LicenceNumber = licencingManager.GetModuleLicence(af.ModuleCode)?.LicenceNumber,
							FunctionalityCode = af.Functionality.Code,
							FunctionalityName = af.Functionality.Name,
							FunctionalityAvailable = af.Functionality.IsAvailable()
						});
					}
					catch(Exception e)
					{
						// Uses the functionality code in the message when it exists, and falls
						// back to the module code when the functionality is null.
						WriteToReportsLog($"Errror preparing LicenceFunctionalityStatusRow for functionality '{(af.Functionality != null ? af.Functionality.Code : af.ModuleCode)}':{e}");
					}
				}
				


				foreach(var data in resultData)
				{
					try
					{
						//Check use status
						data.FunctionalityUseRegistered = functionalitiesUseManager.IsModuleFunctionalityRegistered(data.LicenceCode, data.FunctionalityCode);
						data.FunctionalityUsed = functionalitiesUseManager.IsModuleFunctionalityInUse(data.LicenceCode, data.FunctionalityCode);
						data.FunctionalityUseStatus = functionalitiesUseManager.GetModuleFunctionalityUseStatusMessage(data.LicenceCode, data.FunctionalityCode);
					}
					catch(Exception e)
					{
						// Records the message on the row, then rethrows. The outer catch turns
						// this into a null result, so the recorded message is not written to any
						// file.
						WriteToReportsLog($"Errror preparing LicenceFunctionalityStatusRow for functionality '{data.FunctionalityCode}':{e.ToString()}");
						data.FunctionalityUseStatus  = e.Message;
						throw;
					}
				}

				WriteToReportsLog("Done preparing report LicenceFunctionalityStatus.");
				return resultData;
			}
			catch(Exception e)
			{
				WriteToReportsLog($"Errror preparing report LicenceFunctionalityStatus: {e.ToString()}");
			}

			return null;
		}

		/// <summary>
		/// Builds permission rows in three stages. It first matches operations to functionality
		/// relations, then checks the functionality and permission availability of each row, and
		/// finally adds use status and access checks. Errors in the last stage still return the
		/// rows built so far.
		/// </summary>
		protected List<PermissionWithFunctionalityStatusRow> PreparePermissionsWithFunctionalityStatusReportData()
		{
			if(loginService.CurrentUser == null) { return null; }
			WriteToReportsLog("Preparing report PermissionsWithFunctionalityStatus...");

			try
			{
				var allOps = operationsRepository.GetAllOperations();
				var allFunctionalityPermissions = functionalityPermissionsProvider.GetAllRelations();

				// Left-joins each operation to the relations by Guid and separately by Shortcut,
				// producing one row per combination of matches. The relation is taken from the
				// Guid match first, then the Shortcut match, and otherwise an empty relation.
				// Example: an operation with two Guid matches and one Shortcut match gives two
				// rows, each using its Guid match. Operations without a Module are dropped.
				var resultData = allOps.
					GroupJoin(
						allFunctionalityPermissions,
						op => op.Guid,
						fp1 => fp1.Permission.Guid,
						(op, fp_g1) => new { op, fp_g1 }).
					SelectMany(e => e.fp_g1.DefaultIfEmpty(),
						(e, fpg1) => new { e, fpg1 }).
					GroupJoin(
						allFunctionalityPermissions,
						ep => ep.e.op.Shortcut,
						fp2 => fp2.Permission.Shortcut,
						(ep, fp_g2) => new { ep, fp_g2 }).
					SelectMany(ep_g => ep_g.fp_g2.DefaultIfEmpty(),
								(ep_g, fpg2) => new { ep_g, fpg2 }).
					Select(f => new
					{
						f,
						fp = f.ep_g.ep.fpg1 ?? f.fpg2 ?? new FunctionalityPermission(null, null, null)
					}).
					Where(fx => !string.IsNullOrEmpty(fx.f.ep_g.ep.e.op.Module)).
					Select(x => new PermissionWithFunctionalityStatusRow()
					{
						OperationGuid = x.f.ep_g.ep.e.op.Guid,
						OperationShortcut = x.f.ep_g.ep.e.op.Shortcut,
						OperationName = x.f.ep_g.ep.e.op.Name,
						OperationModule = x.f.ep_g.ep.e.op.Module,
						OperationGroup = x.f.ep_g.ep.e.op.Group,
						LicenceCode = x.fp.ModuleCode,
						FunctionalityCode = x.fp.FunctionalityCode
					}).ToList();

				var func = functionalitiesService.GetAvailableFunctionalitiesDict();
				var availableFunc = from dict in func
									from f in dict.Value
									select new { ModuleCode = dict.Key, Functionality = f };
				var allPermissions = functionalityPermissionsProvider.GetAllAvailablePermissions();
				// Left-joins each row to the available functionalities on the composite
				// (LicenceCode, FunctionalityCode) key; anonymous types with the same property
				// names compare by value. It then joins to the available permissions by Guid and
				// by Shortcut, so a row can multiply when several permissions match.
				// PermissionAvailable is true when either join found a permission, and
				// FunctionalityAvailable is true when the functionality pair exists.
				resultData = resultData.
					GroupJoin(
						availableFunc,
						q1 => new { q1.LicenceCode, q1.FunctionalityCode },
						af => new { LicenceCode = af.ModuleCode, FunctionalityCode = af.Functionality.Code },
						(q1, af_g) => new { q1, af_g }).
					SelectMany(e => e.af_g.DefaultIfEmpty(),
						(e, afg) => new { e, afg }).
					GroupJoin(
						allPermissions,
						ap1 => ap1.e.q1.OperationGuid,
						ap1_ => ap1_.Guid,
						(e, ap1_g) => new { e, ap1_g }).
					SelectMany(ep_g => ep_g.ap1_g.DefaultIfEmpty(),
								(e, ap1) => new { e, ap1 }).
					GroupJoin(
						allPermissions,
						ap2 => ap2.e.e.e.q1.OperationShortcut,
						ap2_ => ap2_.Shortcut,
						(e, ap2_g) => new { e, ap2_g }).
					SelectMany(ep_g => ep_g.ap2_g.DefaultIfEmpty(),
								(e, ap2) => new { e, ap2 }).
					Select(s => new
					{
						s,
						ap = s.e.e.ap1 ?? s.ap2
					}).
					Select(x => new PermissionWithFunctionalityStatusRow()
					{
						OperationGuid = x.s.e.e.e.e.e.q1.OperationGuid,
						OperationShortcut = x.s.e.e.e.e.e.q1.OperationShortcut,
						OperationName = x.s.e.e.e.e.e.q1.OperationName,
						OperationModule = x.s.e.e.e.e.e.q1.OperationModule,
						OperationGroup = x.s.e.e.e.e.e.q1.OperationGroup,
						PermissionAvailable = x.ap != null,
						LicenceCode = x.s.e.e.e.e.e.q1.LicenceCode,
						FunctionalityCode = x.s.e.e.e.e.e.q1.FunctionalityCode,
						FunctionalityName = x.s.e.e.e.e.afg?.Functionality.Name,
						FunctionalityAvailable = x.s.e.e.e.e.afg != null
					}).ToList();

				try
				{
					foreach(var data in resultData)
					{
						try
						{
							// Use-status calls run only for rows that carry both a licence code
							// and a functionality code; other rows keep their default use fields.
							if(!string.IsNullOrEmpty(data.LicenceCode) && !string.IsNullOrEmpty(data.FunctionalityCode))
							{
								//Check use status
								data.FunctionalityUseRegistered = functionalitiesUseManager.IsModuleFunctionalityRegistered(data.LicenceCode, data.FunctionalityCode);
								data.FunctionalityUsed = functionalitiesUseManager.IsModuleFunctionalityInUse(data.LicenceCode, data.FunctionalityCode);
								data.FunctionalityUseStatus = functionalitiesUseManager.GetModuleFunctionalityUseStatusMessage(data.LicenceCode, data.FunctionalityCode);
							}
							
							//Check operation permission
							var opId = !string.IsNullOrEmpty(data.OperationShortcut) ? new Users.Interfaces.DTO.OperationId(data.OperationShortcut) : new Users.Interfaces.DTO.OperationId(data.OperationGuid);
							data.OperationAccess = permissionsManager.SafeVerifyAccess(opId);
						}
						catch(Exception e)
						{
							WriteToReportsLog($"Errror preparing report PermissionsWithFunctionalityStatus: {e.ToString()}");
							data.FunctionalityUseStatus = e.Message;
							// The rethrow stops the loop at the failing row and is caught just
							// below. The method still returns resultData, with rows after the
							// failure left without use status or access values.
							throw;
						}
					}

					WriteToReportsLog("Done preparing report PermissionsWithFunctionalityStatus.");
				}
				catch(Exception e)
				{
					WriteToReportsLog($"Errror preparing report PermissionsWithFunctionalityStatus: {e.ToString()}");
				}
				return resultData;
			}
			catch(Exception e)
			{
				WriteToReportsLog($"Errror preparing report PermissionsWithFunctionalityStatus: {e.ToString()}");
			}

			return null;
		}
	}
}
