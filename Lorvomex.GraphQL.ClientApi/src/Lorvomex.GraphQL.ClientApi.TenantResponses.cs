/*
 * Models the data a GraphQL client sends and receives. One input class collects optional fields
 * for a new means of transport, and the remaining classes are targets that Newtonsoft.Json fills
 * from query responses. For the input class, a caller assigns properties, and each setter stores a
 * holder with a fixed wire name and the value. The query builder later asks GetPropertyValues for
 * the assigned holders, in declaration order. The response classes have no logic: scalars are
 * nullable, collections stay null when a field is absent, and several PDP types refer to each
 * other both by ID and by object.
 */
namespace Lorvomex.GraphQL.ClientApi {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using Newtonsoft.Json;
    
    /// <summary>
    /// Every property here follows one pattern: a private holder field, a getter that casts the
    /// holder's Value back to QueryBuilderParameter&lt;T&gt;, a setter that builds a new holder
    /// with a literal wire name, and one check in GetPropertyValues. Adding a field means adding
    /// all three pieces, with the literal spelled the way the server expects.
    /// </summary>
    [Description(@"Środek trwały")]
    public class TNowySrodekTransportuV2Input: IGraphQlInputObject
    {
        /// <summary>
        /// Each backing field is a struct-like holder whose Name stays null until the matching
        /// setter runs; that null Name is the marker GetPropertyValues uses to tell "never set"
        /// from "set".
        /// </summary>
        private InputPropertyInfo _dataDopuszczenia;
        /// <summary>
        /// The holders from here to _pojazdLadowyTyp cover land vehicle details. Nothing in this
        /// class checks that only one vehicle category is filled, so any mix of land, water and air
        /// fields is sent exactly as assigned.
        /// </summary>
        private InputPropertyInfo _pojazdLadowyPrzebieg;
        private InputPropertyInfo _pojazdLadowyNumerVin;
        private InputPropertyInfo _pojazdLadowyNumerNadwozia;
        private InputPropertyInfo _pojazdLadowyNumerPodwozia;
        private InputPropertyInfo _pojazdLadowyNumerRamy;
        private InputPropertyInfo _pojazdLadowyTyp;
        /// <summary>
        /// These holders cover color, model, make, registration number and production year, which
        /// the descriptions do not tie to a single vehicle category.
        /// </summary>
        private InputPropertyInfo _nowySrodekTransportuKolor;
        private InputPropertyInfo _nowySrodekTransportuModel;
        private InputPropertyInfo _nowySrodekTransportuMarka;
        private InputPropertyInfo _nowySrodekTransportuNumerRejestracyjny;
        private InputPropertyInfo _nowySrodekTransportuRokProdukcji;
        /// <summary>
        /// Holders for water vessel details; the hours field and the hull number are independent,
        /// so setting one neither requires nor clears the other.
        /// </summary>
        private InputPropertyInfo _jednostkaPlywajacaLiczbaUzytychGodzinRoboczych;
        private InputPropertyInfo _jednostkaPlywajacaNumerKadluba;
        /// <summary>
        /// Holders for aircraft details, mirroring the water vessel pair: working hours and a
        /// factory number, each assigned and emitted on its own.
        /// </summary>
        private InputPropertyInfo _statekPowietrznyLiczbaUzytychGodzinRoboczych;
        private InputPropertyInfo _statekPowietrznyNumerFabryczny;
        /// <summary>
        /// The invoice row holder is checked last in GetPropertyValues, so when set it is always
        /// the final field yielded.
        /// </summary>
        private InputPropertyInfo _numerWierszaFaktury;
        
        
        /// <summary>
        /// Nullable date: assigning null sends an explicit null, while leaving it unset omits the
        /// field.
        /// </summary>
        [Description(@"Należy podać datę dopuszczenia nowego środka do użytku")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<Nullable<DateTime>>))]
        public QueryBuilderParameter<Nullable<DateTime>> DataDopuszczenia
        { 
            get 
            { 
                // Before the setter has ever run, Value is the default and the cast yields null,
                // so reading an unset property returns null rather than throwing.
                return (QueryBuilderParameter<Nullable<DateTime>>) _dataDopuszczenia.Value; 
            }
            set
            {
                // The setter replaces the whole holder instead of updating Value, so Name is
                // filled in on first assignment and every later assignment keeps the same wire
                // name.
                _dataDopuszczenia = new InputPropertyInfo 
                { 
                    Name = "DataDopuszczenia", 
                    Value = value
                };
            }
        }
        
        /// <summary>
        /// Mileage is a string limited to 1 to 256 characters, so an empty string breaks the
        /// minimum length; leave the property unset rather than assigning "" when there is nothing
        /// to report.
        /// </summary>
        [Description(@"Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - należy podać przebieg pojazdu
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PojazdLadowyPrzebieg
        { 
            // Reading a property cannot tell a field that was never assigned from one assigned
            // null, because both give null here. Only the Name check in GetPropertyValues
            // separates them, so code that needs that distinction must not rely on the getter.
            get 
            { 
                return (QueryBuilderParameter<string>) _pojazdLadowyPrzebieg.Value; 
            }
            set
            {
                // The wire name is a string literal rather than nameof. Renaming the C# property
                // leaves the sent field name unchanged, and editing the literal changes what the
                // server receives.
                _pojazdLadowyPrzebieg = new InputPropertyInfo 
                { 
                    Name = "PojazdLadowyPrzebieg", 
                    Value = value
                };
            }
        }
        
        /// <summary>
        /// The description marks the VIN as optional ("można podać"), unlike mileage, which it
        /// marks as required for land vehicles ("należy podać"). Neither rule is enforced in this
        /// class.
        /// </summary>
        [Description(@"Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - można podać numer VIN
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PojazdLadowyNumerVin
        { 
            get 
            { 
                return (QueryBuilderParameter<string>) _pojazdLadowyNumerVin.Value; 
            }
            set
            {
                // The wire name is "PojazdLadowyNumerVIN" with an upper-case VIN, unlike the
                // property name; the server matches this string, so it must not be changed to
                // follow the C# casing.
                _pojazdLadowyNumerVin = new InputPropertyInfo 
                { 
                    Name = "PojazdLadowyNumerVIN", 
                    Value = value
                };
            }
        }
        
        /// <summary>
        /// Body, chassis and frame numbers are separate properties with separate holders. None is
        /// derived from the VIN or from each other, so each must be set on its own to be sent.
        /// </summary>
        [Description(@"Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - można podać numer nadwozia
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PojazdLadowyNumerNadwozia
        { 
            get 
            { 
                return (QueryBuilderParameter<string>) _pojazdLadowyNumerNadwozia.Value; 
            }
            set
            {
                _pojazdLadowyNumerNadwozia = new InputPropertyInfo 
                { 
                    Name = "PojazdLadowyNumerNadwozia", 
                    Value = value
                };
            }
        }
        
        [Description(@"Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - można podać numer podwozia
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PojazdLadowyNumerPodwozia
        { 
            get 
            { 
                return (QueryBuilderParameter<string>) _pojazdLadowyNumerPodwozia.Value; 
            }
            set
            {
                _pojazdLadowyNumerPodwozia = new InputPropertyInfo 
                { 
                    Name = "PojazdLadowyNumerPodwozia", 
                    Value = value
                };
            }
        }
        
        [Description(@"Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - można podać numer ramy
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PojazdLadowyNumerRamy
        { 
            get 
            { 
                return (QueryBuilderParameter<string>) _pojazdLadowyNumerRamy.Value; 
            }
            set
            {
                _pojazdLadowyNumerRamy = new InputPropertyInfo 
                { 
                    Name = "PojazdLadowyNumerRamy", 
                    Value = value
                };
            }
        }
        
        /// <summary>
        /// The vehicle type is free text bounded only by the 1 to 256 character range in its
        /// description; no enum backs it on this side.
        /// </summary>
        [Description(@"Jeśli dostawa dotyczy pojazdów lądowych, o których mowa w art. 2 pkt 10 lit. a ustawy - można podać typ nowego środka transportu
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> PojazdLadowyTyp
        { 
            get 
            { 
                return (QueryBuilderParameter<string>) _pojazdLadowyTyp.Value; 
            }
            set
            {
                _pojazdLadowyTyp = new InputPropertyInfo 
                { 
                    Name = "PojazdLadowyTyp", 
                    Value = value
                };
            }
        }
        
        /// <summary>
        /// Color, model, make and registration number share the same string shape and length
        /// bounds. No setter checks length, so a 300-character value is stored and passed on
        /// unchanged, without truncation.
        /// </summary>
        [Description(@"Kolor nowego środka transportu
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NowySrodekTransportuKolor
        { 
            get 
            { 
                return (QueryBuilderParameter<string>) _nowySrodekTransportuKolor.Value; 
            }
            set
            {
                _nowySrodekTransportuKolor = new InputPropertyInfo 
                { 
                    Name = "NowySrodekTransportuKolor", 
                    Value = value
                };
            }
        }
        
        [Description(@"Model nowego środka transportu
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NowySrodekTransportuModel
        { 
            get 
            { 
                return (QueryBuilderParameter<string>) _nowySrodekTransportuModel.Value; 
            }
            set
            {
                _nowySrodekTransportuModel = new InputPropertyInfo 
                { 
                    Name = "NowySrodekTransportuModel", 
                    Value = value
                };
            }
        }
        
        [Description(@"Marka nowego środka transportu
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NowySrodekTransportuMarka
        { 
            get 
            { 
                return (QueryBuilderParameter<string>) _nowySrodekTransportuMarka.Value; 
            }
            set
            {
                _nowySrodekTransportuMarka = new InputPropertyInfo 
                { 
                    Name = "NowySrodekTransportuMarka", 
                    Value = value
                };
            }
        }
        
        /// <summary>
        /// The registration number is kept exactly as the caller gives it; the setter does no
        /// trimming or case normalization.
        /// </summary>
        [Description(@"Numer rejestracyjny nowego środka transportu
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NowySrodekTransportuNumerRejestracyjny
        { 
            get 
            { 
                return (QueryBuilderParameter<string>) _nowySrodekTransportuNumerRejestracyjny.Value; 
            }
            set
            {
                _nowySrodekTransportuNumerRejestracyjny = new InputPropertyInfo 
                { 
                    Name = "NowySrodekTransportuNumerRejestracyjny", 
                    Value = value
                };
            }
        }
        
        /// <summary>
        /// The production year is carried as a string limited to 1 to 256 characters, so a year
        /// such as 2024 is sent as "2024" and is not range-checked here.
        /// </summary>
        [Description(@"Rok produkcji nowego środka transportu
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NowySrodekTransportuRokProdukcji
        { 
            get 
            { 
                return (QueryBuilderParameter<string>) _nowySrodekTransportuRokProdukcji.Value; 
            }
            set
            {
                _nowySrodekTransportuRokProdukcji = new InputPropertyInfo 
                { 
                    Name = "NowySrodekTransportuRokProdukcji", 
                    Value = value
                };
            }
        }
        
        /// <summary>
        /// Working hours are a string, not a number; the server applies only the 1 to 256 character
        /// length limit, so any formatting of the hours is left to the caller.
        /// </summary>
        [Description(@"Jeśli dostawa dotyczy jednostek pływających, o których mowa w art. 2 pkt 10 lit. b ustawy, należy podać liczbę godzin roboczych używania nowego środka transportu
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> JednostkaPlywajacaLiczbaUzytychGodzinRoboczych
        { 
            // The description marks the vessel hours as required ("należy podać") when the
            // delivery concerns such a vessel, yet the class sends them only if the setter has
            // run.
            get 
            { 
                return (QueryBuilderParameter<string>) _jednostkaPlywajacaLiczbaUzytychGodzinRoboczych.Value; 
            }
            set
            {
                _jednostkaPlywajacaLiczbaUzytychGodzinRoboczych = new InputPropertyInfo 
                { 
                    Name = "JednostkaPlywajacaLiczbaUzytychGodzinRoboczych", 
                    Value = value
                };
            }
        }
        
        /// <summary>
        /// The hull number is marked optional by its description; leaving it unassigned omits it
        /// from the input entirely.
        /// </summary>
        [Description(@"Jeśli dostawa dotyczy jednostek pływających, o których mowa w art. 2 pkt 10 lit. b ustawy, można podać numer kadłuba nowego środka transportu
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> JednostkaPlywajacaNumerKadluba
        { 
            get 
            { 
                return (QueryBuilderParameter<string>) _jednostkaPlywajacaNumerKadluba.Value; 
            }
            set
            {
                _jednostkaPlywajacaNumerKadluba = new InputPropertyInfo 
                { 
                    Name = "JednostkaPlywajacaNumerKadluba", 
                    Value = value
                };
            }
        }
        
        /// <summary>
        /// This follows the same rule as the vessel hours, but for aircraft: required by the
        /// description, still optional as far as this class is concerned.
        /// </summary>
        [Description(@"Jeśli dostawa dotyczy statków powietrznych, o których mowa w art. 2 pkt 10 lit. c ustawy, należy podać liczbę godzin roboczych używania nowego środka transportu
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> StatekPowietrznyLiczbaUzytychGodzinRoboczych
        { 
            get 
            { 
                return (QueryBuilderParameter<string>) _statekPowietrznyLiczbaUzytychGodzinRoboczych.Value; 
            }
            set
            {
                _statekPowietrznyLiczbaUzytychGodzinRoboczych = new InputPropertyInfo 
                { 
                    Name = "StatekPowietrznyLiczbaUzytychGodzinRoboczych", 
                    Value = value
                };
            }
        }
        
        /// <summary>
        /// The factory number is optional per its description, and like the hull number it is
        /// emitted only after assignment.
        /// </summary>
        [Description(@"Jeśli dostawa dotyczy statków powietrznych, o których mowa w art. 2 pkt 10 lit. c ustawy, można podać numer fabryczny nowego środka transportu
Typ znakowy ograniczony do 256 znaków
Minimum length: 1.
Maximum length: 256.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> StatekPowietrznyNumerFabryczny
        { 
            get 
            { 
                return (QueryBuilderParameter<string>) _statekPowietrznyNumerFabryczny.Value; 
            }
            set
            {
                _statekPowietrznyNumerFabryczny = new InputPropertyInfo 
                { 
                    Name = "StatekPowietrznyNumerFabryczny", 
                    Value = value
                };
            }
        }
        
        /// <summary>
        /// The server accepts only whole numbers greater than zero here, yet the value travels as a
        /// string, so a row number such as 3 must be sent as "3" and no numeric check happens on
        /// this side.
        /// </summary>
        [Description(@"Numer wiersza faktury, w którym wykazano dostawę nowego środka transportu
Liczby naturalne większe od zera
Minimum exclusive value: 0.")]
        [JsonConverter(typeof(QueryBuilderParameterConverter<string>))]
        public QueryBuilderParameter<string> NumerWierszaFaktury
        { 
            get 
            { 
                return (QueryBuilderParameter<string>) _numerWierszaFaktury.Value; 
            }
            set
            {
                _numerWierszaFaktury = new InputPropertyInfo 
                { 
                    Name = "NumerWierszaFaktury", 
                    Value = value
                };
            }
        }
        
        /// <summary>
        /// Only fields whose setter has run carry a non-null Name, so unset properties are left out
        /// of the serialized input entirely rather than sent as null. Assigning null to a property
        /// still sets Name, so that field is emitted with a null value; this is how an explicit
        /// null differs from an omitted field.
        /// </summary>
        IEnumerable<InputPropertyInfo> IGraphQlInputObject.GetPropertyValues()
        {
            // The order of these checks fixes the order in which fields reach the serializer; it
            // follows the field declarations, so a new field needs a matching check here or it is
            // silently never sent.
            if (this._dataDopuszczenia.Name != null) yield return this._dataDopuszczenia;
            
            // This method is an iterator, so the checks run only when the result is enumerated.
            // Each enumeration reads the fields as they are at that moment, so a property set
            // after the call but before enumeration is included.
            if (this._pojazdLadowyPrzebieg.Name != null) yield return this._pojazdLadowyPrzebieg;
            
            if (this._pojazdLadowyNumerVin.Name != null) yield return this._pojazdLadowyNumerVin;
            
            if (this._pojazdLadowyNumerNadwozia.Name != null) yield return this._pojazdLadowyNumerNadwozia;
            
            if (this._pojazdLadowyNumerPodwozia.Name != null) yield return this._pojazdLadowyNumerPodwozia;
            
            if (this._pojazdLadowyNumerRamy.Name != null) yield return this._pojazdLadowyNumerRamy;
            
            if (this._pojazdLadowyTyp.Name != null) yield return this._pojazdLadowyTyp;
            
            if (this._nowySrodekTransportuKolor.Name != null) yield return this._nowySrodekTransportuKolor;
            
            if (this._nowySrodekTransportuModel.Name != null) yield return this._nowySrodekTransportuModel;
            
            if (this._nowySrodekTransportuMarka.Name != null) yield return this._nowySrodekTransportuMarka;
            
            if (this._nowySrodekTransportuNumerRejestracyjny.Name != null) yield return this._nowySrodekTransportuNumerRejestracyjny;
            
            if (this._nowySrodekTransportuRokProdukcji.Name != null) yield return this._nowySrodekTransportuRokProdukcji;
            
            if (this._jednostkaPlywajacaLiczbaUzytychGodzinRoboczych.Name != null) yield return this._jednostkaPlywajacaLiczbaUzytychGodzinRoboczych;
            
            if (this._jednostkaPlywajacaNumerKadluba.Name != null) yield return this._jednostkaPlywajacaNumerKadluba;
            
            if (this._statekPowietrznyLiczbaUzytychGodzinRoboczych.Name != null) yield return this._statekPowietrznyLiczbaUzytychGodzinRoboczych;
            
            if (this._statekPowietrznyNumerFabryczny.Name != null) yield return this._statekPowietrznyNumerFabryczny;
            
            // When no property has been assigned, none of the checks pass and the sequence is
            // empty, which produces an input object with no fields.
            if (this._numerWierszaFaktury.Name != null) yield return this._numerWierszaFaktury;
            
        }
    }

    /// <summary>
    /// Response models below are plain deserialization targets; nullable value types allow the
    /// server to omit or null any scalar without failing deserialization.
    /// </summary>
    public class ApiKeysViewModelResponse
    {
        /// <summary>
        /// Items stays null when the response omits it. ApiKeyStatusType, CreatedAt and ModifiedAt
        /// belong to the wrapper itself, not to each ApiKeyViewModel.
        /// </summary>
        public ICollection<ApiKeyViewModel> Items { get; set; }
        /// <summary>
        /// The property shares its name with its enum type; C# resolves that name to the property
        /// or the type from context, so both uses compile inside this class.
        /// </summary>
        public Nullable<ApiKeyStatusType> ApiKeyStatusType { get; set; }
        public Nullable<DateTime> CreatedAt { get; set; }
        public Nullable<DateTime> ModifiedAt { get; set; }
    }

    /// <summary>
    /// ApplicationType is a plain string, while provisioning status, license status and license
    /// type are nullable enums, so each of the three can be absent independently of the others.
    /// </summary>
    public class AppStreamModel
    {
        public string ApplicationType { get; set; }
        public Nullable<AppStreamProvisioningStatus> ProvisioningStatus { get; set; }
        public Nullable<AppStreamLicenseStatus> LicenseStatus { get; set; }
        public Nullable<AppStreamLicenseType> LicenseType { get; set; }
        /// <summary>
        /// ExpiredDate is nullable, so a stream without an expiry date deserializes to null rather
        /// than DateTime.MinValue.
        /// </summary>
        public Nullable<DateTime> ExpiredDate { get; set; }
        /// <summary>
        /// ShopUrl stays a string; no Uri parsing happens here, so any text the server returns
        /// deserializes as is.
        /// </summary>
        public string ShopUrl { get; set; }
    }

    /// <summary>
    /// Wraps one collection so the response exposes a single named list of
    /// CloudApplicationServiceModel entries.
    /// </summary>
    public class CloudApplicationModel
    {
        public ICollection<CloudApplicationServiceModel> Applications { get; set; }
    }

    /// <summary>
    /// Modules and AppStreams are filled independently; one can be populated while the other is
    /// null, depending on what the response contains.
    /// </summary>
    public class CloudViewModel
    {
        public ICollection<CloudServiceViewModel> Modules { get; set; }
        public ICollection<AppStreamModel> AppStreams { get; set; }
    }

    [Description(@"Odpowiedź")]
    public class CompanyExistsQueryResponse
    {
        /// <summary>
        /// Because Exists is nullable, callers see three states. For example, checking Exists ==
        /// true treats both false and a missing value as not existing, while !Exists.Value throws
        /// on a missing value.
        /// </summary>
        [Description(@"True jeżeli istnieje")]
        public Nullable<bool> Exists { get; set; }
    }

    /// <summary>
    /// StreamingUrl is typed as object, so its runtime type depends on how the JSON value is
    /// deserialized and callers must not assume it is a string.
    /// </summary>
    public class CreateAppStreamLinkQueryResponse
    {
        public object StreamingUrl { get; set; }
    }

    /// <summary>
    /// Result of the check run before the CreateNewOrganization mutation; CanCreateTenant tells
    /// whether that mutation may be called.
    /// </summary>
    [Description(@"Response from pre-check validation")]
    public class CreateNewOrganizationPreCheckResponse
    {
        /// <summary>
        /// Code and CanCreateTenant arrive as separate fields; nothing here derives one from the
        /// other, so each must be read on its own.
        /// </summary>
        [Description(@"Response code indicating the pre-check validation result")]
        public Nullable<PreCheckResponseCode> Code { get; set; }
        [Description(@"Flaga określająca czy możliwe jest utworzenie nowego tenanta przez mutację CreateNewOrganization")]
        public Nullable<bool> CanCreateTenant { get; set; }
        /// <summary>
        /// ExistingTenantId is null whenever the response carries no tenant id, which its
        /// description ties to the case where no tenant exists yet.
        /// </summary>
        [Description(@"Id istniejącego tenanta (jeśli istnieje)")]
        public Nullable<Guid> ExistingTenantId { get; set; }
        /// <summary>
        /// Filled only when Code reports that a Salesforce account was found; otherwise expect
        /// null.
        /// </summary>
        [Description(@"Dane z Salesforce do wypełnienia formularza (only for SalesforceAccountFound)")]
        public SalesforceAccountInfo SalesforceAccount { get; set; }
    }

    public class CurrentUserPhotoResponse
    {
        /// <summary>
        /// ImageUrl is the only field of this wrapper and is null when the response omits it.
        /// </summary>
        public string ImageUrl { get; set; }
    }

    public class CurrentUserViewModel
    {
        public string Email { get; set; }
        public Nullable<Guid> EnvironmentId { get; set; }
        /// <summary>
        /// TenantAssignments stays null rather than empty when the response omits it, so callers
        /// iterating it need a null check first.
        /// </summary>
        public ICollection<TenantAssignmentQueryModel> TenantAssignments { get; set; }
        /// <summary>
        /// The photo is nested as its own object here, while MyUserViewModelResponse carries
        /// ImageUrl flat, so the same kind of data is reached through different paths in the two
        /// models.
        /// </summary>
        public CurrentUserPhotoResponse UserPhoto { get; set; }
    }

    public class GetBackupInfoQueryResponse
    {
        /// <summary>
        /// AppStreamBackups is null, not an empty list, when the response has no such field.
        /// </summary>
        public ICollection<AppStreamBackup> AppStreamBackups { get; set; }
    }

    public class GetPlatformNotificationsResponse
    {
        /// <summary>
        /// Notifications holds PlatformNotificationType elements directly, and the list is null
        /// when absent.
        /// </summary>
        public ICollection<PlatformNotificationType> Notifications { get; set; }
    }

    /// <summary>
    /// The class name as it stands matters only to C# code; Newtonsoft fills objects by property
    /// names, not by class name.
    /// </summary>
    [Description(@"Odpowiedź")]
    public class IsAdminRequestTrialSendedQueryResponse
    {
        /// <summary>
        /// Success is nullable, so a missing value reads as null rather than false.
        /// </summary>
        public Nullable<bool> Success { get; set; }
    }

    public class IsCompanyConnectedQueryResponse
    {
        /// <summary>
        /// IsConnected has the same three states as the other nullable flags: true, false and null
        /// when the field is absent.
        /// </summary>
        public Nullable<bool> IsConnected { get; set; }
    }

    public class MyUserViewModelResponse
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// UserDataCheckRequired is nullable, so a missing flag reads as null, not false.
        /// </summary>
        public Nullable<bool> UserDataCheckRequired { get; set; }
        public string ImageUrl { get; set; }
        public Nullable<MfaMethod> MfaMethod { get; set; }
        /// <summary>
        /// MfaPhoneNumber is separate from PhoneNumber, so the number used for the second factor
        /// can differ from the contact number.
        /// </summary>
        public string MfaPhoneNumber { get; set; }
    }

    [Description(@"Odpowiedź")]
    public class TenantListQueryResponse
    {
        /// <summary>
        /// Per its description, each TenantListResponse entry states whether the e-mail from the
        /// query administers that tenant.
        /// </summary>
        [Description(@"Lista organizacji dla określonego Nip i Email, z określeniem czy Email z zapytania jest administratorem Tenant'a")]
        public ICollection<TenantListResponse> Tenants { get; set; }
    }

    [Description(@"Odpowiedź")]
    public class TenantNipExistsQueryResponse
    {
        [Description(@"True jeżeli istnieje")]
        public Nullable<bool> Exists { get; set; }
        /// <summary>
        /// Holds a masked administrator address, filled only when Exists is true, so it cannot be
        /// used to contact the administrator directly.
        /// </summary>
        [Description(@"Jeśli Exists = true email administaratora zamaskowany")]
        public string Email { get; set; }
    }

    [Description(@"Odpowiedź")]
    public class TrialRequestsResponse
    {
        /// <summary>
        /// The element type TrailRequestViewModel is used as it stands; only C# code refers to that
        /// name.
        /// </summary>
        [Description(@"Lista okresów próbnych")]
        public ICollection<TrailRequestViewModel> Items { get; set; }
    }

    public class UserMfaPropertiesResponse
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// The property name is spelled "DiplayName"; deserialization matches it to the JSON field
        /// by name, so renaming it would leave the value empty.
        /// </summary>
        public string DiplayName { get; set; }
        public string PhoneNumber { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string PostalCode { get; set; }
        public string StreetAddress { get; set; }
        /// <summary>
        /// CreatedDateTime is nullable, so an account without a creation time deserializes to null.
        /// </summary>
        public Nullable<DateTime> CreatedDateTime { get; set; }
        /// <summary>
        /// MfaSmsNumber and MfaMethod are read independently; one being set does not imply the
        /// other is.
        /// </summary>
        public string MfaSmsNumber { get; set; }
        public Nullable<MfaMethod> MfaMethod { get; set; }
    }

    [Description(@"Odpowiedź")]
    public class UserTenantApplicationsListQueryResponse
    {
        /// <summary>
        /// The list is scoped to the signed-in user, as its description states; this model carries
        /// no user identifier of its own.
        /// </summary>
        [Description(@"Lista wszystkich aplikacji dostępnych w danym tenancie dla zalogowanego użytkownika")]
        public ICollection<UserTenantApplicationsListVewModel> UserTenantApplications { get; set; }
    }

    [Description(@"Odpowiedź")]
    public class UserTenantsListQueryResponse
    {
        /// <summary>
        /// Like the applications list, this one is tied to the signed-in user and holds no user
        /// identifier.
        /// </summary>
        [Description(@"Lista dostępnych tenantów wraz z firmamy dla zalogowanego użytkownika")]
        public ICollection<UserTenantsListVewModel> UserTenants { get; set; }
    }

    /// <summary>
    /// Application, AvailableProfile and PdpRole refer to each other in both directions, so a fully
    /// populated graph can contain cycles; serializing it back with default settings may fail on
    /// reference loops.
    /// </summary>
    [Description(@"Aplikacja w systemie PDP")]
    public class Application
    {
        /// <summary>
        /// AvailableProfiles, Permissions, Roles and TenantApplications are separate collections,
        /// each null unless the response includes it.
        /// </summary>
        [Description(@"Profile przypisane do aplikacji")]
        public ICollection<AvailableProfile> AvailableProfiles { get; set; }
        [Description(@"Klucz aplikacji")]
        public string Key { get; set; }
        [Description(@"Nazwa aplikacji")]
        public string Name { get; set; }
        [Description(@"Uprawnienia przypisane do aplikacji")]
        public ICollection<Permission> Permissions { get; set; }
        [Description(@"Role przypisane do aplikacji")]
        public ICollection<PdpRole> Roles { get; set; }
        [Description(@"Konta przypisane do aplikacji")]
        public ICollection<TenantApplication> TenantApplications { get; set; }
        /// <summary>
        /// Id and the four audit fields below follow one layout repeated in AvailableProfile,
        /// PdpRole and AvailableProfileRoleObjectType. CreatedBy and ModifiedBy hold e-mail
        /// addresses, not user ids.
        /// </summary>
        [Description(@"Unikalny Id rekordu")]
        public Nullable<Guid> Id { get; set; }
        [Description(@"Data utworzenia rekordu")]
        public Nullable<DateTime> CreatedAt { get; set; }
        [Description(@"E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }
        [Description(@"Data modyfikacji rekordu")]
        public Nullable<DateTime> ModifiedAt { get; set; }
        [Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }

    [Description(@"Profil w systemie PDP")]
    public class AvailableProfile
    {
        /// <summary>
        /// ApplicationId and Application describe the same link; the id can be present while the
        /// object is null when only the id was returned.
        /// </summary>
        [Description(@"ID aplikacji")]
        public Nullable<Guid> ApplicationId { get; set; }
        [Description(@"Aplikacja")]
        public Application Application { get; set; }
        [Description(@"Klucz profilu")]
        public string Key { get; set; }
        [Description(@"Nazwa profilu")]
        public string Name { get; set; }
        /// <summary>
        /// A profile's Roles point to PdpRole objects whose own AvailableProfiles can point back to
        /// this profile.
        /// </summary>
        [Description(@"Role przypisane do profilu")]
        public ICollection<PdpRole> Roles { get; set; }
        [Description(@"Unikalny Id rekordu")]
        public Nullable<Guid> Id { get; set; }
        [Description(@"Data utworzenia rekordu")]
        public Nullable<DateTime> CreatedAt { get; set; }
        [Description(@"E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }
        [Description(@"Data modyfikacji rekordu")]
        public Nullable<DateTime> ModifiedAt { get; set; }
        [Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }

    [Description(@"Rola w systemie PDP")]
    public class PdpRole
    {
        /// <summary>
        /// This back-reference to profiles closes the loop with AvailableProfile.Roles, which is
        /// the cycle the Application summary warns about.
        /// </summary>
        [Description(@"Profile przypisane do roli")]
        public ICollection<AvailableProfile> AvailableProfiles { get; set; }
        [Description(@"ID aplikacji")]
        public Nullable<Guid> ApplicationId { get; set; }
        [Description(@"Aplikacja")]
        public Application Application { get; set; }
        [Description(@"Klucz roli")]
        public string Key { get; set; }
        [Description(@"Nazwa roli")]
        public string Name { get; set; }
        /// <summary>
        /// Permissions appear both on a role and on its application; nothing here merges or
        /// reconciles the two lists.
        /// </summary>
        [Description(@"Uprawnienia przypisane do roli")]
        public ICollection<Permission> Permissions { get; set; }
        [Description(@"Unikalny Id rekordu")]
        public Nullable<Guid> Id { get; set; }
        [Description(@"Data utworzenia rekordu")]
        public Nullable<DateTime> CreatedAt { get; set; }
        [Description(@"E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }
        [Description(@"Data modyfikacji rekordu")]
        public Nullable<DateTime> ModifiedAt { get; set; }
        [Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }

    /// <summary>
    /// Join record linking one profile to one role; the ID fields may be filled while the
    /// navigation objects stay null if the query did not request them.
    /// </summary>
    public class AvailableProfileRoleObjectType
    {
        [Description(@"Profil")]
        public AvailableProfile AvailableProfile { get; set; }
        /// <summary>
        /// AvailableProfileId and RoleId pair with the AvailableProfile and Role objects; either
        /// member of each pair can be null on its own.
        /// </summary>
        [Description(@"ID profilu")]
        public Nullable<Guid> AvailableProfileId { get; set; }
        [Description(@"ID roli")]
        public Nullable<Guid> RoleId { get; set; }
        [Description(@"Rola")]
        public PdpRole Role { get; set; }
        [Description(@"Unikalny Id rekordu")]
        public Nullable<Guid> Id { get; set; }
        [Description(@"Data utworzenia rekordu")]
        public Nullable<DateTime> CreatedAt { get; set; }
        [Description(@"E-mail użytkownika, który utworzył rekord")]
        public string CreatedBy { get; set; }
        [Description(@"Data modyfikacji rekordu")]
        public Nullable<DateTime> ModifiedAt { get; set; }
        [Description(@"E-mail użytkownika, który zmodyfikował rekord")]
        public string ModifiedBy { get; set; }
    }

    [Description(@"Model danych PDP pojedynczego użytkownika w tenancie")]
    public class TenantUserPdpDataItem
    {
        /// <summary>
        /// Email is the only identifier on this item; there is no user Id field, so entries are
        /// matched to users by e-mail.
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Access holds nullable GUIDs, so individual entries may be null and should be checked
        /// before use.
        /// </summary>
        public ICollection<Nullable<Guid>> Access { get; set; }
        /// <summary>
        /// AssignedProfiles is null rather than empty when the response omits it.
        /// </summary>
        public ICollection<AssignedProfileItem> AssignedProfiles { get; set; }
    }

    [Description(@"Model wynikowy dla danych PDP całego tenanta - lista użytkowników z ich dostępami i profilami")]
    public class TenantPdpDataResult
    {
        /// <summary>
        /// Users is null when the response omits it; each item carries its own Access and
        /// AssignedProfiles lists.
        /// </summary>
        public ICollection<TenantUserPdpDataItem> Users { get; set; }
    }

    public class UserPdpDataResult
    {
        /// <summary>
        /// This has the same Access and AssignedProfiles shape as TenantUserPdpDataItem but no
        /// Email, since it describes a single user.
        /// </summary>
        public ICollection<Nullable<Guid>> Access { get; set; }
        public ICollection<AssignedProfileItem> AssignedProfiles { get; set; }
    }
}
