namespace PrilaDex.Common.Business.Interfaces.Contractors.DTO
{
    /// <summary>
    /// A payment form: its name, the register kind it pays into and its term in days; Active is the column's number (above 0: active).
    /// </summary>
    public class PaymentForm
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool Client { get; set; }

        public int Active { get; set; }

        public int RegistryType { get; set; }

        public int Days { get; set; }
    }
}
