namespace PrilaDex.Handel.BusinessLayer.Entities.Documents
{
    /// <summary>
    /// Представлява документ.
    /// </summary>
    public abstract class Document
    {
        /// <summary>
        /// Задава или получава идентификатор на документ.
        /// </summary>
        public int Id { get; private set; }
        /// <summary>
        /// Задава или получава информация за дейстиветност на съдържанието на документа.
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// Задава или получава информация за действителност на позициите на документа.
        /// </summary>
        public short Flag { get; set; }
        /// <summary>
        /// Задава или получава информация за подтип на документа.
        /// </summary>
        public short SubType { get; set; }
        /// <summary>
        /// Задава или получава информация за етикет на документа.
        /// </summary>
        public short Tag { get; set; }
        /// <summary>
        /// Задава или получава идентификатор на вид документ.
        /// </summary>
        public int? Kind { get; set; }
        /// <summary>
        /// Задава или получава идентификатор на контрагент.
        /// </summary>
        public int? Catalog { get; set; }
        /// <summary>
        /// No meaning is assigned here; the value is stored and read as it is.
        /// </summary>
        public short Info { get; set; }
        /// <summary>
        /// Задава или получава номера на документа.
        /// </summary>
        public string DocumentNumber { get; set; }
        /// <summary>
        /// Задава или получава съкращение на серия на документа.
        /// </summary>
        public string NumerationShortcut { get; set; }
        /// <summary>
        /// Задава или получава цифров номер в серия на документа.
        /// </summary>
        public int NumberInNumeration { get; set; }
        /// <summary>
        /// Задава или получава информация за период на документа.
        /// </summary>
        public short Period { get; set; }
    }
}
