namespace PrilaDex.Common.Business.Interfaces.Contractors.DTO
{
    /// <summary>
    /// A cash or bank register; PaymentFormId is the payment form it is bound to, if any.
    /// </summary>
    public class PayRegister
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string Code { get; set; }

        public bool IsActive { get; set; }

        public int RegistryType { get; set; }

        public int? PaymentFormId { get; set; }

        public bool IsVatRegister { get; set; }
    }
}
