/*
 * Gathers the licence numbers held by this installation and hands them, with the main window
 * handle and the application instance id, to a data collection client. A user's refusal comes back
 * as an error in the returned result. One instance is stored in FContainer by
 * RegisterInstanceSingleton and read back by type through Instance, so registration has to happen
 * first: SubjectsModule registers it in its constructor and calls RunLorvomexDataCollector from
 * InitializeServices. Licences come from the online licensing service when online mode is set, and
 * from locally registered licences otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.LorvomexDataCollector.Client;

using Lorvomex.Common.Application;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.Licencing;
using Lorvomex.Common.UI.OGS;

namespace Lorvomex.Modules.Subjects
{
	public class LorvomexDataCollectorRunnerWithUI : LorvomexDataCollectorRunner
	{
    public LorvomexDataCollectorRunnerWithUI() : base()
    {
    }

    private IResult FApplication_FirmLoggingOn(object sender, EventArgs args)
    {
      return RunLorvomexDataCollector();
    }

    internal static void RegisterInstanceSingleton()
    {
      FContainer.AddComponent(new LorvomexDataCollectorRunnerWithUI());
    }

    public static LorvomexDataCollectorRunnerWithUI Instance
    {
      get { return FContainer.GetComponent<LorvomexDataCollectorRunnerWithUI>(); }
    }

    /// <summary>
    /// Each guard that stops the run returns the result without adding anything, so a skipped
    /// collection looks the same to the caller as a finished one.
    /// </summary>
    public IResult RunLorvomexDataCollector()
    {
      CResult result = new CResult("RunLorvomexDataCollector");

      try
      {
        // Collection is skipped while the database is processing, when the current session allows
        // no UI, or when CanRunLorvomexDataCollector refuses.
        if (FDatabase.Processing)
          return result;

        if (!FCommonServer.CurrentSession.UiAllowed)
          return result;

        if (!CanRunLorvomexDataCollector())
          return result;

        //tylko dla nowej bazy - po migracji
        if (result.Check(FDatabase.GetDtatbaseAfterMigration()))
          if (result.ResultData.Values.Any(i => i is string && (i as string).StartsWith("MIG")))
            return result;


        // Reaching this point means the migration query either did not pass result.Check or
        // returned no string value starting with MIG, since such a value ends the run.
        List<SerialNumber> listaLicencji = new List<SerialNumber>();

        // Online kind names are matched case-insensitively against seven names. A licence whose
        // kind matches none of them is left out of the list, unlike the offline branch.
        if (FTemporaryOnlineLicencing.Settings.Online)
        {
          foreach (Licence lic in FOnlineLicencing.GetAvailableLicences())
          {
            if (string.Compare(lic.Kind, "Seryjna", true) == 0) listaLicencji.Add(new SerialNumber() { Number = lic.LicenceNumber, Kind = ESerialNumberKind.sit_Normal });
            else if (string.Compare(lic.Kind, "Edukacyjna", true) == 0) listaLicencji.Add(new SerialNumber() { Number = lic.LicenceNumber, Kind = ESerialNumberKind.sit_Edu1Year });
            else if (string.Compare(lic.Kind, "Demo", true) == 0) listaLicencji.Add(new SerialNumber() { Number = lic.LicenceNumber, Kind = ESerialNumberKind.sit_Demo });
            else if (string.Compare(lic.Kind, "Próbna", true) == 0) listaLicencji.Add(new SerialNumber() { Number = lic.LicenceNumber, Kind = ESerialNumberKind.sit_Trial });
            else if (string.Compare(lic.Kind, "Developerska", true) == 0) listaLicencji.Add(new SerialNumber() { Number = lic.LicenceNumber, Kind = ESerialNumberKind.sit_Developer });
            else if (string.Compare(lic.Kind, "Beta", true) == 0) listaLicencji.Add(new SerialNumber() { Number = lic.LicenceNumber, Kind = ESerialNumberKind.sit_Beta });
            else if (string.Compare(lic.Kind, "Pro forma", true) == 0) listaLicencji.Add(new SerialNumber() { Number = lic.LicenceNumber, Kind = ESerialNumberKind.sit_ProForma });
          }
        }
        else
        {
          bool obecny;

          // The run stops if looking up this global config entry reports an error or finds the
          // entry present, so collection goes on only when the entry is absent.
          if (FConfig.EntityExists("3965FDA5-CCF8-43F9-914A-01417A0E5DC1", ConfigEntryScope.Global, out obecny).Error)
            return result;
          if (obecny)
            return result;

          List<ILicence> licences;
          // Registered licences are preferred, and all licences are fetched (passing true) only
          // when that call yields null or an empty list.
          result.CheckAndVerify(FLicencing.GetAllRegisteredLicences(out licences));
          if ((licences == null) || (licences.Count == 0))
            result.CheckAndVerify(FLicencing.GetAllLicences(true, out licences));

          // With no licence from either source, nothing is sent to the collector.
          if ((licences == null) || (licences.Count == 0))
            return result;

          foreach (ILicence lic in licences)
          {
            ESerialNumberKind esn;
            // A pro forma licence is sent as pro forma (as in the online branch), and any unknown kind is sent as Beta.
            switch (lic.Kind)
            {
              case KindOfLicence.Beta:
                esn = ESerialNumberKind.sit_Beta;
                break;
              case KindOfLicence.Demo:
                esn = ESerialNumberKind.sit_Demo;
                break;
              case KindOfLicence.Developerska:
                esn = ESerialNumberKind.sit_Developer;
                break;
              case KindOfLicence.Edukacyjna:
                esn = ESerialNumberKind.sit_Edu1Year;
                break;
              case KindOfLicence.Trial:
                esn = ESerialNumberKind.sit_Trial;
                break;
              case KindOfLicence.Seryjna:
                esn = ESerialNumberKind.sit_Normal;
                break;
              case KindOfLicence.Proforma:
                esn = ESerialNumberKind.sit_ProForma;
                break;
              default:
                esn = ESerialNumberKind.sit_Beta;
                break;
            }
            listaLicencji.Add(new SerialNumber() { Number = lic.LicenceNumber, Kind = esn });
          }
        }


        LorvomexDataCollectorApplicationClient sdca = new LorvomexDataCollectorApplicationClient();

        // Only a refusal by the user changes the result. Every other ECollectionResult value is
        // ignored.
        ECollectionResult cnt = sdca.PerformDataCollection(FOGS.MainWindowHandle, FApplication.InstanceId, listaLicencji);

        if (cnt == ECollectionResult.cr_RefusedByUser)
          result.Add(new LorvomexDataCollectorException("Odmowa podania danych przez klienta"));
      }
      catch (Exception e)
      {
        // Exceptions are traced but not added to result, so a failure inside the run reaches the
        // caller as whatever result had been built up to that point.
        FTrace.TraceError(e.Message, "DALTEDOR.Run");
      }

      return result;
    }
  }
}
