/*
 * Models a price list and the link records that attach products, product kinds, contractors and
 * contractor kinds to it, with product and product-kind entries each holding their own list of
 * prices. Every property is backed by a private field. Each setter compares the incoming value
 * with that field and calls OnPropertyChanged from EntityBase with the property name only when the
 * two differ. PriceList holds the four link lists, and each link object carries its own
 * PriceListId. Nothing in these classes copies PriceList.Id into the links, so whoever builds the
 * graph must keep them in step. No call order is required, and reassigning an unchanged value does
 * nothing.
 */
using System;
using System.Collections.Generic;

namespace PrilaDex.Handel.BusinessLayer.Entities.Pricing.PriceLists
{

    /// <summary>
    /// класът описва свойства на ценоразпис
    /// </summary>
    public class PriceList : EntityBase
    {
        /// <summary>
        /// Fields back properties that raise a change notification only when the value actually
        /// differs.
        /// </summary>
        private Int32 id;
        /// <summary>
        /// Price history starts disabled, because a bool field defaults to false when it is not
        /// initialised.
        /// </summary>
        private bool _isPriceHistoryEnabled;
        /// <summary>
        /// Explicitly false, which is the same as the default, so a new price list is not a
        /// currency price list until IsCurrencyPriceList is set.
        /// </summary>
        private bool _isCurrencyPriceList = false;
        /// <summary>
        /// Starts as an empty string rather than null, matching the setter's null-to-empty rule, so
        /// PriceListCurrency never returns null even before it is first assigned.
        /// </summary>
        private string _priceListCurrency = "";
        /// <summary>
        /// Tag, Priority and MinPriorityForCombinedPriceLists are Int16, so they hold only -32768
        /// to 32767, and callers with wider values must convert before assigning.
        /// </summary>
        private Int16 tag;
        private String name;
        private String description;
        private Boolean isActive;
        /// <summary>
        /// Both bounds are nullable, and their setters use the lifted != operator. Replacing null
        /// with null raises nothing, while replacing null with a date, or a date with null, counts
        /// as a change.
        /// </summary>
        private DateTime? dateFrom;
        private DateTime? dateTo;
        private PriceListType type;
        private Boolean isForAllContractors;
        private Int16 priority;
        /// <summary>
        /// These two fields have no access modifier, so they are private by default like the
        /// others.
        /// </summary>
        PriceListsConnectionType priceListsConnectionType;
        Int16 minPriorityForCombinedPriceLists;
        /// <summary>
        /// The master weekday flag and the seven day flags are separate fields. No setter in this
        /// class changes one of them when another is set, so any rule linking them lives outside
        /// this class.
        /// </summary>
        private bool isValidInSpecificWeekDays;
        private bool isValidOnMonday;
        private bool isValidOnTuesday;
        private bool isValidOnWednesday;
        private bool isValidOnThursday;
        private bool isValidOnFriday;
        private bool isValidOnSaturday;
        private bool isValidOnSunday;
        /// <summary>
        /// Null and a number differ under the lifted comparison, so moving from no department to
        /// department 3 raises DepartmentId, while null to null does not.
        /// </summary>
        private Int32? departmentId;
        /// <summary>
        /// Collections start empty rather than null, so callers can add to them without a null
        /// check.
        /// </summary>
        private List<PriceListProductInfo> products = new List<PriceListProductInfo>();
        /// <summary>
        /// The product and product-kind lists each own a further list of prices per entry, while
        /// the contractor and contractor-kind lists hold only identifier links.
        /// </summary>
        private List<PriceListProductKindInfo> productKinds = new List<PriceListProductKindInfo>();
        private List<PriceListContractorInfo> contractors = new List<PriceListContractorInfo>();
        private List<PriceListContractorKindInfo> contractorKinds = new List<PriceListContractorKindInfo>();

        #region Propreties

        /// <summary>
        /// идентификатор
        /// </summary>
        public Int32 Id
        {
            get { return this.id; }
            set
            {
                // The guard keeps repeated assignments quiet: setting Id to 5 when it is already 5
                // skips both the store and the notification.
                if (this.id != value)
                {
                    this.id = value;
                    // The field is written before OnPropertyChanged is called, so any code reached
                    // through that call reads the new Id, not the old one.
                    this.OnPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// получава или задава дали на ценоразпис е активна история на цените
        /// </summary>
        public bool IsPriceHistoryEnabled
        {
            get
            {
                return _isPriceHistoryEnabled;
            }
            set
            {
                if (_isPriceHistoryEnabled != value)
                {
                    _isPriceHistoryEnabled = value;
                    OnPropertyChanged("IsPriceHistoryEnabled");
                }
            }
        }

        /// <summary>
        /// Nothing checks this flag against PriceListCurrency, so the flag and the currency text
        /// can be set independently and in any order.
        /// </summary>
        public bool IsCurrencyPriceList
        {
            get
            {
                return _isCurrencyPriceList;
            }
            set
            {
                if (_isCurrencyPriceList != value)
                {
                    _isCurrencyPriceList = value;
                    OnPropertyChanged("IsCurrencyPriceList");
                }
            }
        }

        /// <summary>
        /// Holds the currency text for the price list, and its setter folds null into an empty
        /// string.
        /// </summary>
        public string PriceListCurrency {
            get
            {
                return _priceListCurrency;
            }
            set
            {
                // Null and empty are treated as the same value, so switching between them raises
                // no notification.
                if ((value != _priceListCurrency) && (!(string.IsNullOrEmpty(value) && string.IsNullOrEmpty(_priceListCurrency))))
                {
                    // Null is stored as an empty string, so the getter never returns null.
                    _priceListCurrency = ((value == null) ? _priceListCurrency = "" : value);
                    // Worked cases: with current "EUR" and value null, the change is accepted, ""
                    // is stored and this notification fires. With current "" and value null, the
                    // update is skipped because both count as empty. With current "" and value
                    // "EUR", "EUR" is stored and the setter notifies.
                    OnPropertyChanged("PriceListCurrency");
                }
            }
        }

        /// <summary>
        /// референция към етикет
        /// </summary>
        public Int16 Tag
        {
            get { return this.tag; }
            set
            {
                if (this.tag != value)
                {
                    this.tag = value;
                    this.OnPropertyChanged("Tag");
                }
            }
        }

        /// <summary>
        /// наименование
        /// </summary>
        public String Name
        {
            get { return this.name; }
            set
            {
                // The string != operator compares text, not references, so assigning a different
                // string instance with the same characters raises no notification.
                if (this.name != value)
                {
                    this.name = value;
                    this.OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// описание
        /// </summary>
        public String Description
        {
            get { return this.description; }
            set
            {
                if (this.description != value)
                {
                    this.description = value;
                    this.OnPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// активен
        /// </summary>
        public Boolean IsActive
        {
            get { return this.isActive; }
            set
            {
                // IsActive is stored on its own; this setter does not look at the date range or
                // the weekday flags.
                if (this.isActive != value)
                {
                    this.isActive = value;
                    this.OnPropertyChanged("IsActive");
                }
            }
        }

        /// <summary>
        /// дата от
        /// </summary>
        public DateTime? DateFrom
        {
            get { return this.dateFrom; }
            set
            {
                if (this.dateFrom != value)
                {
                    this.dateFrom = value;
                    this.OnPropertyChanged("DateFrom");
                }
            }
        }

        /// <summary>
        /// дата до
        /// </summary>
        public DateTime? DateTo
        {
            get { return this.dateTo; }
            set
            {
                if (this.dateTo != value)
                {
                    this.dateTo = value;
                    this.OnPropertyChanged("DateTo");
                }
            }
        }

        /// <summary>
        /// тип на ценоразпис
        /// </summary>
        public PriceListType Type
        {
            get { return this.type; }
            set
            {
                // Enum values are compared by their underlying value, so assigning the same
                // PriceListType again is ignored.
                if (this.type != value)
                {
                    this.type = value;
                    this.OnPropertyChanged("Type");
                }
            }
        }


        /// <summary>
        /// за всички контрагенти
        /// </summary>
        public Boolean IsForAllContractors
        {
            get { return this.isForAllContractors; }
            set
            {
                // Setting this flag leaves the Contractors and ContractorKinds lists unchanged, so
                // they are kept even when the flag is true.
                if (this.isForAllContractors != value)
                {
                    this.isForAllContractors = value;
                    this.OnPropertyChanged("IsForAllContractors");
                }
            }
        }

        /// <summary>
        /// приоритет
        /// </summary>
        public Int16 Priority
        {
            get { return this.priority; }
            set
            {
                // Priority is stored as given, with no range or sign check applied here.
                if (this.priority != value)
                {
                    this.priority = value;
                    this.OnPropertyChanged("Priority");
                }
            }

        }

        /// <summary>
        /// Тип на свързване с други ценоразписи
        /// </summary>
        public PriceListsConnectionType PriceListsConnectionType
        {
            get { return this.priceListsConnectionType; }
            set
            {
                // Values are compared as integers.
                if ((int)this.priceListsConnectionType != (int)value)
                {
                    // This line is only reached when the integer values differ, so two enum
                    // members sharing one underlying number would count as the same value.
                    this.priceListsConnectionType = value;
                    this.OnPropertyChanged("PriceListsConnectionType");
                }
            }

        }

        /// <summary>
        /// Минимален приоритет на свързания ценоразпис в комбиниран модел
        /// </summary>
        public Int16 MinPriorityForCombinedPriceLists
        {
            get { return this.minPriorityForCombinedPriceLists; }
            set
            {
                // Uses the same change check as the other setters, and the value is not compared
                // with Priority or limited by it in this class.
                if (minPriorityForCombinedPriceLists != value)
                {
                    this.minPriorityForCombinedPriceLists = value;
                    this.OnPropertyChanged("MinPriorityForCombinedPriceLists");
                }
            }

        }

        /// <summary>
        /// Да се използва ли този ценоразпис за конкретни дни в седмицата
        /// </summary>
        public Boolean IsValidInSpecificWeekDays
        {
            get { return this.isValidInSpecificWeekDays; }
            set
            {
                // Turning this flag on or off leaves the individual day flags as they are, so
                // their previous values survive a toggle.
                if (this.isValidInSpecificWeekDays != value)
                {
                    this.isValidInSpecificWeekDays = value;
                    this.OnPropertyChanged("IsValidInSpecificWeekDays");
                }
            }
        }

        /// <summary>
        /// Ден от седмицата - понеделник
        /// </summary>
        public Boolean IsValidOnMonday
        {
            get { return this.isValidOnMonday; }
            set
            {
                if (this.isValidOnMonday != value)
                {
                    this.isValidOnMonday = value;
                    this.OnPropertyChanged("IsValidOnMonday");
                }
            }
        }

        /// <summary>
        /// Ден от седмицата - вторник
        /// </summary>
        public Boolean IsValidOnTuesday
        {
            get { return this.isValidOnTuesday; }
            set
            {
                if (this.isValidOnTuesday != value)
                {
                    this.isValidOnTuesday = value;
                    this.OnPropertyChanged("IsValidOnTuesday");
                }
            }
        }

        /// <summary>
        /// Ден от седмицата - сряда
        /// </summary>
        public Boolean IsValidOnWednesday
        {
            get { return this.isValidOnWednesday; }
            set
            {
                if (this.isValidOnWednesday != value)
                {
                    this.isValidOnWednesday = value;
                    this.OnPropertyChanged("IsValidOnWednesday");
                }
            }
        }

        /// <summary>
        /// Ден от седмицата - четвъртък
        /// </summary>
        public Boolean IsValidOnThursday
        {
            get { return this.isValidOnThursday; }
            set
            {
                if (this.isValidOnThursday != value)
                {
                    this.isValidOnThursday = value;
                    this.OnPropertyChanged("IsValidOnThursday");
                }
            }
        }

        /// <summary>
        /// Ден от седмицата - петък
        /// </summary>
        public Boolean IsValidOnFriday
        {
            get { return this.isValidOnFriday; }
            set
            {
                if (this.isValidOnFriday != value)
                {
                    this.isValidOnFriday = value;
                    this.OnPropertyChanged("IsValidOnFriday");
                }
            }
        }

        /// <summary>
        /// Ден от седмицата - събота
        /// </summary>
        public Boolean IsValidOnSaturday
        {
            get { return this.isValidOnSaturday; }
            set
            {
                if (this.isValidOnSaturday != value)
                {
                    this.isValidOnSaturday = value;
                    this.OnPropertyChanged("IsValidOnSaturday");
                }
            }
        }

        /// <summary>
        /// Ден от седмицата - неделя
        /// </summary>
        public Boolean IsValidOnSunday
        {
            get { return this.isValidOnSunday; }
            set
            {
                if (this.isValidOnSunday != value)
                {
                    this.isValidOnSunday = value;
                    this.OnPropertyChanged("IsValidOnSunday");
                }
            }
        }

        /// <summary>
        /// Идентификатор за поделение, което се валидира - в случая магазин
        /// </summary>
        public Int32? DepartmentId
        {
            get { return this.departmentId; }
            set
            {
                if (this.departmentId != value)
                {
                    this.departmentId = value;
                    this.OnPropertyChanged("DepartmentId");
                }
            }
        }

        /// <summary>
        /// Списък продукти в ценоразписа
        /// </summary>
        public virtual List<PriceListProductInfo> Products
        {
            // Replacing the list raises a notification; adding or removing items in place does
            // not.
            get { return this.products; }
            // The setter accepts null and stores it, so after such an assignment the getter
            // returns null and the empty-list starting state no longer holds.
            set
            {
                // Lists are compared by reference, so assigning a different list with the same
                // items still counts as a change.
                if (this.products != value)
                {
                    this.products = value;
                    this.OnPropertyChanged("Products");
                }
            }
        }

        /// <summary>
        /// Списък с видове продукти в цоноразписа
        /// </summary>
        public virtual List<PriceListProductKindInfo> ProductKinds
        {
            // Like Products, the ProductKinds list is exposed directly, so callers may change its
            // contents without this class being told.
            get { return this.productKinds; }
            set
            {
                if (this.productKinds != value)
                {
                    this.productKinds = value;
                    this.OnPropertyChanged("ProductKinds");
                }
            }
        }

        /// <summary>
        /// Списък с контрагенти в цоноразписа
        /// </summary>
        public virtual List<PriceListContractorInfo> Contractors
        {
            // The getter returns the stored list itself, so changes made through it are seen by
            // every holder of this PriceList.
            get { return this.contractors; }
            set
            {
                if (this.contractors != value)
                {
                    this.contractors = value;
                    this.OnPropertyChanged("Contractors");
                }
            }
        }

        /// <summary>
        /// Списък с видове контрагенти в цоноразписа
        /// </summary>
        public virtual List<PriceListContractorKindInfo> ContractorKinds
        {
            get { return this.contractorKinds; }
            set
            {
                if (this.contractorKinds != value)
                {
                    this.contractorKinds = value;
                    this.OnPropertyChanged("ContractorKinds");
                }
            }
        }
        #endregion
    }


    /// <summary>
    /// Информация за контрагент в ценоразпис
    /// </summary>
    public class PriceListContractorInfo : EntityBase
    {
        /// <summary>
        /// Links one contractor to one price list by identifier, and Id is the link's own key,
        /// separate from ContractorId and PriceListId.
        /// </summary>
        private Int32 id;
        private Int32 contractorId;
        private Int32 priceListId;

        /// <summary>
        /// Идентификтора на връзката с контрагент
        /// </summary>
        public Int32 Id
        {
            get { return this.id; }
            set
            {
                if (this.id != value)
                {
                    this.id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }


        /// <summary>
        /// Идентификатора на контрагента
        /// </summary>
        public Int32 ContractorId
        {
            get { return this.contractorId; }
            set
            {
                // The comparison is written with the operands swapped, which gives the same result
                // as in the other setters.
                if (value != this.contractorId)
                {
                    this.contractorId = value;
                    this.OnPropertyChanged("ContractorId");
                }
            }
        }


        /// <summary>
        /// Идентификатора на ценоразписа
        /// </summary>
        public Int32 PriceListId
        {
            get { return this.priceListId; }
            set
            {
                // PriceListId is set independently of any PriceList object, and nothing here
                // checks that it matches the Id of the list that holds this link.
                if (this.priceListId != value)
                {
                    this.priceListId = value;
                    this.OnPropertyChanged("PriceListId");
                }
            }
        }
    }


    /// <summary>
    /// Информация за вид на контрагент в ценоразпис
    /// </summary>
    public class PriceListContractorKindInfo : EntityBase
    {
        /// <summary>
        /// Has the same shape as PriceListContractorInfo, but the link points at a contractor kind
        /// instead of a single contractor.
        /// </summary>
        private Int32 id;
        private Int32 contractorKindId;
        private Int32 priceListId;

        /// <summary>
        /// Идентификтора на връзката с вида на контрагент
        /// </summary>
        public Int32 Id
        {
            get { return this.id; }
            set
            {
                if (this.id != value)
                {
                    this.id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }


        /// <summary>
        /// Идентификатора на вида на контрагента
        /// </summary>
        public Int32 ContractorKindId
        {
            get { return this.contractorKindId; }
            set
            {
                if (value != this.contractorKindId)
                {
                    this.contractorKindId = value;
                    this.OnPropertyChanged("ContractorKindId");
                }
            }
        }


        /// <summary>
        /// Идентификатора на ценоразписа
        /// </summary>
        public Int32 PriceListId
        {
            get { return this.priceListId; }
            set
            {
                if (this.priceListId != value)
                {
                    this.priceListId = value;
                    this.OnPropertyChanged("PriceListId");
                }
            }
        }
    }


    /// <summary>
    /// Информация за продукт в ценоразпис
    /// </summary>
    public class PriceListProductInfo : EntityBase
    {
        /// <summary>
        /// Unlike the contractor link classes, this one has no Id field. The entry carries
        /// ProductId and PriceListId plus a name and shortcut of its own.
        /// </summary>
        private Int32 productId;
        private Int32 priceListId;
        private String productName;
        private String productShortcut;
        /// <summary>
        /// Each product entry starts with its own empty price list, so two entries never share one
        /// list unless a caller assigns the same list to both.
        /// </summary>
        private List<PriceListProductPrice> prices = new List<PriceListProductPrice>();

        /// <summary>
        /// Идентификатора на продукта
        /// </summary>
        public Int32 ProductId
        {
            get { return this.productId; }
            set
            {
                if (value != this.productId)
                {
                    this.productId = value;
                    this.OnPropertyChanged("ProductId");
                }
            }
        }


        /// <summary>
        /// Идентификатора на ценоразписа
        /// </summary>
        public Int32 PriceListId
        {
            get { return this.priceListId; }
            set
            {
                if (this.priceListId != value)
                {
                    this.priceListId = value;
                    this.OnPropertyChanged("PriceListId");
                }
            }
        }


        /// <summary>
        /// Име на продукта в ценоразписа
        /// </summary>
        public String ProductName
        {
            get { return this.productName; }
            set
            {
                // The name is kept on this entry, so changing it notifies for this price-list
                // entry only.
                if (this.productName != value)
                {
                    this.productName = value;
                    this.OnPropertyChanged("ProductName");
                }
            }
        }


        /// <summary>
        /// Съкратено име на продукта в ценоразписа
        /// </summary>
        public String ProductShortcut
        {
            get { return this.productShortcut; }
            set
            {
                if (this.productShortcut != value)
                {
                    this.productShortcut = value;
                    this.OnPropertyChanged("ProductShortcut");
                }
            }
        }

        /// <summary>
        /// Цени
        /// </summary>
        public virtual List<PriceListProductPrice> Prices
        {
            get { return this.prices; }
            set
            {
                // Uses reference comparison, as in PriceList.Products: a new list with the same
                // prices still notifies, while edits inside the current list do not.
                if (this.prices != value)
                {
                    this.prices = value;
                    this.OnPropertyChanged("Prices");
                }
            }
        }

    }


    /// <summary>
    /// Информация за вид продукт в ценоразпис
    /// </summary>
    public class PriceListProductKindInfo : EntityBase
    {
        /// <summary>
        /// Attaches a product kind, rather than a single product, to a price list, with its own
        /// list of kind-level prices.
        /// </summary>
        private Int32 productKindId;
        private Int32 priceListId;
        /// <summary>
        /// Starts empty for every new entry, so Prices can be added to at once without a null
        /// check.
        /// </summary>
        private List<PriceListProductKindPrice> prices = new List<PriceListProductKindPrice>();


        /// <summary>
        /// Идентификатора на вида продукт
        /// </summary>
        public Int32 ProductKindId
        {
            get { return this.productKindId; }
            set
            {
                if (value != this.productKindId)
                {
                    this.productKindId = value;
                    this.OnPropertyChanged("ProductKindId");
                }
            }
        }


        /// <summary>
        /// Идентификатора на ценоразписа
        /// </summary>
        public Int32 PriceListId
        {
            get { return this.priceListId; }
            set
            {
                if (this.priceListId != value)
                {
                    this.priceListId = value;
                    this.OnPropertyChanged("PriceListId");
                }
            }
        }


        /// <summary>
        /// Цени към продукта в ценоразпис
        /// </summary>
        public virtual List<PriceListProductKindPrice> Prices
        {
            get { return this.prices; }
            set
            {
                // Accepts null like the other list setters, and after that Prices returns null
                // until a list is assigned again.
                if (this.prices != value)
                {
                    this.prices = value;
                    this.OnPropertyChanged("Prices");
                }
            }
        }
    }

}
