namespace PrilaDex.Common.Interfaces.Entities
{
    /// <summary>
    /// DTO ze statusem aktywacji modułu Lorvomex Integrator oraz stanowiska które można nim obsługiwać
    /// </summary>
    public class CloudGatewayModuleStatusDTO
    {
        /// <summary>
        /// Database key; Status and DataName together say whether data of that kind is handled.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Nazwa modułu Lorvomex Integrator 
        /// </summary>
        public string ModuleName { get; set; }

        /// <summary>
        /// Nazwa stanowiska które moduł Lorvomex Integrator może obsługiwać. 
        /// </summary>
        public string DataName { get; set; }

        /// <summary>
        /// Czy moduł Lorvomex Integrator jest aktywny
        /// </summary>
        public bool Status { get; set; }
    }
}
