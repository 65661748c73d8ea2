#pragma warning disable 1573

namespace Lorvomex.PL.Common.eArchive.DrasaBex.Services.V1
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Threading.Tasks;

  using Microsoft.Practices.Prism.Logging;

  using PrilaDex.Common.Metadata.API.Services;

  using Lorvomex.Authorization.Application.Interfaces;
  using Lorvomex.GraphQL.ClientApi;
  using Lorvomex.PL.Common.eArchive.API.Interfaces;
  using Lorvomex.PL.Common.eArchive.DTO;
  using Lorvomex.PL.Common.eArchive.DTO.DTOs.MyEnvironment;
  using Lorvomex.PL.Common.eArchive.DrasaBex.Tools;

  /// <summary>
  /// Zapewnia mechanizm wymiany informacji pomiędzy prism, a Lorvomex Cloud.
  /// </summary>
  public partial class DrasaBex : IDrasaBex
  {
    /// <summary>
    /// Maksymalny rozmiar body requestu SendInvoice w KSeF w bajtach (2 MB).
    /// Limit Symfonii Cloud; przekroczenie skutkuje HTTP 413 i lawinowym blokowaniem operacji.
    /// </summary>
    private const int InvoiceSendRequestSizeLimitBytes = 2_048_000;

    /// <summary>
    /// Przybliżony narzut na informację o załączniku (FileId/FileData) oraz separator w tablicy JSON.
    /// </summary>
    private const int InvoiceSendPerItemOverhead = 128;

    /// <summary>
    /// Bazowy narzut na payload SendInvoice niezależny od załączników (pola skalarne, nagłówki JSON itd.).
    /// </summary>
    private const int InvoiceSendBaseOverhead = 1024;

    private readonly IAuthSessionManager _sessionManager;
    private readonly IClientConfig _clientConfig;
    private readonly Lazy<IInvoiceDataService> _invoiceService;
    private readonly Lazy<ILorvomexCloudFileHubUserInputHelperService> _fileHubHelperService;
    private readonly Lazy<ILorvomexCloudFileHubAtachmentService> _fileHubService;
    private readonly Lazy<ILorvomexCloudAttachmentFileHubSettingsService> _attachmentFileHubSettingsService;
    private readonly Lazy<IKsefSendingHistoryService> _ksefSendingHistoryService;
    private readonly Lazy<ILoginService> _loginService;
    private readonly Lazy<IBitEnumValuesRepository> _bitEnumValuesRepository;
    private readonly Lazy<ILorvomexCloudKSefSettingsService> _lorvomexCloudKSefSettingsService;
    /// <summary>
    /// Semicolon separator array. The shown methods do not use it.
    /// </summary>
    private readonly char[] _separator = { ';' };

    private readonly ILoggerFacade _logger;

    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="sessionManager">Zarządza sesją użytkownika.</param>
    /// <param name="clientConfig">Konfiguracja klienta.</param>
    /// <param name="invoiceService">Usługa zarządzania danymi faktur.</param>
    /// <param name="fileHubHelperService">Usługa pomocnicza do obsługi File Hub.</param>
    /// <param name="fileHubService">Usługa do obsługi File Hub.</param>
    /// <param name="attachmentFileHubSettingsService">Usługa do obsługi ustawiań załączników File Hub.</param>
    /// <param name="ksefSendingHistoryService">Usługa obsługująca informacji o historiach wysyłania faktur do KSef.</param>
    /// <param name="loginService">Usługa obsługująca logowanie do End Point-ów Metadata</param>
    /// <param name="bitEnumValuesRepository">Usługa obsługująca przetłumaczenia dla wszystkich wartości typu enum</param>
    /// <param name="lorvomexCloudKSefSettingsService">Usługa obsługująca komunikację z backend'em w celu pobrania informacji o ustawnieniach KSeF-a</param>
    /// <param name="logger">Logger.</param>
    public DrasaBex(
                IAuthSessionManager sessionManager,
                IClientConfig clientConfig,
                Lazy<IInvoiceDataService> invoiceService,
                Lazy<ILorvomexCloudFileHubUserInputHelperService> fileHubHelperService,
                Lazy<ILorvomexCloudFileHubAtachmentService> fileHubService,
                Lazy<ILorvomexCloudAttachmentFileHubSettingsService> attachmentFileHubSettingsService,
                Lazy<IKsefSendingHistoryService> ksefSendingHistoryService,
                Lazy<ILoginService> loginService,
                Lazy<IBitEnumValuesRepository> bitEnumValuesRepository,
                Lazy<ILorvomexCloudKSefSettingsService> lorvomexCloudKSefSettingsService,
                ILoggerFacade logger)
    {
      this._sessionManager = sessionManager;
      this._clientConfig = clientConfig;
      this._invoiceService = invoiceService;
      this._fileHubHelperService = fileHubHelperService;
      this._fileHubService = fileHubService;
      this._attachmentFileHubSettingsService = attachmentFileHubSettingsService;
      this._ksefSendingHistoryService = ksefSendingHistoryService;
      this._loginService = loginService;
      this._bitEnumValuesRepository = bitEnumValuesRepository;
      this._lorvomexCloudKSefSettingsService = lorvomexCloudKSefSettingsService;

      // Only the logger is checked for null. Other dependencies, including the Lazy wrappers, are
      // stored as given and only fail when first used.
      this._logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Request logging is on only when LogRequest is exactly "1"; any other value, including null,
    /// turns it off.
    /// </summary>
    private bool IsLogEnabled => this._clientConfig.LogRequest == "1";

    /// <summary>
    /// Asynchronicznie pobiera środowiska przypisane użytkownikowi oraz ich dane firmowe.
    /// </summary>
    /// <returns>Zwraca informacje o środowiskach.</returns>
    public async Task<ILorvomexCloudResult<IEnumerable<CloudEnvironmentWithCompanyData>>> GetMyEnvironmentsAsync()
    {
      var apiResult = new LorvomexCloudResult<IEnumerable<CloudEnvironmentWithCompanyData>>();

      // Pobranie tokenu
      var token = await this._sessionManager.GetTokenAsync(withLogin: false);
      var cloudUrl = this._clientConfig.Uri.ToString();

      if (!string.IsNullOrEmpty(token))
      {
        // Tworzenie clienta
        var client = new GraphqlClientApi(new Uri(cloudUrl), token);

        // Tworzenie queresow
        QueryQueryBuilder query = new QueryQueryBuilder()
          .WithMyEnvironments(
            new MyEnvironmentsViewModelResponseQueryBuilder()
              .WithEnvironments(
                new EnvironmentViewModelQueryBuilder()
                  .WithEnvironmentId()
                  .WithName()
                  .WithStatus()
                  .WithType()
                  .WithCompany(
                    new CompanyReadEntityQueryBuilder()
                      .WithId()
                      .WithIdentifier()
                      .WithIdentifierType()
                  )));

        if (this._clientConfig.LogRequest == "1")
        {
          this.LogQuery(nameof(this.GetMyEnvironmentsAsync), query.Build(Formatting.None, 2));
        }

        GraphqlResponse<Query> localResults = await client.Query(query);

        // The logging flag check is repeated here instead of using IsLogEnabled. Errors are logged
        // only when request logging is on, but they are added to the result either way.
        if (this._clientConfig.LogRequest == "1" && localResults.Errors != null && localResults.Errors.Count > 0)
        {
          this.LogError(nameof(this.GetMyEnvironmentsAsync), this.GetErrorMessage(localResults.Errors));
        }

        // Sprawdzanie porawności requestu GraphQL
        if (localResults.Errors?.Count > 0)
        {
          foreach (var error in localResults.Errors)
          {
            apiResult.AddError(error.Message);
          }
        }
        else
        {
          // Data is null-conditional but MyEnvironments is not, so a response with data and no
          // MyEnvironments field throws here.
          var environments = Tools.ModelMapper.MapToCloudEnvironmentWithCompanyData(localResults.Data?.MyEnvironments.Environments);
          apiResult.SetResult(environments);
        }
      }
      else
      {
        apiResult.SetUnauthenticated();
      }

      return apiResult;
    }

    /// <summary>
    /// Asynchronicznie pobiera informacje o tanencie w wskazanym środowisku.
    /// </summary>
    /// <param name="tenantId">Identyfikator tanenta w wskazanym środowisku.</param>
    /// <returns>Zwraca informacje o tancencie w wskazanym środowisku.</returns>
    public async Task<ILorvomexCloudResult<IEnumerable<TenantTypeBaseDTO>>> GetTenantByIdAsync(Guid tenantId)
    {
      var result = new LorvomexCloudResult<IEnumerable<TenantTypeBaseDTO>>();

      var token = await this._sessionManager.GetTokenAsync(withLogin: false);

      if (!string.IsNullOrWhiteSpace(token))
      {
        var cloudUrl = this._clientConfig.Uri.ToString();

        var client = new GraphqlClientApi(new Uri(cloudUrl), token);

        var query = new QueryQueryBuilder()
          .WithTenantById(new TenantTypeQueryBuilder()
            .WithName()
            .WithIdentifier()
            .WithDescription()
            .WithIdentifierType()
            .WithRegisteredOffice(new AddressTypeQueryBuilder().WithBuildingNumber().WithCity().WithCountry().WithFlatNumber().WithPostalCode().WithStreet().WithState().WithAdditionalInformation())
            .WithCorrespondenceAddress(new AddressTypeQueryBuilder().WithBuildingNumber().WithCity().WithCountry().WithFlatNumber().WithPostalCode().WithStreet().WithState().WithAdditionalInformation()), tenantId.ToString()
          );

        var queryResult = await client.Query(query);

        if (queryResult.Errors?.Count > 0)
        {
          foreach (var graphQlResponseError in queryResult.Errors)
          {
            result.AddError(graphQlResponseError.Message);
          }
        }
        else
        {
          // This assumes Data.TenantById is non-null when there are no errors. The two addresses
          // are copied field by field, and a missing address becomes null.
          var model = queryResult.Data.TenantById;
          var tenantData = new TenantTypeBaseDTO()
          {
            Name = model.Name,
            Description = model.Description,
            Identifier = model.Identifier,
            IdentifierType = model.IdentifierType != null ? (IdentifierTypeEnum)Enum.Parse(typeof(IdentifierTypeEnum), model.IdentifierType.ToString()) : default(IdentifierTypeEnum),
            RegisteredOffice = model.RegisteredOffice != null ? new AddressTypeBaseDTO()
            {
              BuildingNumber = model.RegisteredOffice.BuildingNumber,
              City = model.RegisteredOffice.City,
              Country = model.RegisteredOffice.Country,
              FlatNumber = model.RegisteredOffice.FlatNumber,
              PostalCode = model.RegisteredOffice.PostalCode,
              Street = model.RegisteredOffice.Street,
              State = model.RegisteredOffice.State,
              AdditionalInformation = model.RegisteredOffice.AdditionalInformation,
            } : null,
            CorrespondenceAddress = model.CorrespondenceAddress != null ? new AddressTypeBaseDTO()
            {
              BuildingNumber = model.CorrespondenceAddress.BuildingNumber,
              City = model.CorrespondenceAddress.City,
              Country = model.CorrespondenceAddress.Country,
              FlatNumber = model.CorrespondenceAddress.FlatNumber,
              PostalCode = model.CorrespondenceAddress.PostalCode,
              Street = model.CorrespondenceAddress.Street,
              State = model.CorrespondenceAddress.State,
              AdditionalInformation = model.CorrespondenceAddress.AdditionalInformation,
            } : null,
          };

          // The single tenant is wrapped in a one-element list to fit the IEnumerable result type.
          result.SetResult(new List<TenantTypeBaseDTO>() { tenantData });
        }
      }
      else
      {
        result.SetUnauthenticated();
      }

      return result;
    }

    /// <summary>
    /// Asynchronicznie pobiera informacje o firmie o wskazanym identyfikatorze
    /// w wskazanym środowisku należącym do tenanta o wskazanym identyfikatorze.
    /// </summary>
    /// <param name="tenantId">Identyfikator tanenta w wskazanym środowisku.</param>
    /// <param name="companyId">Identyfikator firmy w wskazanym środowisku w wskazanym tanencie.</param>
    /// <returns>
    /// Zwraca informacje o firmie o wskazanym identyfikatorze w wskazanym środowisku 
    /// należącym do tenanta o wskazanym identyfikatorze.
    /// </returns>
    public async Task<ILorvomexCloudResult<CompanyTypeBaseDTO>> GetCompanyByIdAsync(Guid tenantId, Guid companyId)
    {
      var result = new LorvomexCloudResult<CompanyTypeBaseDTO>();

      var token = await this._sessionManager.GetTokenAsync(false);

      if (!string.IsNullOrWhiteSpace(token))
      {
        var cloudUrl = this._clientConfig.Uri.ToString();

        var client = new GraphqlClientApi(new Uri(cloudUrl), token);

        var query = new QueryQueryBuilder()
          .WithCompanyById(new CompanyReadEntityQueryBuilder()
            .WithId().WithTenantId().WithIdentifier().WithName().WithIdentifierType().WithIsEnabled().WithModifiedBy().WithModifiedById()
            .WithModifiedOn().WithRegisteredOffice(new AddressTypeQueryBuilder().WithBuildingNumber().WithCity().WithCountry().WithFlatNumber().WithPostalCode().WithStreet().WithState().WithAdditionalInformation())
            .WithCorrespondenceAddress(new AddressTypeQueryBuilder().WithBuildingNumber().WithCity().WithCountry().WithFlatNumber().WithPostalCode().WithStreet().WithState().WithAdditionalInformation())
            , tenantId.ToString(), companyId.ToString()
          );

        var queryResult = await client.Query(query);

        if (queryResult.Errors?.Count > 0)
        {
          foreach (var graphQlResponseError in queryResult.Errors)
          {
            result.AddError(graphQlResponseError.Message);
          }
        }
        else
        {
          // As with the tenant, CompanyById is assumed non-null when there are no errors.
          var model = queryResult.Data.CompanyById;
          var companyData = new CompanyTypeBaseDTO()
          {
            Name = model.Name,
            Identifier = model.Identifier,
            IdentifierType = model.IdentifierType != null ? (IdentifierTypeEnum)Enum.Parse(typeof(IdentifierTypeEnum), model.IdentifierType.ToString()) : default(IdentifierTypeEnum),
            TenantId = model.TenantId,
            Id = model.Id ?? Guid.Empty,
            ModifiedBy = model.ModifiedBy,
            ModifiedById = model.ModifiedById,
            ModifiedOn = model.ModifiedOn,
            RegisteredOffice = model.RegisteredOffice != null ? new AddressTypeBaseDTO()
            {
              BuildingNumber = model.RegisteredOffice.BuildingNumber,
              City = model.RegisteredOffice.City,
              Country = model.RegisteredOffice.Country,
              FlatNumber = model.RegisteredOffice.FlatNumber,
              PostalCode = model.RegisteredOffice.PostalCode,
              Street = model.RegisteredOffice.Street,
              State = model.RegisteredOffice.State,
              AdditionalInformation = model.RegisteredOffice.AdditionalInformation,
            } : null,
            CorrespondenceAddress = model.CorrespondenceAddress != null ? new AddressTypeBaseDTO()
            {
              BuildingNumber = model.CorrespondenceAddress.BuildingNumber,
              City = model.CorrespondenceAddress.City,
              Country = model.CorrespondenceAddress.Country,
              FlatNumber = model.CorrespondenceAddress.FlatNumber,
              PostalCode = model.CorrespondenceAddress.PostalCode,
              Street = model.CorrespondenceAddress.Street,
              State = model.CorrespondenceAddress.State,
              AdditionalInformation = model.CorrespondenceAddress.AdditionalInformation,
            } : null,
          };

          result.SetResult(companyData);
        }
      }
      else
      {
        result.SetUnauthenticated();
      }

      return result;
    }

    /// <summary>
    /// Asynchronicznie pobiera dane faktury.
    /// </summary>
    /// <param name="invoiceId">Identyfikator faktury.</param>
    /// <param name="schemaVersion">Wersja scheamy FA, w ramach której ma zostać pobrany żądana faktura, a następnie użyta w ramach wysyłki do KSeF.</param>
    /// <returns>Zwraca dane faktury.</returns>
    [Obsolete("Wymagana zmiana na GetKSeFInvoicesBatchDTOV3 do przyszłej wersji oraz obsługa wielu faktur zamiast jednej.")]
    public async Task<ILorvomexCloudResult<IFakturaDTO>> GetInvoiceDTOAsync(Guid invoiceId, KSeFInvoiceSchemaVersion schemaVersion)
    {
      var result = new LorvomexCloudResult<IFakturaDTO>();

      // Pobranie tokenu
      var token = await this._sessionManager.GetTokenAsync(false);

      if (!string.IsNullOrEmpty(token))
      {
        // Tworzenie clienta
        var cloudUrl = this._clientConfig.Uri.ToString();

        var client = new GraphqlClientApi(new Uri(cloudUrl), token);

        // Tworzenie queresow
        var query = new QueryQueryBuilder().WithKSeFInvoiceFA2(invoiceId.ToString(), EnumMapperHelper.MapSchemaVersion(schemaVersion));

        GraphqlResponse<Query> localResults = await client.Query(query);

        // Sprawdzanie porawności requestu GraphQL
        if (localResults.Errors?.Count > 0)
        {
          foreach (var error in localResults.Errors)
          {
            result.AddError(error.Message);
          }
        }
        else
        {
          IFakturaDTO fakturaDTO = null;
          // The schema version picks which payload of the same KSeFInvoiceFA2 response is
          // returned. Any version not handled here throws instead of returning an error result.
          switch (schemaVersion)
          {
            case KSeFInvoiceSchemaVersion.V2: fakturaDTO = ModelMapper.Map(localResults.Data?.KSeFInvoiceFA2?.DataV2); break;
            case KSeFInvoiceSchemaVersion.V3: fakturaDTO = ModelMapper.Map(localResults.Data?.KSeFInvoiceFA2?.DataV3); break;
            default: throw new NotSupportedException($"Nieobsługiwana wersja schematu faktur w KSeF: {schemaVersion}.");
          }

          result.SetResult(fakturaDTO);
        }
      }
      else
      {
        result.SetUnauthenticated();
      }


      return result;
    }

    /// <summary>
    /// Asynchronicznie pobiera statusy faktur.
    /// </summary>
    /// <param name="invoicesId">Identyfikatory faktur.</param>
    /// <returns>Zwraca statusy faktur.</returns>
    public async Task<ILorvomexCloudResult<List<InvoiceStatusTypeBaseDTO>>> GetInvoiceStatusAsync(List<Guid?> invoicesId)
    {
      this._logger.Log("Check invoice", Category.Debug, Priority.None);

      var result = new LorvomexCloudResult<List<InvoiceStatusTypeBaseDTO>>();

      // Pobranie tokenu
      var token = await this._sessionManager.GetTokenAsync(true);

      if (token != null)
      {
        var cloudUrl = this._clientConfig.Uri.ToString();

        // Tworzenie clienta.
        var client = new GraphqlClientApi(new Uri(cloudUrl), token);

        // Tworzenie queresow.
        var query = new QueryQueryBuilder()
          .WithCheckInvoices(
            new CheckInvoiceDtoQueryBuilder()
              .WithInvoiceId()
              .WithStatus()
              .WithStatusDescription()
              .WithStatusCode()
              .WithKsefNumber()
              .WithSessionNumber()
              .WithDetails(new CheckInvoiceDetailDtoQueryBuilder().WithDescription().WithOriginalValue()),
            invoicesId.Select(id => id?.ToString()).ToList()
          )
          .WithGetKSeFSettings(new GetKSeFSettingsResponseQueryBuilder());

        bool getResult = false;
        do
        {
          // Zapytanie do serwera.
          var queryResult = await client.Query(query);

          // Sprawdzanie porawności requestu GraphQL.
          if (queryResult.Errors?.Count > 0)
          {
            foreach (var graphQlResponseError in queryResult.Errors)
            {
              result.AddError(graphQlResponseError.Message);
            }

            break;
          }
          else
          {
            // The per-invoice translation below changes the response objects in place before they
            // are mapped.
            var checkInvoicesOutput = queryResult.Data.CheckInvoices;

            // Zmiana tłumaczenia wszystkich pól bitowych
            foreach (var invoiceStatus in checkInvoicesOutput.Result)
            {
              invoiceStatus.Status = this._bitEnumValuesRepository.Value.GetTranslationOrDefault(invoiceStatus.Status);
              foreach (var invoiceStatusDetail in invoiceStatus.Details)
              {
                invoiceStatusDetail.Description = this._bitEnumValuesRepository.Value.GetTranslationOrDefault(invoiceStatusDetail.Description);
              }
            }

            var convertedModel = checkInvoicesOutput.Result.Select(v => ModelMapper.MapToInvoiceStatusTypeBaseDTO(v)).ToList();
            result.SetResult(convertedModel);
            getResult = true;
          }
        }
        while (!getResult);
      }
      else
      {
        result.SetUnauthenticated();
      }
      return result;
    }

    /// <summary>
    /// Asynchronicznie sprawdza, czy użytkownik jest zalogowany.
    /// </summary>
    /// <returns>Zwraca informację czy użytkownik jest zalogowany.</returns>
    public async Task<ILorvomexCloudResult<bool>> IsAuthenticatedAsync()
    {
      var apiResult = new LorvomexCloudResult<bool>();

      // Sprawdzenie czy użytkownik jest zalogowany.
      var token = await this._sessionManager.GetTokenAsync(true);
      // An empty or null token gives false together with an unauthenticated state. The false
      // result is still set afterwards.
      var result = !string.IsNullOrEmpty(token);

      if (!result)
      {
        apiResult.SetUnauthenticated();
      }

      apiResult.SetResult(result);
      return apiResult;
    }

    public async Task<bool> IsUserLogged()
    {
      return await this._sessionManager.IsLoggedAsync();
    }

    /// <summary>
    /// Asynchronicznie pobiera faktury.
    /// </summary>
    /// <param name="filter">Struktura zawierająca kilka parametrów.</param>
    /// <param name="take">Określa ile pobrać z listy faktur.</param>
    /// <param name="skip">Określa ile pominąć od początku listy faktur.</param>
    /// <returns>Zwraca faktury.</returns>
    public async Task<ILorvomexCloudResult<IEnumerable<CardIndexInvoiceDTO>>> GetInvoicesAsync(KSeFInvoicesQueryFilter filter, long take, long skip)
    {
      // Pobranie tokenu
      var token = await this._sessionManager.GetTokenAsync(true);

      if (string.IsNullOrEmpty(token))
      {
        var apiResult = new LorvomexCloudResult<IEnumerable<CardIndexInvoiceDTO>>();
        apiResult.SetUnauthenticated();
        return apiResult;
      }

      var cloudUrl = this._clientConfig.Uri.ToString();
      // If the configured environment ID does not parse, Guid.Empty is passed to the client. The
      // parse result is not checked.
      Guid.TryParse(this._clientConfig.CompanyEnvironmentId, out Guid environmentId);
      var client = new GraphqlClientApi(new Uri(cloudUrl), token, environmentId);

      // Tworzenie zapytania
      var query = PrepareQueryForGetInvoices(GetInvoiceQueryFields(), filter, take, skip);

      // Query
      GraphqlResponse<Query> localResults = await client.Query(query);

      return await this.ProcessResponseForGetInvoicesAsync(localResults);
    }

    /// <summary>
    /// Asynchronicznie pobiera identyfikatory faktur.
    /// </summary>
    /// <param name="filter">Struktura zawierająca kilka parametrów.</param>
    /// <param name="take">Określa ile pobrać z listy faktur.</param>
    /// <param name="skip">Określa ile pominąć od początku listy faktur.</param>
    /// <returns>Lista żądanych faktur</returns>
    public async Task<ILorvomexCloudResult<IEnumerable<(Guid? KSeFInvoiceId, ICollection<Guid> Tags)>>> GetInvoicesTagsGuidsAsync(
      KSeFInvoicesQueryFilter filter,
      long take,
      long skip
    )
    {
      // Pobranie tokenu
      string token = await this._sessionManager.GetTokenAsync(true);

      if (string.IsNullOrEmpty(token))
      {
        var apiResult = new LorvomexCloudResult<IEnumerable<(Guid?, ICollection<Guid>)>>();
        apiResult.SetUnauthenticated();
        return apiResult;
      }

      var cloudUrl = this._clientConfig.Uri.ToString();
      // If CompanyEnvironmentId is not a valid GUID, TryParse leaves environmentId as Guid.Empty
      // and the client is still created with that value.
      _ = Guid.TryParse(this._clientConfig.CompanyEnvironmentId, out Guid environmentId);
      var client = new GraphqlClientApi(new Uri(cloudUrl), token, environmentId);

      // Tworzenie zapytania
      // Lorvomex.GraphQL.ClientApi's InvoiceDto holds the invoice's Id and its Tags as tag ids (no tag records).
      var itemsFields = new InvoiceDtoQueryBuilder()
        .WithId()
        .WithTags();

      var query = PrepareQueryForGetInvoices(itemsFields, filter, take, skip);

      // Query
      GraphqlResponse<Query> localResults = await client.Query(query);

      // NOTE: Ze zwrócone wyniki należy wyciągnąć tylko te pola, jakie mają pojawiać się na liście.
      // InvoiceId oraz TagIds.
      var result = new LorvomexCloudResult<IEnumerable<(Guid? InvoiceId, ICollection<Guid> TagIds)>>();
      // The result keeps only each invoice's ID and the tag id of each tag. Unlike the other
      // methods, this does not check Errors before reading Data.GetInvoicesExtended, so a GraphQL
      // error surfaces as a null dereference instead of AddError.
      result.SetResult(localResults.Data.GetInvoicesExtended.Items.Select(v => (v.Id, v.Tags.Where(x => x.HasValue).Select(x => x.Value).ToArray() as ICollection<Guid>)));
      return result;
    }

    /// <summary>
    /// Asynchronicznie pobiera faktury o wskazanych identyfikatorach.
    /// </summary>
    /// <param name="invoicesIds">Lista identyfikatorów faktur do pobrania.</param>
    /// <returns>Lista żądanych faktur</returns>
    public async Task<ILorvomexCloudResult<IEnumerable<CardIndexInvoiceDTO>>> GetInvoicesByIdsAsync(IEnumerable<Guid> invoicesIds)
    {
      // Pobranie tokenu
      var token = await this._sessionManager.GetTokenAsync(false);

      if (string.IsNullOrEmpty(token))
      {
        var apiResult = new LorvomexCloudResult<IEnumerable<CardIndexInvoiceDTO>>();
        apiResult.SetUnauthenticated();
        return apiResult;
      }

      var cloudUrl = this._clientConfig.Uri.ToString();
      Guid.TryParse(this._clientConfig.CompanyEnvironmentId, out Guid environmentId);
      var client = new GraphqlClientApi(new Uri(cloudUrl), token, environmentId);

      // Tworzenie zapytania
      var query = PrepareQueryForGetInvoices(invoicesIds);

      // Query
      GraphqlResponse<Query> localResults = await client.Query(query);

      return await this.ProcessResponseForGetInvoicesAsync(localResults);
    }

    /// <summary>
    /// Przygotowuje zapytanie GraphQL pobierające faktury na podstawie podanych identyfikatorów faktur.
    /// </summary>
    /// <param name="invoicesIds">Lista identyfikatorów faktur, które mają zostać zwrócone przez zapytanie.</param>
    /// <returns>Przygotowywane i parametryzowane zapytanie GraphQL dla Lorvomex Cloud.</returns>
    private static QueryQueryBuilder PrepareQueryForGetInvoices(IEnumerable<Guid> invoicesIds)
    {
      var items = GetInvoiceQueryFields();
      var filtersFields = new ExtendedFiltersFieldsInput()
      {
        InvoiceIds = invoicesIds.Select(v => (Guid?)v).ToList()
      };

      // When fetching by IDs, the caller passes no date, side or supplier filters. take is
      // int.MaxValue and skip is 0, so every matching invoice comes back in a single response with
      // no server-side paging.
      return new QueryQueryBuilder()
        .WithGetInvoicesExtended(
          new GetInvoicesExtendedSegmentQueryBuilder()
            .WithItems(items),
          filtersFields,
          int.MaxValue,
          0
        );
    }

    /// <summary>
    /// Przygotowuje zapytanie GraphQL pobierające faktury z paginacją i często używanymi filtrami.
    /// </summary>
    /// <param name="items">Struktura zawierająca pola faktury.</param>
    /// <param name="filter">Struktura zawierająca ułatwione/ujednolicone pola filtrowania.</param>
    /// <param name="take">Określa ile pobrać z listy faktur.</param>
    /// <param name="skip">Określa ile pominąć od początku listy faktur.</param>
    /// <returns>Przygotowywane i parametryzowane zapytanie GraphQL dla Lorvomex Cloud.</returns>
    private static QueryQueryBuilder PrepareQueryForGetInvoices(
      InvoiceDtoQueryBuilder items,
      KSeFInvoicesQueryFilter filter,
      long take,
      long skip
    )
    {
      var today = DateTime.Today;

      // Only the date part is kept, so any time the caller passes is dropped. A missing bound
      // defaults to today, and with both missing the query covers just today.
      var dateFrom = filter.DateFrom?.Date ?? today;
      var dateTo = filter.DateTo?.Date ?? today;
      // A reversed range is not rejected or swapped; both ends fall back to today, so a bad filter
      // quietly becomes a single-day query.
      if (dateTo < dateFrom)
      {
        dateFrom = today;
        dateTo = today;
      }

      // nie modyfikuj zmiennej 'dateToMinus1Second', gdyż zostanie wysłany request ze źle skonstruowaną datą
      var dateToMinus1Second = dateTo.AddDays(1).AddSeconds(-1);

      var dateOfIssueFilter = new DateRangeSchemaModelInput()
      {
        DateFrom = dateFrom,
        DateTo = dateToMinus1Second,
      };

      var filtersFields = new ExtendedFiltersFieldsInput();
      // IsSale picks the side: true asks for own (issued) invoices, false for foreign (received)
      // ones, and null sets neither flag. Every branch assigns the same issue-date range.
      if (filter.IsSale.HasValue)
      {
        if (filter.IsSale.Value)
        {
          filtersFields.Own = true;
          filtersFields.DateOfIssue = dateOfIssueFilter;
        }
        else
        {
          filtersFields.Foreign = true;
          filtersFields.DateOfIssue = dateOfIssueFilter;
        }
      }
      else
      {
        filtersFields.DateOfIssue = dateOfIssueFilter;
      }

      // Every path above has already set DateOfIssue, so this widened range of one month before
      // dateFrom to one month after the end of dateTo is not reached by the code as shown.
      if (filtersFields.DateOfIssue == null)
      {
        filtersFields.DateOfIssue = new DateRangeSchemaModelInput()
        {
          DateFrom = dateFrom.AddMonths(-1),
          DateTo = dateToMinus1Second.AddMonths(1),
        };
      }

      if (filter.ModifiedAfter != null)
      {
        filtersFields.ModifiedAfter = filter.ModifiedAfter;
      }

      if (filter.IsSelfInvoicing.HasValue)
      {
        filtersFields.SelfInvoicing = filter.IsSelfInvoicing.Value;
      }

      // Trader and NetInvoiceIssuer are combined into one list. If neither flag is true,
      // SupplierTypes is left unset instead of being sent as an empty list.
      var supplierTypes = new List<SupplierType>();
      if (filter.IsTrading == true) { supplierTypes.Add(SupplierType.TRADING); }
      if (filter.IsCost == true) { supplierTypes.Add(SupplierType.COST); }
      if (supplierTypes.Any())
      {
        filtersFields.SupplierTypes = supplierTypes;
      }

      // Ordering by Id ascending gives take and skip a stable order, so pages do not overlap or
      // skip items between calls.
      var orderFields = new ItemsOrderInput()
      {
        Direction = OrderDirection.ASC,
        FieldName = "Id",
      };

      return new QueryQueryBuilder()
        .WithGetInvoicesExtended(
          new GetInvoicesExtendedSegmentQueryBuilder()
            .WithItems(items),
          filtersFields,
          take,
          skip,
          orderFields
        );
    }
  }
}
