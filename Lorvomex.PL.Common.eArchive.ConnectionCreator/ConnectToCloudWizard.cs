using System;
using System.Collections.Generic;
using System.Linq;
using PrilaDex.Company.Interfaces.Services;
using Lorvomex.Common.DAL;
using Lorvomex.PL.Common.eArchive.API.DTO;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Infrastructure;
using Lorvomex.PL.Common.eArchive.ConnectionCreator.Interfaces;
using Lorvomex.PL.Common.eArchive.DTO;
using Lorvomex.PL.Common.eArchive.Infrastructure.Tools;

namespace Lorvomex.PL.Common.eArchive.ConnectionCreator
{
    /// <summary>
    /// Connects the companies picked on the CMN company list to the cloud. All of them are opened in one
    /// program session of their own; each company in turn is opened, its data read, its cloud
    /// organization found (by NIP, else picked or created by the user) and the company connected
    /// (ConnectCompanyToCloud stores the integration key in the company's data). A company that fails is
    /// reported and the next one goes on.
    /// </summary>
    public class ConnectToCloudWizard : IConnectToCloudWizard
    {
        private readonly ISessionScopeFactory sessionScopeFactory;
        private readonly ICompanyScopeFactory companyScopeFactory;
        private readonly ICompanyDataService companyDataService;
        private readonly IOrganizationController organizationController;
        private readonly ICreateOrganizationWizard createOrganizationWizard;
        private readonly IConnectionCreatorDialogService dialogService;

        public ConnectToCloudWizard(
            ISessionScopeFactory sessionScopeFactory,
            ICompanyScopeFactory companyScopeFactory,
            ICompanyDataService companyDataService,
            IOrganizationController organizationController,
            ICreateOrganizationWizard createOrganizationWizard,
            IConnectionCreatorDialogService dialogService)
        {
            this.sessionScopeFactory = sessionScopeFactory;
            this.companyScopeFactory = companyScopeFactory;
            this.companyDataService = companyDataService;
            this.organizationController = organizationController;
            this.createOrganizationWizard = createOrganizationWizard;
            this.dialogService = dialogService;
        }

        public bool ShowConnectionWizzard(IEnumerable<IConfiguredDatabaseInfo> firmList)
        {
            var firms = firmList?.ToList() ?? new List<IConfiguredDatabaseInfo>();
            if (firms.Count == 0)
            {
                return false;
            }

            var report = new List<string>();
            var anyConnected = false;

            using (sessionScopeFactory.CreateSessionScope(null))
            {
                foreach (var firm in firms)
                {
                    try
                    {
                        if (ConnectFirm(firm, report))
                        {
                            anyConnected = true;
                        }
                    }
                    catch (Exception e)
                    {
                        report.Add($"{firm.FirmName}: {e.Message}");
                    }
                }
            }

            dialogService.ShowMessage(string.Join(Environment.NewLine, report));
            return anyConnected;
        }

        private bool ConnectFirm(IConfiguredDatabaseInfo firm, List<string> report)
        {
            using (var companyScope = companyScopeFactory.CreateCompanyScope())
            {
                companyScope.Start(firm.ServerName, firm.DatabaseName);

                var companyData = companyDataService.GetCompanyData();
                if (!string.IsNullOrEmpty(companyData.ArchCompanyId))
                {
                    report.Add($"{firm.FirmName}: firma jest już połączona z chmurą.");
                    return false;
                }

                var args = new ConnectCompanyOperationArgs
                {
                    ServerName = firm.ServerName,
                    DatabaseName = firm.DatabaseName,
                    // ConnectToCloudOperation checks the name against the company's short name and
                    // the NIP as written in the company's data.
                    CompanyName = companyData.ShortName,
                    NIP = companyData.Nip,
                    IsDemo = false
                };

                if (!FindOrganization(firm, companyData.Nip, companyData.Name, args, report))
                {
                    return false;
                }

                var connected = DispatcherWait.Wait(organizationController.ConnectCompanyAsync(args));
                report.Add(connected
                    ? $"{firm.FirmName}: firma została połączona z chmurą."
                    : $"{firm.FirmName}: firma nie została połączona z chmurą.");
                return connected;
            }
        }

        /// <summary>
        /// Fills the tenant and cloud company of args. The organization's company with the same NIP is
        /// taken as it is; otherwise the user picks the organization (a new cloud company is made in it)
        /// or, when there is none, creates one.
        /// </summary>
        private bool FindOrganization(IConfiguredDatabaseInfo firm, string nip, string name, ConnectCompanyOperationArgs args, List<string> report)
        {
            var organizations = DispatcherWait.Wait(organizationController.GetOrganizationsAsync()).ToList();

            var pending = organizations.FirstOrDefault(x => x.Status == TenantStatus.PENDING_APPROVAL);
            if (pending != null)
            {
                report.Add($"{firm.FirmName}: {pending.Name}");
                return false;
            }

            var sameNip = organizations.FirstOrDefault(x => Helpers.IsCorrectNip(x.NIP ?? string.Empty, nip ?? string.Empty));
            if (sameNip != null)
            {
                args.TenantId = sameNip.Id;
                args.CompanyId = sameNip.CompanyId;
                return true;
            }

            if (organizations.Count > 0)
            {
                var selected = dialogService.SelectOrganization(firm.FirmName, organizations);
                if (selected == null)
                {
                    report.Add($"{firm.FirmName}: pominięto.");
                    return false;
                }

                args.TenantId = selected.Id;
                args.CompanyId = Guid.Empty;
                return true;
            }

            var created = createOrganizationWizard.ShowWizard(nip, name);
            if (created?.TenantId == null)
            {
                report.Add($"{firm.FirmName}: pominięto.");
                return false;
            }

            args.TenantId = created.TenantId.Value;
            args.CompanyId = created.CompanyId ?? Guid.Empty;
            return true;
        }
    }
}
