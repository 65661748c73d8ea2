using System;
using PrilaDex.App.Interfaces;
using PrilaDex.Company.Interfaces.Repositories;
using PrilaDex.OnlineLicencing.ApplicationLayer.Interfaces;
using PrilaDex.OnlineLicencing.ApplicationLayer.Services;
using PrilaDex.OnlineLicencing.Interfaces;
using PrilaDex.OnlineLicencing.Interfaces.Adapters;
using PrilaDex.OnlineLicencing.Interfaces.Entities;
using PrilaDex.OnlineLicencing.Interfaces.Events;
using PrilaDex.Users.Interfaces.DTO;
using PrilaDex.Users.Interfaces.Services;
using CompanyDataDTO = PrilaDex.Company.Interfaces.DTO.CompanyData;

namespace PrilaDex.OnlineLicencing.SQL.Module
{
    /// <summary>
    /// The licences' folder of the hosting application: the Windows user's application data folder
    /// of the application (IApplicationFolders).
    /// </summary>
    public class ApplicationEnvironmentAdapter : IApplicationEnvironment
    {
        private readonly IApplicationFolders applicationFolders;

        public ApplicationEnvironmentAdapter(IApplicationFolders applicationFolders)
        {
            this.applicationFolders = applicationFolders;
        }

        public string WindowsUserCompanyFolder => applicationFolders.WindowsUserApplicationDataFolder;
    }

    /// <summary>
    /// The hosting application's name, code, product line and version (IApplicationInfo) as sent
    /// with a licence registration.
    /// </summary>
    public class ApplicationInfoProviderAdapter : IApplicationInfoProvider
    {
        private readonly IApplicationInfo applicationInfo;

        public ApplicationInfoProviderAdapter(IApplicationInfo applicationInfo)
        {
            this.applicationInfo = applicationInfo;
        }

        public ApplicationInfo GetApplicationInfo()
        {
            return new ApplicationInfo
            {
                ApplicationCode = applicationInfo.ModuleCode,
                ApplicationLine = applicationInfo.ProductLineName,
                ApplicationName = applicationInfo.ProductName,
                ApplicationVersion = applicationInfo.ProductVersion?.ToString()
            };
        }
    }

    /// <summary>
    /// The company's data (the company module's ICompanyDataRepository) as the licences read it:
    /// name, tax id, address and the company person, with the repository's change notices.
    /// </summary>
    public class CompanyDataProviderAdapter : ICompanyDataProvider
    {
        private readonly ICompanyDataRepository companyDataRepository;

        public CompanyDataProviderAdapter(ICompanyDataRepository companyDataRepository)
        {
            this.companyDataRepository = companyDataRepository;
            companyDataRepository.CompanyDataChanged += (sender, e) =>
                CompanyDataChanged?.Invoke(this, new CompanyDataChangedEventArgs(Convert(e.OriginalVersion), Convert(e.NewVersion)));
        }

        public event EventHandler<CompanyDataChangedEventArgs> CompanyDataChanged;

        public CompanyData GetCompanyData()
        {
            return Convert(companyDataRepository.GetCompanyData());
        }

        private static CompanyData Convert(CompanyDataDTO data)
        {
            if (data == null)
                return null;

            var contact = data.TeleITContact;
            return new CompanyData
            {
                Name = data.Name,
                NIP = data.Nip,
                Address = data.Address == null ? null : new Address
                {
                    ApartmentNo = data.Address.ApartmentNo,
                    City = data.Address.City,
                    HouseNo = data.Address.HouseNo,
                    PostCode = data.Address.PostCode,
                    Province = data.Address.Province,
                    Street = data.Address.Street,
                    Email = contact?.Email,
                    Fax = contact?.Fax1,
                    Phone = contact?.Telephone1
                },
                User = new Interfaces.Entities.User
                {
                    Name = data.PersonFirstName,
                    Surname = data.PersonSurname,
                    Email = contact?.Email,
                    Fax = contact?.Fax1,
                    Phone = contact?.Telephone1
                }
            };
        }
    }

    /// <summary>
    /// The signed-in user's state from the users module's login service: the current user is
    /// created and released on its post log-on and log-off events (ILoginServicePostEvents).
    /// </summary>
    public class UserStateProviderAdapter : IUserStateProvider
    {
        private readonly ILoginService loginService;

        public UserStateProviderAdapter(ILoginService loginService)
        {
            this.loginService = loginService;
            loginService.UserLoggedOn += (sender, e) => UserLoggedOn?.Invoke(this, e);
            loginService.UserLoggedOff += (sender, e) => UserLoggedOff?.Invoke(this, e);
            if (loginService is ILoginServicePostEvents postEvents)
            {
                postEvents.PostUserLoggingOn += (sender, e) => CurrentUserCreated?.Invoke(this, e);
                postEvents.PostUserLoggingOff += (sender, e) => CurrentUserDisposing?.Invoke(this, e);
            }
        }

        public event EventHandler CurrentUserCreated;

        public event EventHandler CurrentUserDisposing;

        public event EventHandler<EventArgs> UserLoggedOn;

        public event EventHandler<EventArgs> UserLoggedOff;

        public int CurrentUserId => loginService.CurrentUser?.Id ?? 0;
    }

    /// <summary>
    /// The current user's rights from the users module's permissions manager, without its licence
    /// check: the licences ask it while they decide what is licensed.
    /// </summary>
    public class PermissionsVerificationAdapter : IPermissionsVerificationAdapter
    {
        private readonly Lazy<IPermissionsManager> permissionsManager;
        private readonly Lazy<ILoginService> loginService;

        public PermissionsVerificationAdapter(Lazy<IPermissionsManager> permissionsManager, Lazy<ILoginService> loginService)
        {
            this.permissionsManager = permissionsManager;
            this.loginService = loginService;
        }

        public bool VerifyAccess(Guid permissionGuid)
        {
            return VerifyAccess(new OperationId(permissionGuid));
        }

        public bool VerifyAccess(string permissionShortcut)
        {
            return VerifyAccess(new OperationId(permissionShortcut));
        }

        private bool VerifyAccess(OperationId operationId)
        {
            var user = loginService.Value.CurrentUser;
            return user != null && permissionsManager.Value.VerifyAccessSkipLicencing(user, operationId);
        }
    }

    /// <summary>
    /// The predefined (trial, demo) licences' target ids are the vendor's and are not held here:
    /// no kind has one, so the licence service is asked for none and finds none.
    /// </summary>
    public class PredefinedLicenceSelector : IPredefinedLicenceSelector
    {
        public string GetLicenceTargetId(string licenceKind)
        {
            return null;
        }
    }

    /// <summary>
    /// The vendor's time server is not named anywhere in the program: the time cannot be had, which
    /// the date log counts as a clock withdrawal.
    /// </summary>
    public class TimeSynchronizationService : ITimeSynchronizationService
    {
        public DateTime GetActualDateTime()
        {
            throw new InvalidOperationException("Brak serwera czasu.");
        }
    }
}
